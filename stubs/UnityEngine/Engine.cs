// Not in the real engine: the host's hand on the stand-in's frame loop and scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Runs one frame at a time for the host, sending lifecycle and trigger messages by name to the
    /// behaviours on active objects.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();

        // Triggers and the colliders their bounds meet.
        private static HashSet<(Collider trigger, Collider other)> touching = new HashSet<(Collider, Collider)>();

        // One frame: FixedUpdate, trigger messages, Update, then LateUpdate.
        public static void Step(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            Send("FixedUpdate");

            Collider[] colliders = Object.FindObjectsOfType<Collider>();
            // Triggers meet by overlap of axis-aligned bounds, with no rigidbody needed, unlike
            // Unity's physics.
            var now = new HashSet<(Collider, Collider)>(
                from trigger in colliders
                where trigger.isTrigger
                from other in colliders
                where other.gameObject != trigger.gameObject && trigger.bounds.Intersects(other.bounds)
                select (trigger, other));
            foreach ((Collider trigger, Collider other) in now.Except(touching)) Touch("OnTriggerEnter", trigger, other);
            foreach ((Collider trigger, Collider other) in touching.Except(now)) Touch("OnTriggerExit", trigger, other);
            touching = now;

            Send("Update");
            Send("LateUpdate");
        }

        // A scene unload: OnDisable to all, then every object is forgotten.
        public static void Unload()
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) behaviour.Call("OnDisable");
            Objects.Clear();
            touching.Clear();
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (behaviour.gameObject.activeSelf) behaviour.Call(message);
        }

        private static void Touch(string message, Collider trigger, Collider other)
        {
            foreach (MonoBehaviour behaviour in Behaviours(trigger)) behaviour.Call(message, other);
            foreach (MonoBehaviour behaviour in Behaviours(other)) behaviour.Call(message, trigger);
        }

        private static List<MonoBehaviour> Behaviours(Collider collider) =>
            collider.gameObject.components.OfType<MonoBehaviour>().ToList();
    }
}
