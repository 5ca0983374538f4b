/*
 * Enables the manager and follows its schedule: a small first plane, that plane reused from the
 * pool, then a small boss that sets b_wait and holds back new planes, and a big boss after it
 * dies.
 */
using FireFangFighter;
using UnityEngine;
using Xunit;

public class SceneStartTests : SceneTest
{
    [Fact]
    public void WavesComeFromThePoolAndABossHoldsTheNextWaveUntilItDies()
    {
        scene.enabled = true;
        Step();
        GameObject first = Assert.Single(scene.EnemyList);
        Assert.NotNull(first.GetComponent<EnemyFighter1>());
        // The first plane must leave within 6 s, and the same instance must be back in EnemyList
        // within 6 more.
        RunUntil(() => !first.activeSelf, 6);
        RunUntil(() => scene.EnemyList.Contains(first), 6);

        RunUntil(() => scene.b_wait, 10);
        Assert.NotNull(Assert.Single(scene.EnemyBossList).GetComponent<EnemyFighterBoss_s>());
        int planes = scene.EnemyList.Count;
        // While b_wait holds, the plane count may only fall, which shows that no new wave is
        // launched.
        RunUntil(() =>
        {
            Assert.True(scene.EnemyList.Count <= planes);
            planes = scene.EnemyList.Count;
            return !scene.b_wait;
        }, 40);
        Assert.Empty(scene.EnemyBossList);
        Step();
        Assert.Single(scene.EnemyList);
        RunUntil(() => scene.b_wait, 12);
        Assert.NotNull(Assert.Single(scene.EnemyBossList).GetComponent<EnemyFighterBoss_b>());
    }
}
