/*
 * Medium enemy with the same diagonal flight and single shot as EnemyFighter1. It has higher
 * default health and speed, no decorative prefab, a firing line at y 3, and it fires an
 * enemyBulletMove2 bullet at the prefab's own scale. Init derives health and speed from the
 * difficulty value and restarts MoveToEnd, and the collider's enabled flag marks whether the shot
 * has gone. A kill adds score, may drop an item and pools both objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace FireFangFighter
{

    /// <summary>
    /// B类中型敌机逻辑
    /// </summary>
    public class EnemyFighter2 : FighterBase
    {
        public float speedMax = 3;
        private float speed;
        public float HpMax = 3;
        private float Hp;
        public GameObject bullet;
        public Transform creatbullet;
        private Coroutine CurCoroutine;
        public int enemyScore = 4;
        public GameObject EnemyExplode;
        public GameObject bulletAirExplode;
        /// <summary>
        /// 道具掉落概率
        /// </summary>
        private int CreatItemProb = 5;
        private void Start()
        {
            // Fills CurItemList once for this component; kills pick their drops from it.
            CurItemListAdd();
        }
        public void Init()
        {
            if (CurCoroutine != null)
            {
                StopCoroutine(CurCoroutine);
                CurCoroutine = null;
            }
            // At difficulty 2, HpMax 3 gives 6 health and speedMax 3 gives about 3.67 units per
            // second.
            Hp = HpMax * Elrivex_Scene444.Instance.i_difficultyValue;
            speed = speedMax + Elrivex_Scene444.Instance.i_difficultyValue / 3f;
            transform.position = new Vector3(Random.Range(-4.5f, 4.5f), 5, 0);
            // Aims at y -5 on the side opposite the start: x at or left of 0 heads to x 3..5,
            // otherwise to x -5..-3.
            CurCoroutine = StartCoroutine(MoveToEnd(new Vector3(transform.position.x <= 0 ? Random.Range(3f, 5f) : Random.Range(-5f, -3f), -5, 0)));
        }
        /// <summary>
        /// 从屏幕上方随机位置斜向飞向屏幕下方另一侧
        /// 并发射子弹
        /// </summary>
        /// <returns></returns>
        private IEnumerator MoveToEnd(Vector3 target)
        {
            while (transform.position != target)
            {
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
                // A disabled collider means no shot yet; at y 3 or below the craft fires once and
                // enables it, becoming hittable.
                if (!GetComponent<PolygonCollider2D>().enabled)
                {
                    if (transform.position.y <= 3f)
                    {
                        Onfire();
                        GetComponent<PolygonCollider2D>().enabled = true;
                    }
                }
                yield return 0;
            }
            Elrivex_Scene444.Instance.EnemyList.Remove(gameObject);
            // Leaving the screen disables the collider, so the next flight starts unfired and
            // unhittable.
            GetComponent<PolygonCollider2D>().enabled = false;
            Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
        }
        /// <summary>
        /// 发射子弹
        /// </summary>
        private void Onfire()
        {
            GameObject bulletObj = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(bullet);
            Elrivex_Scene444.Instance.EnemyBulletList.Add(bulletObj);
            bulletObj.transform.position = creatbullet.position;
            // Init sets the bullet's speed and starts it falling.
            bulletObj.GetComponent<enemyBulletMove2>().Init();
        }
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.tag.Equals("fighterbullet"))
            {
                Hp -= collision.GetComponent<fightBulletMove>().ATK;
                if (Hp <= 0)
                {
                    Elrivex_Scene444.Instance.EnemyList.Remove(gameObject);
                    Elrivex_Scene444.Instance.CurScore += enemyScore;
                    // CreatItemProb is 5, so about one kill in five drops an item.
                    if (Random.Range(0, CreatItemProb) == 0)
                    {
                        GameObject prop = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(CurItemList[Random.Range(0, CurItemList.Count)]);
                        prop.transform.position = transform.position;
                    }
                    // The killing bullet is disabled and pooled before the explosion plays and the
                    // craft is recycled.
                    collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(collision.gameObject);
                    Elrivex_Scene444.Instance.playParticle(EnemyExplode, transform.position);
                    GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
                }
                else
                {
                    Elrivex_Scene444.Instance.playParticle(bulletAirExplode, collision.GetComponent<BulletBase>().BulletHead.position);
                    collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(collision.gameObject);
                }

            }
        }
    }
}
