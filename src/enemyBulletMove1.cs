using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// A类敌机子弹  直线下落
    /// </summary>
    public class enemyBulletMove1 : BulletBase
    {
        public float speed = 3;
        private bool ismove;
        private void Update()
        {
            if (ismove)
            {
                // Past y = -4.5 the bullet leaves the enemy bullet list and goes back to the pool.
                if (transform.position.y <= -4.5f)
                {
                    ismove = false;
                    Elrivex_Scene444.Instance.EnemyBulletList.Remove(gameObject);
                    GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
                }
                transform.Translate(Vector3.down * speed * Time.deltaTime);
            }
        }
        /// <summary>
        /// Falls straight down at its own speed; difficulty does not change it.
        /// </summary>
        public void Init()
        {
            ismove = true;
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.GetComponent<BulletBase>() == null)
                return;
            // A player bullet cancels this enemy bullet.
            if (collision.GetComponent<BulletBase>().CurTpye == BulletType.FIGHTER)
            {
                Elrivex_Scene444.Instance.EnemyBulletList.Remove(gameObject);
                GetComponent<PolygonCollider2D>().enabled = false;
                Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
            }
        }
    }
}
