// Stand-in for the Unity engine's core (UnityEngine): built-in components and assets (colliders, camera,
// renderers, materials, shaders, canvas, audio, animator, particles) as plain data with simple geometry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents => size * 0.5f;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public bool Intersects(Bounds b) =>
            min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        public Vector3 ClosestPoint(Vector3 p) =>
            new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));

        /// <summary>The world-axis box around a local box of a transform.</summary>
        internal static Bounds Around(Transform t, Vector3 localCenter, Vector3 localSize) => Around(t.TransformPoint, localCenter, localSize);
        internal static Bounds Around(Func<Vector3, Vector3> toWorld, Vector3 localCenter, Vector3 localSize)
        {
            Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
            for (int i = 0; i < 8; i++)
            {
                var corner = localCenter + Vector3.Scale(localSize * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                var p = toWorld(corner);
                lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
                hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
            }
            return new Bounds((lo + hi) * 0.5f, hi - lo);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        /// <summary>A world-axis box; a bare Collider is a point at the transform.</summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds => Bounds.Around(transform, center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        /// <summary>
        /// The box is the sphere's cube turned with the transform, so a rotated sphere gets a
        /// larger box here than in Unity, where sphere bounds depend only on radius, position and
        /// scale.
        /// </summary>
        public override Bounds bounds => Bounds.Around(transform, center, Vector3.one * (radius * 2));
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        public override Bounds bounds => Bounds.Around(transform, center, new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2));

        /// <summary>Moves by speed * deltaTime; the y speed is ignored (no gravity or collisions here).</summary>
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            // Always true here; Unity returns whether the controller is grounded after the move.
            return true;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;
    }

    /// <summary>Plain geometry over the world-axis bounds of the enabled colliders in the scene.</summary>
    public static class Physics
    {
        private static IEnumerable<Collider> InMask(int mask) => EngineLoop.Colliders().Where(c => (mask & (1 << c.gameObject.layer)) != 0);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in InMask(layerMask))
            {
                if (!Slab(ray, c.bounds, out float d) || d > best) continue;
                best = d; found = true;
                hitInfo = new RaycastHit { point = ray.GetPoint(d), collider = c };
            }
            return found;
        }

        private static bool Slab(Ray r, Bounds b, out float dist)
        {
            // Because tmin starts at 0, a ray that starts inside a box hits it at distance 0,
            // whereas Unity's raycast does not detect colliders that contain its origin.
            float tmin = 0, tmax = float.MaxValue;
            Vector3 o = r.origin, d = r.direction, lo = b.min, hi = b.max;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, ll = { lo.x, lo.y, lo.z }, hh = { hi.x, hi.y, hi.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-8f)
                {
                    if (oo[i] < ll[i] || oo[i] > hh[i]) { dist = 0; return false; }
                    continue;
                }
                float t1 = (ll[i] - oo[i]) / dd[i], t2 = (hh[i] - oo[i]) / dd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            dist = tmin;
            return tmin <= tmax;
        }

        /// <summary>
        /// The test is against each collider's world-axis box, so it can report colliders whose
        /// real shape Unity would find outside the sphere.
        /// </summary>
        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask) =>
            Fill(InMask(layerMask).Where(c => (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius), results);

        /// <summary>Tests the world-axis box around the turned box against the colliders' bounds.</summary>
        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results, Quaternion orientation, int layerMask)
        {
            var box = Bounds.Around(p => center + orientation * p, Vector3.zero, halfExtents * 2);
            return Fill(InMask(layerMask).Where(c => c.bounds.Intersects(box)), results);
        }

        private static int Fill(IEnumerable<Collider> found, Collider[] results)
        {
            int n = 0;
            foreach (var c in found) { if (n >= results.Length) break; results[n++] = c; }
            return n;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed at Unity's default of 60 degrees; unlike a Unity camera's field of view, it cannot
        /// be changed.
        /// </summary>
        private const float fieldOfView = 60f;
        /// <summary>The first enabled camera on an active object.</summary>
        public static Camera main => allCameras.FirstOrDefault();
        /// <summary>The camera being rendered; there is no rendering here, so it is null.</summary>
        public static Camera current => null;
        /// <summary>
        /// main takes the first of these whatever its tag, where Unity's Camera.main only considers
        /// cameras tagged MainCamera.
        /// </summary>
        public static Camera[] allCameras => EngineLoop.FindAll(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray();

        /// <summary>A perspective ray through the screen point (fieldOfView vertical, Screen aspect).</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
            var dir = new Vector3((pos.x / Screen.width * 2 - 1) * tan * aspect, (pos.y / Screen.height * 2 - 1) * tan, 1);
            // The ray starts at the camera's position; Unity starts it on the near clip plane.
            return new Ray(transform.position, transform.TransformDirection(dir));
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static int PropertyToID(string name)
        {
            lock (ids) { if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1; return id; }
        }
        /// <summary>
        /// Always gives a new shader, even for a name no shader has, where Unity returns null.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        /// <summary>There is no rendering here: global values go nowhere.</summary>
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalVector(string name, Vector4 value) { }
    }

    /// <summary>Property values by id. There are no shader files, so every property is taken as present.</summary>
    public class Material : Object
    {
        private static readonly int ColorId = Shader.PropertyToID("_Color"), MainTexId = Shader.PropertyToID("_MainTex");
        private Dictionary<int, object> values = new Dictionary<int, object>();

        public Material(Shader shader) { name = shader?.name ?? ""; }
        public Material(Material source) { name = source.name; values = new Dictionary<int, object>(source.values); }

        public Color color { get => GetColor(ColorId); set => SetColor(ColorId, value); }
        public Texture mainTexture { get => values.TryGetValue(MainTexId, out var t) ? (Texture)t : null; set => values[MainTexId] = value; }
        public bool HasProperty(string name) => true;
        public bool HasProperty(int id) => true;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));
        public Color GetColor(int id) => values.TryGetValue(id, out var v) ? (Color)v : new Color(1, 1, 1);
        public void SetColor(string name, Color value) => SetColor(Shader.PropertyToID(name), value);
        public void SetColor(int id, Color value) => values[id] = value;
        public float GetFloat(int id) => values.TryGetValue(id, out var v) ? (float)v : 0f;
        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        public void SetFloat(int id, float value) => values[id] = value;
        public void SetTexture(int id, Texture value) => values[id] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        private bool instanced;

        public Material sharedMaterial
        {
            get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
            set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; }
        }
        /// <summary>Like the engine: the first read makes this renderer's own copies of its materials.</summary>
        public Material[] materials
        {
            get
            {
                if (!instanced) { instanced = true; sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); }
                return sharedMaterials.ToArray();
            }
            set { instanced = true; sharedMaterials = value.ToArray(); }
        }
        public Material material
        {
            get => materials.FirstOrDefault();
            set { instanced = true; sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { public bool emitting = true; }

    public class Projector : Behaviour
    {
        public Material material;
        public float orthographicSize = 10f;
    }

    public class Canvas : Behaviour { public Camera worldCamera; }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true;
    }

    /// <summary>There is no rendering here: what is submitted goes nowhere.</summary>
    public class CanvasRenderer : Component
    {
        public int materialCount { get; set; }
        public void SetMaterial(Material material, int index) { }
        public void SetMesh(Mesh mesh) { }
        public void SetTexture(Texture texture) { }
    }

    public class AudioSource : Behaviour
    {
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public float volume = 1f;
        /// <summary>There is no audio device here: nothing is heard.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class RuntimeAnimatorController : Object { }
    public class AnimatorOverrideController : RuntimeAnimatorController { }

    /// <summary>There is no animation here: parameter values go nowhere.</summary>
    public class Animator : Behaviour
    {
        /// <summary>
        /// Shares the shader id table in this stub, so an animator hash equals the shader id of the
        /// same name; Unity computes the two separately.
        /// </summary>
        public static int StringToHash(string name) => Shader.PropertyToID(name);
        public void SetFloat(int id, float value) { }
    }

    /// <summary>Play starts the system; it is alive for main.duration (scaled by simulationSpeed), children included.</summary>
    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            private readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public float simulationSpeed { get => system.speed; set => system.speed = value; }
        }
        /// <summary>
        /// Fixed at Unity's default of 5 seconds; a Unity system's duration can be set, and looping
        /// is not modelled here.
        /// </summary>
        private const float duration = 5f;
        private float speed = 1f, startedAt = float.NegativeInfinity;
        public MainModule main => new MainModule(this);
        public void Play()
        {
            foreach (var ps in GetComponentsInChildren<ParticleSystem>()) ps.startedAt = Time.time;
        }
        private bool Alive => speed > 0 && (Time.time - startedAt) * speed < duration;
        public bool IsAlive(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true).Any(p => p.Alive) : Alive;
    }

    public class Gradient
    {
        /// <summary>The default gradient: white throughout.</summary>
        public Color Evaluate(float time) => new Color(1, 1, 1);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class Mesh : Object { }
    public class AudioClip : Object { }

    public class AssetBundleManifest : Object
    {
        private string[] bundles;
        internal AssetBundleManifest(string[] bundles) { this.bundles = bundles; name = "AssetBundleManifest"; }
        public string[] GetAllAssetBundles() => bundles.ToArray();
        /// <summary>Bundles named "name.variant".</summary>
        public string[] GetAllAssetBundlesWithVariant() => bundles.Where(b => b.Contains('.')).ToArray();
    }
}
