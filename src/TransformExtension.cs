using System.Collections;
using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// Transform 扩展方法，只改动方法名中的分量
    /// </summary>
    public static class TransformExtension
    {
        public static void SetPositionXY(this Transform t, float x, float y)
        {
            t.position = new Vector3(x, y, t.position.z);
        }
        public static void SetLocalPositionXY(this Transform t, float x, float y)
        {
            t.localPosition = new Vector3(x, y, t.localPosition.z);
        }
        public static void SetLocalPositionX(this Transform t, float x)
        {
            t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
        }
        public static void SetLocalScaleXY(this Transform t, float x, float y)
        {
            t.localScale = new Vector3(x, y, t.localScale.z);
        }
        public static void SetlocalEulerAnglesZ(this Transform t, float z)
        {
            t.localEulerAngles = new Vector3(t.localEulerAngles.x, t.localEulerAngles.y, z);
        }
        /// <summary>
        /// Moves toward target at speed units a second, one step a frame, until it stands on it.
        /// </summary>
        public static IEnumerator MoveTo(this Transform t, Vector3 target, float speed)
        {
            while (t.position != target)
            {
                t.position = Vector3.MoveTowards(t.position, target, speed * Time.deltaTime);
                yield return null;
            }
        }
    }
}
