/*
 * Smaller boss that descends to (0, 1.5) and then patrols left, centre, right, centre forever,
 * firing its single cannon each time it reaches the centre. init resets position, health, the bar
 * and the movement coroutine, and the boss can only be hit once the entrance ends. Hits slide the
 * health bar in proportion to damage. A kill always drops two items, detaches an attached cannon
 * shot and hands the boss to the scene pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FireFangFighter
{    
    /// <summary>
    /// A类敌Boss逻辑  血量100；
    /// </summary>
    public class EnemyFighterBoss_s : FighterBase
    {
        public GameObject bullet;
        public Transform pos1;
        public BulletTrajectory trajectory;
        public Transform bloodBar;
        public float speed = 1;
        public float Hp = 100;
        /// <summary>
        /// Replaced in init by 100 times the difficulty value.
        /// </summary>
        private float HpMax = 100;
        /// <summary>
        /// Distance the bar slides as Hp goes from HpMax to 0.
        /// </summary>
        private float bloodLength = 1.14f;
        private Coroutine CurCoroutine;
        public int enemyScore = 100;
        AudioSource warAudioSource;
        /// <summary>
        /// 道具掉落概率
        /// </summary>
        private int CreatItemProb = 1;
        void Start()
        {
            warAudioSource = GetComponent<AudioSource>();
        }
        /// <summary>
        /// 左中右节点
        /// </summary>
        public Vector3 leftpos;
        public Vector3 centerpos;
        public Vector3 rightpos;
        public GameObject EnemyExplode;
        public GameObject bulletAirExplode;

        public void init()
        {
            if (CurCoroutine != null)
            {
                StopCoroutine(CurCoroutine);
                CurCoroutine = null;
            }
            // Each init restarts from y 6 with full health and a hidden, reset bar.
            transform.SetPositionXY(0, 6);
            Hp = 100 * Elrivex_Scene444.Instance.i_difficultyValue;
            HpMax = 100 * Elrivex_Scene444.Instance.i_difficultyValue;
            bloodBar.SetLocalPositionX(-0.57f);
            bloodBar.parent.gameObject.SetActive(false); 
            CurCoroutine = StartCoroutine(Init());
        }


        private IEnumerator Init()
        {
            // The collider is enabled only after the entrance, and CurCoroutine is moved to the
            // patrol so a later init stops it.
            yield return transform.MoveTo(new Vector3(0, 1.5f, 0), speed);
            CurCoroutine = StartCoroutine(MoveOnPath());
            bloodBar.parent.gameObject.SetActive(true);
            GetComponent<PolygonCollider2D>().enabled = true;
        }
        /// <summary>
        /// 飞机左右运动，static状态发射炮弹
        /// </summary>
        /// <returns></returns>
        private IEnumerator MoveOnPath()
        {
            while (true)
            {
                yield return transform.MoveTo(leftpos, speed);
                yield return transform.MoveTo(centerpos, speed);
                // OnFire runs alongside the movement, so the boss keeps patrolling while the
                // trajectory and the shot play.
                StartCoroutine(OnFire());
                yield return transform.MoveTo(rightpos, speed);
                yield return transform.MoveTo(centerpos, speed);
                StartCoroutine(OnFire());
            }
        }

        private IEnumerator OnFire()
        {
            warAudioSource.Play();
            // The warning sound plays only while the trajectory is shown.
            yield return trajectory.ShowTrajectory();
            warAudioSource.Stop();
            GameObject gtmp1 = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(bullet);
            // Parented to pos1 at local origin, so the shot follows the cannon.
            gtmp1.transform.SetParent(pos1);
            gtmp1.transform.SetLocalPositionXY(0, 0);
            yield return gtmp1.GetComponent<enemyBulletMove3>().attack();
            // After the animation the shot is disabled and pooled; attack has already detached it.
            gtmp1.GetComponent<PolygonCollider2D>().enabled = false;
            Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(gtmp1);
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.tag.Equals("fighterbullet"))
            {
                Hp -= collision.GetComponent<fightBulletMove>().ATK;
                // At difficulty 2, HpMax is 200 and an ATK-1 hit moves the bar 1.14 / 200 = 0.0057
                // to the left.
                bloodBar.SetLocalPositionX(bloodBar.localPosition.x - bloodLength / HpMax * collision.GetComponent<fightBulletMove>().ATK);
                if (Hp <= 0)
                {
                    Elrivex_Scene444.Instance.EnemyBossList.Remove(gameObject);
                    Elrivex_Scene444.Instance.CurScore += enemyScore;
                    GameObject g = null;
                    // CreatItemProb 1 makes this always true: one random bullet item drops, plus
                    // either LifeItem or protectItem with even odds from Random.Range(0, 2).
                    if (Random.Range(0, CreatItemProb) == 0)
                    {

                        g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(BulletItems[Random.Range(0, BulletItems.Length)]);
                        g.transform.position = transform.position;
                        if (Random.Range(0, 2) == 0)
                        {
                            g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(LifeItem);
                            g.transform.position = transform.position;
                        }
                        else
                        {
                            g = Elrivex_Scene444.Instance.GetPool().GameObjectPoolGetInfo(protectItem);
                            g.transform.position = transform.position;
                        }
                    }
                    collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(collision.gameObject);
                    Elrivex_Scene444.Instance.b_wait = false;
                    Elrivex_Scene444.Instance.playParticle(EnemyExplode, transform.position);
                    // A shot still attached to the cannon at death is disabled, pooled and
                    // detached before the boss itself is pooled.
                    if (pos1.childCount == 1)
                    {
                        pos1.GetChild(0).gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                        Elrivex_Scene444.Instance.GetPool().GameObjectPoolSetInfo(pos1.GetChild(0).gameObject);
                        pos1.GetChild(0).parent = null;
                    }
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
