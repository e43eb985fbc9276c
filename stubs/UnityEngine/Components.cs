// Stand-in for the Unity engine (UnityEngine.dll): the built-in components, physics queries and UI
// the game's scripts call. Colliders are boxes around their object, not turned with it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// In Unity, Collider is an abstract base and size belongs to BoxCollider. This stub's Collider
    /// is itself a box aligned to the axes.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
        public Bounds bounds => new Bounds(transform.position + center, size);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class ConfigurableJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
        public override string ToString() => color.ToString();
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets isPlaying, which stays true until Stop; Unity's Play also plays the clip
        /// and clears the flag when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public static class Physics
    {
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
            Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);

        /// <summary>The nearest box of an active collider on the mask's layers that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            System.Numerics.Vector3 from = origin, along = System.Numerics.Vector3.Normalize(direction);
            foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0).SelectMany(o => o.GetComponents<Collider>()))
            {
                System.Numerics.Vector3 near = ((System.Numerics.Vector3)c.bounds.min - from) / along, far = ((System.Numerics.Vector3)c.bounds.max - from) / along;
                System.Numerics.Vector3 enter = System.Numerics.Vector3.Min(near, far), exit = System.Numerics.Vector3.Max(near, far);
                float t = Math.Max(enter.X, Math.Max(enter.Y, enter.Z));
                if (t >= 0 && t <= maxDistance && t <= Math.Min(exit.X, Math.Min(exit.Y, exit.Z)) && t < hitInfo.distance) hitInfo.distance = t;
            }
            return hitInfo.distance <= maxDistance;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngineInternal
{
    // Unity's internal namespace; the game only names it in a using directive.
    internal class Empty
    {
    }
}
