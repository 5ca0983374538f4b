/*
 * Straight-down enemy bullet fired by EnemyFighter2: once Init sets its speed, it falls each frame
 * until it passes y -4.5 or meets a player bullet, then leaves EnemyBulletList and is handed to
 * the pool.
 */
using System.Collections.Generic;
using UnityEngine;
namespace FireFangFighter
{
    public class enemyBulletMove2 : BulletBase
    {
        private float speed;
        public float speedMax = 4;
        private bool ismove;
        private void Update()
        {
            if (ismove)
            {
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
        public void Init()
        {
            // Speed rises with difficulty: speedMax 4 at difficulty 3 gives 5 units per second.
            speed = speedMax + Elrivex_Scene444.Instance.i_difficultyValue / 3f;
            ismove = true;
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            // Colliders without a BulletBase are ignored, and only FIGHTER-type bullets cancel
            // this one.
            if (collision.GetComponent<BulletBase>() == null)
                return;
            if (collision.GetComponent<BulletBase>().CurTpye == BulletType.FIGHTER)
            {
                Elrivex_Scene444.Instance.EnemyBulletList.Remove(gameObject);
                GetComponent<PolygonCollider2D>().enabled = false;
                Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
            }
        }

    }
}
