/*
 * Drives each boss prefab through the shared scene harness in 0.02 second frames and checks its
 * entry, its attack pattern and its death. Each test launches a boss as the manager would, adding
 * it to EnemyBossList and setting b_wait. It then advances time with Step, Run or RunUntil and
 * inspects colliders, the health bar, beam children under the firing points, and the scene's
 * bullet, score and item state.
 */
using System.Linq;
using FireFangFighter;
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    [Fact]
    public void SmallBossEntersUntouchableThenWarnsAndFiresItsBeamAtTheCentre()
    {
        GameObject boss = LaunchBoss(scene.enemyBoss_s);
        EnemyFighterBoss_s small = boss.GetComponent<EnemyFighterBoss_s>();
        GameObject bar = small.bloodBar.parent.gameObject;
        // Run(1) covers only 50 frames, so the boss is still entering when the next hit lands,
        // which is why Hp stays at 100 and the bar stays hidden.
        Run(1);
        Hit(boss);
        Assert.Equal(100, small.Hp);
        Assert.False(bar.activeSelf);
        // The loop stops once the boss is within about 1e-5 of its stop point, because Vector3 ==
        // is tolerant; the collider and the bar switch on only one frame later.
        RunUntil(() => boss.transform.position == new Vector3(0, 1.5f, 0));
        Assert.False(boss.GetComponent<PolygonCollider2D>().enabled);
        Step();
        Assert.True(boss.GetComponent<PolygonCollider2D>().enabled);
        Assert.True(bar.activeSelf);

        AudioSource warning = boss.GetComponent<AudioSource>();
        // The warning sound marks the aiming phase: the boss has moved to the centre x (checked to
        // one decimal place), its trajectory line is shown, and pos1 holds no beam yet.
        RunUntil(() => warning.isPlaying);
        Assert.Equal(small.centerpos.x, boss.transform.position.x, 1);
        Assert.True(small.trajectory.gameObject.activeSelf);
        Assert.Equal(0, small.pos1.childCount);
        RunUntil(() => !warning.isPlaying);
        Assert.False(small.trajectory.gameObject.activeSelf);
        GameObject beam = small.pos1.GetChild(0).gameObject;
        Assert.True(beam.GetComponent<PolygonCollider2D>().enabled);
        // Run(stateLength - 0.02) leaves one frame of the animation; for a 1 s state that is
        // round(0.98 * 50) = 49 frames, and the next Step must disable the beam and detach it from
        // pos1.
        Run(beam.GetComponent<Animator>().stateLength - 0.02f);
        Assert.True(beam.GetComponent<PolygonCollider2D>().enabled);
        Step();
        Assert.False(beam.GetComponent<PolygonCollider2D>().enabled);
        Assert.False(beam.activeSelf);
        Assert.Equal(0, small.pos1.childCount);
    }

    [Fact]
    public void BigBossWalksItsPathFiringBeamsAtWaypoint1AndASpreadAtWaypoint3()
    {
        GameObject boss = LaunchBoss(scene.enemyBoss_b);
        EnemyFighterBoss_b big = boss.GetComponent<EnemyFighterBoss_b>();
        // The waypoints are awaited in order; the beams fire from MovePoss[1], and the warning
        // starts one frame after arrival.
        RunUntil(() => boss.transform.position == big.MovePoss[0]);
        RunUntil(() => boss.transform.position == big.MovePoss[1]);
        Step();
        Assert.True(boss.GetComponent<AudioSource>().isPlaying);
        Assert.All(big.trajectory, t => Assert.True(t.gameObject.activeSelf));
        RunUntil(() => !boss.GetComponent<AudioSource>().isPlaying);
        Assert.All(new[] { big.pos1, big.pos2 }, pos => Assert.True(pos.GetChild(0).GetComponent<PolygonCollider2D>().enabled));

        // The four spread bullets come at waypoint 3, their z rotations must equal Angles in
        // order, and each sits at waypoint 3 plus pos3's local offset.
        RunUntil(() => scene.EnemyBulletList.Count == 4);
        Assert.Equal(big.Angles, scene.EnemyBulletList.Select(b => b.transform.localEulerAngles.z));
        Vector3 pos3 = big.MovePoss[3] + big.pos3.localPosition;
        Assert.All(scene.EnemyBulletList, b => Assert.Equal(pos3, b.transform.position));
    }

    [Fact]
    public void BigBossBarFollowsDamageDropsAtThresholdsAndDiesMidBeam()
    {
        // With ATK at 100, ten hits bring the boss down.
        scene.fighterBullet.GetComponent<BulletBase>().ATK = 100;
        GameObject boss = LaunchBoss(scene.enemyBoss_b);
        EnemyFighterBoss_b big = boss.GetComponent<EnemyFighterBoss_b>();
        // Pre-pooling two of each bullet item, a shield and two lives makes the drops exactly
        // these instances, so their activeSelf can be counted.
        GameObject[] bulletItems = Pooled(big.BulletItems.Concat(big.BulletItems).ToArray());
        GameObject shield = Pooled(big.protectItem)[0];
        GameObject[] lives = Pooled(big.LifeItem, big.LifeItem);
        RunUntil(() => boss.GetComponent<PolygonCollider2D>().enabled);

        for (int hits = 1; hits <= 6; hits++)
        {
            Hit(boss);
            // The bar slides 1.14 across per 1000 damage; after 3 hits x is -0.57 - 0.342 =
            // -0.912. One bullet item drops from the third hit on, and the shield at the sixth.
            Assert.Equal(-0.57f - 1.14f / 1000 * 100 * hits, big.bloodBar.localPosition.x, 4);
            Assert.Equal(hits >= 3 ? 1 : 0, bulletItems.Count(i => i.activeSelf));
            Assert.Equal(hits >= 6, shield.activeSelf);
        }
        Assert.False(lives[0].activeSelf);

        // The test waits until the pos2 beam is live, so death happens mid-beam; both beams must
        // then be disabled and detached.
        RunUntil(() => big.pos2.childCount == 1 && big.pos2.GetChild(0).GetComponent<PolygonCollider2D>().enabled);
        GameObject[] beams = { big.pos1.GetChild(0).gameObject, big.pos2.GetChild(0).gameObject };
        for (int hits = 7; hits <= 10; hits++)
            Hit(boss);
        Assert.False(boss.activeSelf);
        Assert.Equal(big.enemyScore, scene.CurScore);
        Assert.False(scene.b_wait);
        Assert.Empty(scene.EnemyBossList);
        // The second bullet item and both lives drop at death, on top of the one bullet item
        // dropped at three hits.
        Assert.Equal(2, bulletItems.Count(i => i.activeSelf));
        Assert.All(lives, life => Assert.True(life.activeSelf));
        Assert.All(beams, beam => Assert.False(beam.activeSelf || beam.GetComponent<PolygonCollider2D>().enabled));
        Assert.Equal(0, big.pos1.childCount + big.pos2.childCount);
    }
}
