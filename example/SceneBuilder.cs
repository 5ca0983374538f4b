using FireFangFighter;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds in code the prefabs and the scene objects that the scripts expect,
/// as the editor would load them. Art is left blank.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// A fresh scene; its manager starts the waves and the fighter's fire on the first frame.
    /// </summary>
    public static Elrivex_Scene444 Build(int difficulty)
    {
        EngineLoop.Reset();
        GameObject[] bulletItems = { Prefab("BulletItem1"), Prefab("BulletItem2") };
        GameObject protectItem = Prefab("ProtectItem"), lifeItem = Prefab("LifeItem"), boomItem = Prefab("BoomItem");
        GameObject enemyExplode = Prefab("EnemyExplode"), bulletAirExplode = Prefab("BulletAirExplode");
        void Drops(FighterBase f)
        {
            f.BulletItems = bulletItems;
            f.protectItem = protectItem;
            f.LifeItem = lifeItem;
            f.BoomItem = boomItem;
        }

        GameObject fighterBullet = Bullet<fightBulletMove>("FighterBullet", 0.1f, 0.3f);
        fighterBullet.tag = "fighterbullet";
        fighterBullet.GetComponent<fightBulletMove>().speed = 16;
        fighterBullet.GetComponent<fightBulletMove>().CurTpye = BulletType.FIGHTER;
        fighterBullet.GetComponent<fightBulletMove>().BulletHead = Child(fighterBullet, "head", 0, 0.3f).transform;
        GameObject enemyBullet1 = Bullet<enemyBulletMove1>("EnemyBullet1", 0.1f, 0.1f);
        GameObject enemyBullet2 = Bullet<enemyBulletMove2>("EnemyBullet2", 0.15f, 0.15f);
        GameObject enemyBullet4 = Bullet<enemyBulletMove4>("EnemyBullet4", 0.1f, 0.1f);
        GameObject beam = Bullet<enemyBulletMove3>("Beam", 0.3f, 4);
        beam.GetComponent<PolygonCollider2D>().points = new[] { new Vector2(-0.3f, -8), new Vector2(0.3f, 0) };
        beam.GetComponent<PolygonCollider2D>().enabled = false;
        Animator animator = beam.AddComponent<Animator>();
        animator.enabled = false;
        animator.stateLength = 1.5f;

        GameObject plane1 = Prefab("EnemyFighter1");
        Box(plane1, 0.5f, 0.5f).enabled = false;
        EnemyFighter1 small = plane1.AddComponent<EnemyFighter1>();
        Drops(small);
        small.PyPrefabs = new[] { Prefab("Py1"), Prefab("Py2") };
        small.creatpy = Child(plane1, "creatpy", 0, 0).transform;
        small.creatbullet = Child(plane1, "creatbullet", 0, -0.5f).transform;
        small.bullet = enemyBullet1;
        small.EnemyExplode = enemyExplode;
        small.bulletAirExplode = bulletAirExplode;

        GameObject plane2 = Prefab("EnemyFighter2");
        Box(plane2, 0.7f, 0.6f).enabled = false;
        EnemyFighter2 medium = plane2.AddComponent<EnemyFighter2>();
        Drops(medium);
        medium.creatbullet = Child(plane2, "creatbullet", 0, -0.6f).transform;
        medium.bullet = enemyBullet2;
        medium.EnemyExplode = enemyExplode;
        medium.bulletAirExplode = bulletAirExplode;

        GameObject bossS = Boss("EnemyFighterBoss_s", 1.5f);
        EnemyFighterBoss_s bossSmall = bossS.AddComponent<EnemyFighterBoss_s>();
        Drops(bossSmall);
        bossSmall.bullet = beam;
        bossSmall.pos1 = Child(bossS, "pos1", 0, -1).transform;
        bossSmall.trajectory = Trajectory(bossS, 0);
        bossSmall.bloodBar = BloodBar(bossS);
        bossSmall.leftpos = new Vector3(-1, 1.5f, 0);
        bossSmall.centerpos = new Vector3(0, 1.5f, 0);
        bossSmall.rightpos = new Vector3(1, 1.5f, 0);
        bossSmall.EnemyExplode = enemyExplode;
        bossSmall.bulletAirExplode = bulletAirExplode;

        GameObject bossB = Boss("EnemyFighterBoss_b", 2);
        EnemyFighterBoss_b bossBig = bossB.AddComponent<EnemyFighterBoss_b>();
        Drops(bossBig);
        bossBig.bullet3 = beam;
        bossBig.bullet4 = enemyBullet4;
        bossBig.pos1 = Child(bossB, "pos1", -1, -1).transform;
        bossBig.pos2 = Child(bossB, "pos2", 1, -1).transform;
        bossBig.pos3 = Child(bossB, "pos3", 0, -1.2f).transform;
        bossBig.trajectory = new[] { Trajectory(bossB, -1), Trajectory(bossB, 1) };
        bossBig.bloodBar = BloodBar(bossB);
        bossBig.MovePoss = new[]
        {
            new Vector3(-1.5f, 2, 0), new Vector3(0, 1, 0), new Vector3(1.5f, 2, 0), new Vector3(1, 0.5f, 0),
            new Vector3(-1, 0.5f, 0), new Vector3(0, 2.5f, 0), new Vector3(1.5f, 1, 0), new Vector3(-1.5f, 1, 0),
        };
        bossBig.EnemyExplode = enemyExplode;
        bossBig.bulletAirExplode = bulletAirExplode;

        GameObject fighter = new GameObject("Fighter");
        fighter.transform.position = new Vector3(0, -4, 0);
        Elrivex_Scene444 scene = new GameObject("Scene").AddComponent<Elrivex_Scene444>();
        scene.i_difficultyValue = difficulty;
        scene.enemyFighter1 = plane1;
        scene.enemyFighter2 = plane2;
        scene.enemyBoss_s = bossS;
        scene.enemyBoss_b = bossB;
        scene.fighterBullet = fighterBullet;
        scene.fighterGun = Child(fighter, "gun", 0, 0.5f).transform;
        return scene;
    }

    /// <summary>
    /// A prefab asset: inactive, so it takes no part in the scene.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static PolygonCollider2D Box(GameObject g, float halfWidth, float halfHeight)
    {
        PolygonCollider2D box = g.AddComponent<PolygonCollider2D>();
        box.points = new[] { new Vector2(-halfWidth, -halfHeight), new Vector2(halfWidth, -halfHeight), new Vector2(halfWidth, halfHeight), new Vector2(-halfWidth, halfHeight) };
        return box;
    }

    static GameObject Bullet<T>(string name, float halfWidth, float halfHeight) where T : BulletBase, new()
    {
        GameObject g = Prefab(name);
        Box(g, halfWidth, halfHeight);
        g.AddComponent<T>();
        return g;
    }

    static GameObject Boss(string name, float halfWidth)
    {
        GameObject g = Prefab(name);
        Box(g, halfWidth, 1).enabled = false;
        g.AddComponent<AudioSource>();
        return g;
    }

    static BulletTrajectory Trajectory(GameObject boss, float x)
    {
        GameObject line = Child(boss, "trajectory", x, -1);
        line.SetActive(false);
        BulletTrajectory trajectory = line.AddComponent<BulletTrajectory>();
        trajectory.showTime = 1.2f;
        return trajectory;
    }

    /// <summary>
    /// The bar sits under its frame, which the bosses hide while they enter.
    /// </summary>
    static Transform BloodBar(GameObject boss)
    {
        return Child(Child(boss, "bloodFrame", 0, 1.3f), "bloodBar", -0.57f, 0).transform;
    }
}
