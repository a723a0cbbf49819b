// A plain stand-in for the Unity engine, not the engine: the objects, components and transforms
// that the scripts in src/ and the example call, written from how they use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal virtual bool dead => false;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.dead, bNull = b is null || b.dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
            => (T)(Object)Engine.Clone(original as GameObject, position, rotation, parent);

        // The object goes at the end of the frame, or t seconds later.
        public static void Destroy(Object obj, float t = 0)
        {
            // Only GameObjects are queued here; a component or any other Object passed in is
            // ignored, while Unity would remove the component.
            if (obj is GameObject go && go != null) Engine.destroys.Add((go, Time.time + t));
        }
    }

    public class Sprite : Object { }
    public class Font : Object { }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when a tag is not defined in its tag
        /// list.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, prefab;
        internal override bool dead => destroyed;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
            foreach (var type in types) AddComponent(type);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            var was = Engine.Scripts(this, true).ToList();
            activeSelf = value;
            if (destroyed || prefab) return;
            if (value) Engine.Awaken(this);
            else foreach (var b in was) Engine.Call(b, "OnDisable");
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.born = Engine.frame;
            components.Add(c);
            if (!Engine.loading && !prefab && transform != null && activeInHierarchy) Engine.Awaken(this);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        internal int born;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool dead => gameObject.destroyed;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copy(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = false;
            c.born = Engine.frame;
            owner.components.Add(c);
            return c;
        }
    }

    public class Behaviour : Component { }
    public class Collider2D : Behaviour { }
    public class SpriteRenderer : Component { public Sprite sprite; }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
    }

    // Positions and rotations are kept in world space; moving or turning a transform carries its
    // children along. The stand-in is 2D: rotations turn about z.
    public class Transform : Component
    {
        Vector3 pos;
        Quaternion rot = Quaternion.identity;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public Vector3 position
        {
            get => pos;
            set { var d = value - pos; foreach (var t in Tree()) t.pos = t.pos + d; }
        }
        public Quaternion rotation { get => rot; set => Turn(value * Quaternion.Inverse(rot), pos); }
        /// <summary>
        /// Read-only here; Unity's localRotation can also be set.
        /// </summary>
        public Quaternion localRotation => parent is null ? rot : Quaternion.Inverse(parent.rot) * rot;
        public Vector3 up
        {
            get => rot * Vector3.up;
            set => rotation = Quaternion.Euler(0, 0, (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI));
        }

        // Moves in the object's own space, as Unity's default does.
        public void Translate(Vector3 translation) => position = pos + rot * translation;
        public void RotateAround(Vector3 point, Vector3 axis, float angle) => Turn(Quaternion.Euler(axis * angle), point);

        void Turn(Quaternion q, Vector3 point)
        {
            foreach (var t in Tree()) { t.pos = point + q * (t.pos - point); t.rot = q * t.rot; }
        }

        internal IEnumerable<Transform> Tree() => children.ToArray().SelectMany(c => c.Tree()).Prepend(this);
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1, drag, angularDrag = 0.05f;
        public Vector2 velocity;
        float spin, torque;
        Vector2 force;

        public void AddForce(Vector2 f) => force = force + f;
        public void AddTorque(float t) => torque += t;

        // One physics step: force and torque turn into velocity and spin, drag slows both, and the
        // object moves and turns.
        internal void Step(float dt)
        {
            velocity = (velocity + force * (dt / mass)) * (1 / (1 + dt * drag));
            spin = (spin + torque / mass * dt * 57.29578f) / (1 + dt * angularDrag);
            force = default;
            torque = 0;
            transform.position = transform.position + (Vector3)(velocity * dt);
            if (spin != 0) transform.rotation = Quaternion.Euler(0, 0, spin * dt) * transform.rotation;
        }
    }
}
