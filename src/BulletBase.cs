using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// 子弹基类
    /// </summary>
    public class BulletBase : MonoBehaviour
    {
        public BulletType CurTpye;
        /// <summary>
        /// 弹头，命中特效的位置
        /// </summary>
        public Transform BulletHead;
        /// <summary>
        /// 攻击力
        /// </summary>
        public float ATK = 1;
        /// <summary>
        /// The collider is switched off when the bullet goes back to the pool; taking it out again
        /// switches it on, so a reused bullet hits and can be hit.
        /// </summary>
        protected void OnEnable()
        {
            GetComponent<PolygonCollider2D>().enabled = true;
        }
    }
}
