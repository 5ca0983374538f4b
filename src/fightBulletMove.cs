/*
 * Player bullet that flies along its local up axis after Init, and is disabled and pooled once
 * deleteTime counts down to zero.
 */
using UnityEngine;
namespace FireFangFighter
{
    public class fightBulletMove : BulletBase
    {
        public float speed;
        private bool ismove;
        /// <summary>
        /// 最大消失时间
        /// </summary>
        public float deleteTime = 0.5f;
        private void Update()
        {
            if (ismove)
            {
                deleteTime -= Time.deltaTime;
                if (deleteTime <= 0)
                {
                    ismove = false;
                    // Resets the timer to 0.5, so a pooled bullet gets a full lifetime on its next
                    // Init.
                    deleteTime =0.5f;
                    GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
                }
                transform.Translate(Vector3.up * speed * Time.deltaTime);
            }
        }
        public void Init()
        {
            ismove = true;
        }
    }
}
