/*
 * Angled spread bullet fired by EnemyFighterBoss_b. Init passes the angle to SetlocalEulerAnglesZ,
 * and because Translate moves along the object's own down axis, the rotation decides the heading.
 */
using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// B类敌机射击小弹幕  角度朝向发射
    /// </summary>
    public class enemyBulletMove4 : BulletBase
    {
        public float speed = 2;
        private bool ismove;
        private void Update()
        {
            if (ismove)
            {
                // Recycled once below y -4.5 or when struck by a FIGHTER bullet, leaving
                // EnemyBulletList first.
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
        public void Init(float angle)
        {
            transform.SetlocalEulerAnglesZ(angle);
            ismove = true;
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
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
