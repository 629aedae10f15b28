/// <summary>
/// Adds no behaviour of its own; everything comes from Joystick.
/// </summary>
public class FixedJoystick : Joystick
{

}
