using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace FireFangFighter
{
    /// <summary>
    /// 场景管理：敌机波次、Boss、主角射击、对象池
    /// </summary>
    public class Elrivex_Scene444 : MonoBehaviour
    {
        public static Elrivex_Scene444 Instance;
        /// <summary>
        /// 难度
        /// </summary>
        public int i_difficultyValue = 1;
        public List<GameObject> EnemyList = new List<GameObject>();
        public List<GameObject> EnemyBulletList = new List<GameObject>();
        public List<GameObject> EnemyBossList = new List<GameObject>();
        public int CurScore;
        /// <summary>
        /// Boss在场时为true，暂停下一波敌机
        /// </summary>
        public bool b_wait;
        public GameObject enemyFighter1;
        public GameObject enemyFighter2;
        public GameObject enemyBoss_s;
        public GameObject enemyBoss_b;
        public GameObject fighterBullet;
        /// <summary>
        /// 主角炮口
        /// </summary>
        public Transform fighterGun;
        /// <summary>
        /// 每波敌机数
        /// </summary>
        public int waveCount = 10;
        public float enemyInterval = 1;
        public float fireInterval = 0.1f;
        public float particleTime = 1;
        private GameObjectPool pool = new GameObjectPool();
        private void Awake()
        {
            Instance = this;
        }
        private void Start()
        {
            StartCoroutine(CreatEnemy());
            StartCoroutine(Fire());
        }
        public GameObjectPool GetPool()
        {
            return pool;
        }
        /// <summary>
        /// Small and medium planes in turn, then a boss, small and big in turn; the next wave waits
        /// until the boss clears b_wait.
        /// </summary>
        private IEnumerator CreatEnemy()
        {
            bool bigBoss = false;
            while (true)
            {
                for (int i = 0; i < waveCount; i++)
                {
                    GameObject enemy = pool.GameObjectPoolGetInfo(i % 2 == 0 ? enemyFighter1 : enemyFighter2);
                    EnemyList.Add(enemy);
                    if (i % 2 == 0)
                        enemy.GetComponent<EnemyFighter1>().Init();
                    else
                        enemy.GetComponent<EnemyFighter2>().Init();
                    yield return new WaitForSeconds(enemyInterval);
                }
                GameObject boss = pool.GameObjectPoolGetInfo(bigBoss ? enemyBoss_b : enemyBoss_s);
                EnemyBossList.Add(boss);
                b_wait = true;
                if (bigBoss)
                    boss.GetComponent<EnemyFighterBoss_b>().init();
                else
                    boss.GetComponent<EnemyFighterBoss_s>().init();
                bigBoss = !bigBoss;
                while (b_wait)
                    yield return null;
            }
        }
        /// <summary>
        /// 主角每隔fireInterval秒从炮口发射一颗子弹
        /// </summary>
        private IEnumerator Fire()
        {
            while (true)
            {
                GameObject bullet = pool.GameObjectPoolGetInfo(fighterBullet);
                bullet.transform.position = fighterGun.position;
                bullet.GetComponent<fightBulletMove>().Init();
                yield return new WaitForSeconds(fireInterval);
            }
        }
        /// <summary>
        /// Plays the effect from the pool at position and puts it back after particleTime.
        /// </summary>
        public void playParticle(GameObject effect, Vector3 position)
        {
            GameObject particle = pool.GameObjectPoolGetInfo(effect);
            particle.transform.position = position;
            StartCoroutine(RecycleParticle(particle));
        }
        private IEnumerator RecycleParticle(GameObject particle)
        {
            yield return new WaitForSeconds(particleTime);
            pool.GameObjectPoolSetInfo(particle);
        }
    }
}
