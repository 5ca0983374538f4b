/*
 * Small enemy that enters at the top edge, flies diagonally to the lower side opposite its start
 * and fires one bullet on the way down. Init scales health and speed by the scene's difficulty
 * value and restarts the MoveToEnd coroutine. The PolygonCollider2D's enabled flag holds the
 * flight state: while it is disabled the shot is still pending and the craft cannot be hit. Player
 * bullets damage or destroy it; a kill adds score, may drop an item and hands both the craft and
 * the bullet to the scene pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// A类小型敌机逻辑
    /// </summary>
    public class EnemyFighter1 : FighterBase
    {
        public float speedMax = 2;
        private float speed;
        public float HpMax = 1;
        private float Hp;
        public GameObject[] PyPrefabs;
        public GameObject bullet;
        public Transform creatpy;
        public Transform creatbullet;
        /// <summary>
        /// Stored so a repeated Init stops the previous flight before starting another.
        /// </summary>
        private Coroutine CurCoroutine;
        public int enemyScore = 2;
        public GameObject EnemyExplode;
        public GameObject bulletAirExplode;
        /// <summary>
        /// 道具掉落概率
        /// </summary>
        private int CreatItemProb = 5;
        private void Start()
        {
            // Start runs once per component, so the drop table is built once however many times
            // Init is called.
            CurItemListAdd();
            // Picks one PyPrefabs entry at random and mounts it under creatpy at local origin; an
            // empty array throws here.
            GameObject ftmp = GameObject.Instantiate(PyPrefabs[Random.Range(0, PyPrefabs.Length)]);
            ftmp.transform.SetParent(creatpy);
            ftmp.transform.SetLocalPositionXY(0, 0);
            ftmp.transform.SetLocalScaleXY(1, 1);
        }
        public void Init()
        {
            if (CurCoroutine != null)
            {
                StopCoroutine(CurCoroutine);
                CurCoroutine = null;
            }
            // At difficulty 3, HpMax 1 gives 3 health and speedMax 2 gives 2 + 3/3 = 3 units per
            // second.
            Hp = HpMax * Elrivex_Scene444.Instance.i_difficultyValue;
            speed = speedMax + Elrivex_Scene444.Instance.i_difficultyValue / 3f;
            transform.position = new Vector3(Random.Range(-4.5f, 4.5f), 5, 0);
            // The target is on the other side at y -5: a start at x -2 aims at x 3 to 5, and a
            // start at x 1 aims at x -5 to -3.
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
                // Below y 3.5 the still-disabled collider triggers one shot and is then enabled,
                // so the craft fires once and only then becomes hittable.
                if (!GetComponent<PolygonCollider2D>().enabled)
                {
                    if (transform.position.y <= 3.5f)
                    {
                        Onfire();
                        GetComponent<PolygonCollider2D>().enabled = true;
                    }

                }
                yield return 0;
            }
            Elrivex_Scene444.Instance.EnemyList.Remove(gameObject);
            // Disabling the collider again means the next flight also fires once before it can be
            // hit.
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
            bulletObj.transform.SetLocalScaleXY(0.7f, 0.7f);
            bulletObj.transform.position = creatbullet.position;
            bulletObj.GetComponent<enemyBulletMove1>().Init();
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
                    // Random.Range(0, 5) yields 0 to 4, so one kill in five drops a random
                    // CurItemList entry at the wreck.
                    if (Random.Range(0, CreatItemProb) == 0)
                    {
                        GameObject prop = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(CurItemList[Random.Range(0, CurItemList.Count)]);
                        prop.transform.position = transform.position;
                    }
                    collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(collision.gameObject);
                    Elrivex_Scene444.Instance.playParticle(EnemyExplode, transform.position);
                    GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
                }
                else
                {
                    // A hit that does not kill only plays bulletAirExplode at the bullet's
                    // BulletHead and recycles the bullet.
                    Elrivex_Scene444.Instance.playParticle(bulletAirExplode, collision.GetComponent<BulletBase>().BulletHead.position);
                    collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(collision.gameObject);
                }

            }
        }
    }
}
