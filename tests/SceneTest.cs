using System;
using System.Linq;
using FireFangFighter;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene with its manager disabled, so that no wave starts; each test starts
/// the part it checks as the manager would.
/// </summary>
public abstract class SceneTest
{
    protected readonly Elrivex_Scene444 scene;

    protected SceneTest()
    {
        UnityEngine.Random.InitState(7);
        scene = SceneBuilder.Build(1);
        scene.enabled = false;
    }

    protected GameObject Get(GameObject prefab) => scene.GetPool().GameObjectPoolGetInfo(prefab);

    /// <summary>
    /// Objects made from the prefabs and back in the pool: the next ones the game takes.
    /// </summary>
    protected GameObject[] Pooled(params GameObject[] prefabs)
    {
        GameObject[] made = prefabs.Select(Get).ToArray();
        foreach (GameObject g in made)
            scene.GetPool().GameObjectPoolSetInfo(g);
        return made;
    }

    protected static void Step() => EngineLoop.Step(0.02f);

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 50); i++)
            Step();
    }

    protected static void RunUntil(Func<bool> condition, float seconds = 20)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < seconds * 50, "timed out");
            Step();
        }
    }

    protected GameObject FighterBullet(Vector3 at)
    {
        GameObject bullet = Get(scene.fighterBullet);
        bullet.transform.position = at;
        bullet.GetComponent<fightBulletMove>().Init();
        return bullet;
    }

    /// <summary>
    /// A fighter bullet fired at the target's position, and the frame that brings it there.
    /// </summary>
    protected GameObject Hit(GameObject target)
    {
        GameObject bullet = FighterBullet(target.transform.position);
        Step();
        return bullet;
    }

    protected GameObject Launch(GameObject planePrefab)
    {
        GameObject plane = Get(planePrefab);
        scene.EnemyList.Add(plane);
        if (plane.GetComponent<EnemyFighter1>() != null)
            plane.GetComponent<EnemyFighter1>().Init();
        else
            plane.GetComponent<EnemyFighter2>().Init();
        return plane;
    }

    protected GameObject LaunchBoss(GameObject bossPrefab)
    {
        GameObject boss = Get(bossPrefab);
        scene.EnemyBossList.Add(boss);
        scene.b_wait = true;
        if (boss.GetComponent<EnemyFighterBoss_s>() != null)
            boss.GetComponent<EnemyFighterBoss_s>().init();
        else
            boss.GetComponent<EnemyFighterBoss_b>().init();
        return boss;
    }
}
