// Stand-in for the Unity engine: objects, components, transforms and behaviours. Not the engine;
// only the members that the game's scripts, its start and its tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static int contador;
        internal int id = ++contador;
        internal bool destruido;
        string nombre;
        public virtual string name { get => nombre; set => nombre = value; }

        // As in Unity, a destroyed object compares equal to null.
        static bool Vivo(Object o) => !(o is null) && !o.destruido;
        public static bool operator ==(Object a, Object b) => Vivo(a) || Vivo(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => (T)Reproductor.Copiar(original, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Reproductor.Copiar(original, position, rotation);
        public static void Destroy(Object obj, float t = 0) => Reproductor.destruir.Add((obj, Time.time + t));
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject g ? g.transform : ((Component)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.persistente = true;
        }
        public static T[] FindObjectsOfType<T>() where T : Object => Reproductor.Activos().SelectMany(g => g.componentes).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true, persistente;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Agregar(new Transform());
            Reproductor.raices.Add(this);
        }

        /// <summary>Stand-in addition: an object kept out of every scene, to be copied with Instantiate.</summary>
        public static GameObject NuevoPrefab(string nombre)
        {
            var g = new GameObject(nombre);
            Reproductor.raices.Remove(g);
            return g;
        }

        internal T Agregar<T>(T c) where T : Component
        {
            c.gameObject = this;
            componentes.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Agregar(new T());
            Reproductor.Despertar(this);
            return c;
        }

        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// SetActive(false) only clears the flag in this stub; Unity also sends OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activo = value;
            if (value) Reproductor.Despertar(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => Reproductor.Recorrer(this).SelectMany(g => g.componentes).OfType<T>().FirstOrDefault();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
                foreach (T c in t.gameObject.componentes.OfType<T>()) return c;
            return default;
        }

        /// <summary>
        /// Matches the name alone; Unity's Find also reads a name containing '/' as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Reproductor.Activos().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Reproductor.Activos().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Reproductor.Activos().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal Component Clonar(GameObject dueño)
        {
            // MemberwiseClone copies shallowly, so apart from rutinas, a list or array field of
            // the copy still refers to the original's; Unity's Instantiate copies serialized
            // lists.
            var c = (Component)MemberwiseClone();
            c.id = ++contador;
            c.gameObject = dueño;
            if (c is MonoBehaviour m)
            {
                m.despierto = m.iniciado = false;
                m.rutinas = new List<(IEnumerator, Func<bool>)>();
            }
            return c;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;
        internal List<(IEnumerator rutina, Func<bool> lista)> rutinas = new List<(IEnumerator, Func<bool>)>();

        public void StartCoroutine(IEnumerator routine) => Reproductor.Avanzar(this, routine);
    }

    public enum Space { World }

    public class Transform : Component
    {
        internal Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => padre;
        public int childCount => hijos.Count;
        public Transform GetChild(int index) => hijos[index];

        public Vector3 position
        {
            // Parent scale is left out here; Unity also scales localPosition by the parent's
            // scale, so the two agree only while parents keep scale one.
            get => padre is null ? localPosition : padre.position + padre.rotation * localPosition;
            set => localPosition = padre is null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position);
        }
        public Quaternion rotation
        {
            get => padre is null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre is null ? value : Quaternion.Inverse(padre.rotation) * value;
        }
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// worldPositionStays keeps only position and rotation here; Unity also adjusts localScale
        /// to keep the world scale.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (padre is null) Reproductor.raices.Remove(gameObject); else padre.hijos.Remove(this);
            padre = parent;
            if (parent is null) Reproductor.raices.Add(gameObject); else parent.hijos.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        /// <summary>The scripts only move in world space.</summary>
        public void Translate(Vector3 translation, Space relativeTo) => position += translation;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
