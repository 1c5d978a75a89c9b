// Stand-in for the Unity engine's built-in components and assets. They record what the scripts
// ask of them (clips played, sounds started, velocities and destinations set) and play, draw and
// simulate nothing. Physics.Raycast is real: it finds the nearest collider box on the ray; so is
// Texture2D's bilinear sampling of the pixels a host or test gives it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public readonly List<string> played = new List<string>();
        public string playing;

        /// <summary>
        /// Returns true for any name; Unity returns false when the clip does not exist.
        /// </summary>
        public bool Play(string animation)
        {
            played.Add(animation);
            playing = animation;
            return true;
        }

        public void Stop(string name)
        {
            if (playing == name) playing = null;
        }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public float pitch = 1f;
        public int playCount;

        /// <summary>
        /// Stays playing until Stop; Unity's source stops by itself when its clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            playCount++;
        }

        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour { }

    public class ParticleSystem : Component
    {
        public int playCount;
        public void Play() => playCount++;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>A box of size around its transform's position plus center, scaled by localScale.</summary>
    public class Collider : Component
    {
        bool isEnabled = true;
        public bool enabled { get => isEnabled; set => isEnabled = value; }
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    public class Collision
    {
        public Collision(GameObject gameObject, Vector3 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; }
        public Vector3 relativeVelocity { get; }
    }

    public struct RaycastHit
    {
        public float distance { get; internal set; }
        public Transform transform { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            float len = direction.magnitude;
            if (len == 0) return false;
            Vector3 d = direction * (1f / len);
            // Checks every active collider, with no layers; a ray starting inside a box hits it at
            // distance 0, where Unity skips that collider.
            foreach (GameObject go in GameObject.all.ToList())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider c in go.components.OfType<Collider>())
                {
                    if (!c.enabled || c.destroyed) continue;
                    Vector3 s = go.transform.localScale, p = go.transform.position + c.center;
                    // Boxes stay axis-aligned: the transform's rotation is ignored here, unlike
                    // Unity.
                    Vector3 half = new Vector3(c.size.x * Math.Abs(s.x), c.size.y * Math.Abs(s.y), c.size.z * Math.Abs(s.z)) * 0.5f;
                    if (Slab(origin, d, p - half, p + half, out float t) && t < best)
                    {
                        best = t;
                        hitInfo = new RaycastHit { distance = t, transform = go.transform };
                    }
                }
            }
            return best < float.MaxValue;
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float hit)
        {
            float near = 0, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            hit = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            hit = near;
            return true;
        }
    }

    public class Material : Object
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class Mesh : Object
    {
        public int combined;
        public void CombineMeshes(CombineInstance[] combine) => combined += combine.Length;
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh = new Mesh();
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    /// <summary>
    /// Holds the pixels its creator gives it with SetPixels32 (the engine loads them from the image
    /// asset), row by row from the bottom left. A texture given none is a blank placeholder: every
    /// pixel reads as opaque white.
    /// </summary>
    public class Texture2D : Texture
    {
        Color32[] pixels;

        public void SetPixels32(Color32[] colors) => pixels = colors;
        public Color32[] GetPixels32() => pixels ?? new Color32[width * height];

        /// <summary>Samples bilinearly between pixel centres, u and v clamped to 0..1.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            if (pixels == null) return new Color(1, 1, 1, 1);
            float x = Math.Clamp(u, 0f, 1f) * width - 0.5f, y = Math.Clamp(v, 0f, 1f) * height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float tx = x - x0, ty = y - y0;
            return Mix(Mix(Pixel(x0, y0), Pixel(x0 + 1, y0), tx), Mix(Pixel(x0, y0 + 1), Pixel(x0 + 1, y0 + 1), tx), ty);
        }

        Color Pixel(int x, int y)
        {
            Color32 p = pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
            return new Color(p.r / 255f, p.g / 255f, p.b / 255f, p.a / 255f);
        }

        static Color Mix(Color a, Color b, float t) =>
            new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture = new Texture2D { width = 1, height = 1 };
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect = new Rect(-0.5f, -0.5f, 1, 1);
    }

    public static class RectTransformUtility
    {
        /// <summary>On a screen-space overlay canvas (camera null): the point relative to the rect's position.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
            return true;
        }
    }
}

namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        public int destinationsSet;

        /// <summary>
        /// Stores the target only; Unity's agent then walks toward it.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            destinationsSet++;
            return true;
        }
    }
}

namespace UnityEngine.Animations.Rigging
{
    public class Rig : MonoBehaviour
    {
        public float weight = 1f;
    }
}
