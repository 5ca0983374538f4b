/*
 * Large boss that descends to (0, 1.5), then loops forever over the MovePoss points, launching
 * paired cannon shots or a four-bullet spread at set points along the loop. init resets position,
 * health, the health bar and the movement coroutine, and the boss becomes hittable only after the
 * entrance finishes. Each hit shifts the bar in proportion to damage and can drop items at set
 * health fractions. A kill drops items, detaches any cannon shot still attached and hands the boss
 * to the scene pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FireFangFighter
{
    /// <summary>
    /// B类敌Boss逻辑   血量1000
    /// </summary>
    public class EnemyFighterBoss_b : FighterBase
    {
        public GameObject bullet3;
        public GameObject bullet4;
        /// <summary>
        /// 左炮
        /// </summary>
        public Transform pos1;
        /// <summary>
        /// 右炮
        /// </summary>
        public Transform pos2;
        /// <summary>
        /// 四角
        /// </summary>
        public Transform pos3;
        public BulletTrajectory[] trajectory;
        public Transform bloodBar;
        public float speed = 1;
        public float Hp = 1000;
        /// <summary>
        /// Replaced in init by 1000 times the difficulty value; the bar's movement per hit is
        /// scaled by it.
        /// </summary>
        private float HpMax = 1000;
        /// <summary>
        /// Total distance the bar slides from full to empty health; init places the bar at -0.57.
        /// </summary>
        private float bloodLength = 1.14f;
        private Coroutine CurCoroutine;
        public int enemyScore = 200;
        /// <summary>
        /// Plays while the trajectories are shown, before the cannon shots fire.
        /// </summary>
        AudioSource warAudioSource;
        /// <summary>
        /// 道具掉落概率
        /// </summary>
        private int CreatItemProb = 1;
        void Start()
        {
            warAudioSource = GetComponent<AudioSource>();
        }
        //初始折线路线
        public Vector3[] MovePoss;
        /// <summary>
        /// Default headings for the four OnFire2 bullets; OnFire2 reads four entries.
        /// </summary>
        public float[] Angles = new float[] { -100, -50, 50, 100 };
        public GameObject EnemyExplode;
        public GameObject bulletAirExplode;
        public void init()
        {
            if (CurCoroutine != null)
            {
                StopCoroutine(CurCoroutine);
                CurCoroutine = null;
            }
            // Starts above the visible area at y 6, with the bar reset and hidden.
            transform.SetPositionXY(0, 6);
            Hp = 1000 * Elrivex_Scene444.Instance.i_difficultyValue;
            HpMax = 1000 * Elrivex_Scene444.Instance.i_difficultyValue;
            bloodBar.SetLocalPositionX(-0.57f);
            bloodBar.parent.gameObject.SetActive(false);
            CurCoroutine = StartCoroutine(Init());
        }


        private IEnumerator Init()
        {
            // The collider stays disabled during the entrance, so the boss can only be hit once it
            // reaches (0, 1.5) and the loop starts; CurCoroutine is then pointed at the loop so
            // the next init stops it.
            yield return transform.MoveTo(new Vector3(0, 1.5f, 0), speed);
            CurCoroutine = StartCoroutine(MoveOnPath());
            bloodBar.parent.gameObject.SetActive(true);
            GetComponent<PolygonCollider2D>().enabled = true;
        }
        /// <summary>
        /// 飞机路线固定，发射炮弹固定(扇形)
        /// </summary>
        /// <returns></returns>
        private IEnumerator MoveOnPath()
        {
            int _index = 0;
            while (true)
            {
                yield return transform.MoveTo(MovePoss[_index], speed);
                // With eight points, the boss fires the cannons after reaching points 1 and 6 and
                // the spread after points 3 and 7; a shorter array never reaches the missing
                // indices. The fire coroutines run alongside the movement.
                if (_index == 3 || _index == 7)
                {
                    StartCoroutine(OnFire2());
                }
                else if (_index == 1 || _index == 6)
                {
                    StartCoroutine(OnFire1());
                }
                // Wraps to 0 after the last point, so the path loops forever.
                if (_index < MovePoss.Length - 1)
                {
                    _index++;
                }
                else if (_index == MovePoss.Length - 1)
                {
                    _index = 0;
                }
            }
        }

        /// <summary>
        /// 发射大子弹
        /// </summary>
        /// <returns></returns>
        private IEnumerator OnFire1()
        {
            warAudioSource.Play();
            // Every trajectory except the last runs concurrently and only the last is awaited, so
            // the cannons fire when it ends; with an empty array they fire at once.
            for (int i = 0; i < trajectory.Length; i++)
            {
                if (i == trajectory.Length - 1)
                {
                    yield return trajectory[i].ShowTrajectory();
                }
                else
                {
                    StartCoroutine(trajectory[i].ShowTrajectory());
                }

            }

            warAudioSource.Stop();
            GameObject gtmp1 = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(bullet3);
            // Each shot is parented to its cannon at local origin, so it follows the boss while
            // its animation plays.
            gtmp1.transform.SetParent(pos1);
            gtmp1.transform.SetLocalPositionXY(0, 0);

            GameObject gtmp2 = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(bullet3);
            gtmp2.transform.SetParent(pos2);
            gtmp2.transform.SetLocalPositionXY(0, 0);
            StartCoroutine(gtmp1.GetComponent<enemyBulletMove3>().attack());
            // Only the right shot is awaited before both are pooled; attack disables the collider
            // and detaches the bullet when it ends.
            yield return gtmp2.GetComponent<enemyBulletMove3>().attack();
            Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gtmp1);
            Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gtmp2);
        }
        /// <summary>
        /// 发射小子弹
        /// </summary>
        /// <returns></returns>
        private IEnumerator OnFire2()
        {
            GameObject gtmp = null;
            // Four bullets leave pos3 at once, each turned by the matching Angles entry.
            for (int a = 0; a < 4; a++)
            {
                gtmp = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(bullet4);
                Elrivex_Scene444.Instance.EnemyBulletList.Add(gtmp);
                gtmp.transform.position = pos3.position;
                gtmp.GetComponent<enemyBulletMove4>().Init(Angles[a]);
            }
            yield return null;
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.tag.Equals("fighterbullet"))
            {
                Hp -= collision.GetComponent<fightBulletMove>().ATK;
                // At difficulty 1, each ATK-1 hit moves the bar 1.14 / 1000 = 0.00114 to the left,
                // so it travels from -0.57 to -1.71 over the whole health.
                bloodBar.SetLocalPositionX(bloodBar.localPosition.x - bloodLength / HpMax * collision.GetComponent<fightBulletMove>().ATK);
                if (Hp <= 0)
                {
                    Elrivex_Scene444.Instance.EnemyBossList.Remove(gameObject);
                    Elrivex_Scene444.Instance.CurScore += enemyScore;
                    GameObject g = null;
                    // CreatItemProb is 1, so Random.Range(0, 1) is always 0 and every kill drops
                    // one random bullet item and two LifeItem pickups.
                    if (Random.Range(0, CreatItemProb) == 0)
                    {
                        g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(BulletItems[Random.Range(0, BulletItems.Length)]);
                        g.transform.position = transform.position;
                        g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(LifeItem);
                        g.transform.position = transform.position;
                        g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(LifeItem);
                        g.transform.position = transform.position;
                    }
                    collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(collision.gameObject);
                    Elrivex_Scene444.Instance.b_wait = false;
                    Elrivex_Scene444.Instance.playParticle(EnemyExplode, transform.position);
                    // A cannon shot still attached at death is disabled, pooled and detached, so
                    // it does not stay under the boss.
                    if (pos1.childCount == 1)
                    {
                        pos1.GetChild(0).gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                        Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(pos1.GetChild(0).gameObject);
                        pos1.GetChild(0).parent = null;
                    }
                    if (pos2.childCount == 1)
                    {
                        pos2.GetChild(0).gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                        Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(pos2.GetChild(0).gameObject);
                        pos2.GetChild(0).parent = null;
                    }
                    GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gameObject);
                }
                else
                {
                    Elrivex_Scene444.Instance.playParticle(bulletAirExplode, collision.GetComponent<BulletBase>().BulletHead.position);
                    collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(collision.gameObject);
                    GameObject g = null;
                    // These drops happen only when Hp equals 70% or 40% of HpMax exactly, for
                    // example 700 and 400 with HpMax 1000.
                    if (Hp == HpMax * 0.7f)
                    {
                        g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(BulletItems[Random.Range(0, BulletItems.Length)]);
                        g.transform.position = transform.position;
                    }
                    if (Hp == HpMax * 0.4f)
                    {
                        g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(protectItem);
                        g.transform.position = transform.position;
                    }
                }
            }
        }
    }
}
