// Stand-in for the Unity engine's built-in components that the game uses: colliders, Animator, AudioSource.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal abstract void Bounds(out Vector2 min, out Vector2 max);

        internal bool Overlaps(Collider2D other)
        {
            Bounds(out Vector2 min, out Vector2 max);
            other.Bounds(out Vector2 otherMin, out Vector2 otherMax);
            return min.x <= otherMax.x && otherMin.x <= max.x && min.y <= otherMax.y && otherMin.y <= max.y;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        /// <summary>
        /// The box around the points, placed at the object's position.
        /// </summary>
        internal override void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector3 at = transform.position;
            min = new Vector2(float.MaxValue, float.MaxValue);
            max = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector2 p in points)
            {
                min = new Vector2(System.Math.Min(min.x, at.x + p.x), System.Math.Min(min.y, at.y + p.y));
                max = new Vector2(System.Math.Max(max.x, at.x + p.x), System.Math.Max(max.y, at.y + p.y));
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Length in seconds of the one state, set on the prefab.
        /// </summary>
        public float stateLength = 1;

        /// <summary>
        /// Restarts the state; only its length is read, so nothing else changes.
        /// </summary>
        public void SetTrigger(string name)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { length = stateLength };
    }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
