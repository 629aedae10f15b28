// Stand-in for the Unity engine: plain physics and navigation. Not the engine. A collider is a
// sphere or an axis-aligned box around its position; triggers report overlaps, nothing collides,
// rigidbodies move each fixed step, and agents walk straight to their destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>The radius of a sphere, or below zero for a box of half size Mitad.</summary>
        internal virtual float Radio => -1;
        internal virtual Vector3 Mitad => Vector3.zero;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radio => radius;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Mitad => size / 2;
    }

    /// <summary>A box collider moved by the scripts; isGrounded is set by the host, there being no ground.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded;
        public Vector3 velocity { get; private set; }
        internal override Vector3 Mitad => new Vector3(0.5f, 1, 0.5f);

        public void Move(Vector3 motion)
        {
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
        }
        /// <summary>
        /// Here SimpleMove only drops y and moves; Unity's SimpleMove also applies gravity.
        /// </summary>
        public void SimpleMove(Vector3 speed) => Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        Vector3 fuerza;
        public void AddForce(Vector3 force) => fuerza += force;

        internal void Paso(float dt)
        {
            velocity += fuerza / mass * dt + (useGravity ? Physics.gravity * dt : Vector3.zero);
            fuerza = Vector3.zero;
            transform.position += velocity * dt;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(Collider, Collider)> ignorados = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2) => ignorados.Add((collider1, collider2));

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Reproductor.Activos().SelectMany(g => g.componentes).OfType<Collider>()
                .Where(c => Tocan(c.transform.position, c.Radio, c.Mitad, position, radius, Vector3.zero)).ToArray();

        internal static void Limpiar()
        {
            ignorados.Clear();
            contactos.Clear();
        }

        /// <summary>One fixed step: moves the rigidbodies, then sends the trigger messages.</summary>
        internal static void Paso(List<Component> componentes)
        {
            foreach (var rb in componentes.OfType<Rigidbody>()) rb.Paso(Time.fixedDeltaTime);
            var cs = componentes.OfType<Collider>().OrderBy(c => c.id).ToList();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || ignorados.Contains((a, b)) || ignorados.Contains((b, a))) continue;
                    if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || a.destruido || b.destruido
                        || !Tocan(a.transform.position, a.Radio, a.Mitad, b.transform.position, b.Radio, b.Mitad))
                    {
                        contactos.Remove((a, b));
                        continue;
                    }
                    // This stub sends no OnTriggerExit: a pair that stops touching is only removed
                    // from contactos, whereas Unity sends OnTriggerExit.
                    string mensaje = contactos.Add((a, b)) ? "OnTriggerEnter" : "OnTriggerStay";
                    foreach (var mb in a.gameObject.componentes.OfType<MonoBehaviour>().ToList()) Reproductor.Mensaje(mb, mensaje, b);
                    foreach (var mb in b.gameObject.componentes.OfType<MonoBehaviour>().ToList()) Reproductor.Mensaje(mb, mensaje, a);
                }
        }

        static bool Tocan(Vector3 pa, float ra, Vector3 ma, Vector3 pb, float rb, Vector3 mb)
        {
            if (ra >= 0 && rb >= 0) return Vector3.Distance(pa, pb) <= ra + rb;
            if (ra >= 0) return Tocan(pb, rb, mb, pa, ra, ma);
            Vector3 d = pb - pa;
            if (rb < 0) return Math.Abs(d.x) <= ma.x + mb.x && Math.Abs(d.y) <= ma.y + mb.y && Math.Abs(d.z) <= ma.z + mb.z;
            var cercano = new Vector3(Math.Clamp(d.x, -ma.x, ma.x), Math.Clamp(d.y, -ma.y, ma.y), Math.Clamp(d.z, -ma.z, ma.z));
            return Vector3.Distance(cercano, d) <= rb;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destino;
        public Vector3 destination { get => destino ?? transform.position; set => destino = value; }
        public void Warp(Vector3 newPosition) => transform.position = newPosition;

        internal void Paso()
        {
            if (destino == null) return;
            Vector3 falta = destino.Value - transform.position;
            float paso = speed * Time.deltaTime;
            transform.position = falta.magnitude <= paso ? destino.Value : transform.position + falta.normalized * paso;
        }
    }
}
