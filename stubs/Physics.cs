// Stand-in for Unity's physics and camera: Rigidbody2D moved by its velocity, 2D box triggers,
// a raycast against 3D boxes and an orthographic camera. Only what the game's scripts call.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal bool Overlaps(BoxCollider2D other)
        {
            // The box ignores the transform's rotation and scale, which Unity applies to a
            // BoxCollider2D, and edges that only touch do not count as overlapping.
            Vector2 a = (Vector2)transform.position + offset, b = (Vector2)other.transform.position + other.offset;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>The nearest BoxCollider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (BoxCollider box in Engine.components.OfType<BoxCollider>().Where(b => b.alive))
            {
                Vector3 c = box.transform.position + box.center;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
                float[] hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                // Because tMin starts at 0, a ray that starts inside a box hits it at its own
                // origin. Unity's Physics.Raycast does not detect colliders that contain the ray's
                // origin.
                float tMin = 0, tMax = maxDistance;
                for (int i = 0; i < 3 && tMin <= tMax; i++)
                {
                    if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) tMin = float.MaxValue; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    tMin = System.Math.Max(tMin, System.Math.Min(t1, t2));
                    tMax = System.Math.Min(tMax, System.Math.Max(t1, t2));
                }
                if (tMin > tMax || tMin >= best) continue;
                best = tMin;
                hit.point = ray.origin + ray.direction * tMin;
            }
            return best != float.MaxValue;
        }
    }

    /// <summary>Orthographic, orthographicSize 5, 1280 x 720 pixels, looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1280, pixelHeight = 720;

        public static Camera main
        {
            get { return Engine.components.OfType<Camera>().FirstOrDefault(c => c.alive && c.gameObject.tag == "MainCamera"); }
        }

        float UnitsPerPixel { get { return orthographicSize * 2 / pixelHeight; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Ray(new Vector3(p.x + (position.x - pixelWidth / 2f) * UnitsPerPixel, p.y + (position.y - pixelHeight / 2f) * UnitsPerPixel, p.z), new Vector3(0, 0, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3((position.x - p.x) / UnitsPerPixel + pixelWidth / 2f, (position.y - p.y) / UnitsPerPixel + pixelHeight / 2f, position.z - p.z);
        }
    }
}
