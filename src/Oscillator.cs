/*
 * Moves the object along m_Direction around its start position as a sine wave, with m_Amplitude as
 * the reach and m_Period as the cycle length in seconds.
 */
using UnityEngine;

public class Oscillator : MonoBehaviour
{

    public float m_Amplitude = 1.0f;
    public float m_Period = 1.0f;
    public Vector3 m_Direction = Vector3.up;
    Vector3 m_StartPosition;

    void Start()
    {
        m_StartPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Time.time is global, so objects with equal periods stay in phase. At a quarter period
        // the offset equals the full amplitude.
        var newPos = m_StartPosition + m_Direction * m_Amplitude * Mathf.Sin(2.0f * Mathf.PI * Time.time / m_Period);
        this.transform.position = newPos;
    }
}
