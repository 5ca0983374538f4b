/*
 * Checks how enemy and fighter bullets move, cancel and return to the pool, using planes launched
 * by the harness or bullets taken straight from the pool and placed by hand.
 */
using System;
using FireFangFighter;
using UnityEngine;
using Xunit;

public class BulletTests : SceneTest
{
    [Fact]
    public void SmallPlaneBulletFallsStraightAndLeavesPastTheBottom()
    {
        Launch(scene.enemyFighter1);
        RunUntil(() => scene.EnemyBulletList.Count > 0);
        GameObject bullet = scene.EnemyBulletList[0];
        float x = bullet.transform.position.x;
        // The small plane's bullet keeps its x and is deactivated and dropped from EnemyBulletList
        // once y is between -4.7 and -4.5.
        RunUntil(() => !bullet.activeSelf);
        Assert.Empty(scene.EnemyBulletList);
        Assert.Equal(x, bullet.transform.position.x);
        Assert.InRange(bullet.transform.position.y, -4.7f, -4.5f);
    }

    [Fact]
    public void OnlyAFighterBulletCancelsAnEnemyBulletEvenOneReusedFromThePool()
    {
        Launch(scene.enemyFighter2);
        RunUntil(() => scene.EnemyBulletList.Count > 0);
        GameObject bullet = scene.EnemyBulletList[0];
        Run(1);
        // An enemy bullet laid over another must not cancel it; only the fighter bullet's hit
        // does.
        GameObject other = Get(scene.enemyFighter1.GetComponent<EnemyFighter1>().bullet);
        other.transform.position = bullet.transform.position;
        Step();
        Assert.True(bullet.activeSelf);
        Hit(bullet);
        Assert.False(bullet.activeSelf);
        Assert.Empty(scene.EnemyBulletList);

        // The relaunched plane gets the very same bullet back from the pool, and that reused
        // bullet must still be cancelled by a hit.
        Launch(scene.enemyFighter2);
        RunUntil(() => scene.EnemyBulletList.Count > 0);
        Assert.Same(bullet, scene.EnemyBulletList[0]);
        Run(1);
        Hit(bullet);
        Assert.False(bullet.activeSelf);
    }

    [Fact]
    public void SpreadBulletFliesAlongItsAngle()
    {
        GameObject bullet = Get(scene.enemyBoss_b.GetComponent<EnemyFighterBoss_b>().bullet4);
        bullet.transform.position = Vector3.zero;
        bullet.GetComponent<enemyBulletMove4>().Init(50);
        Step();
        // One frame covers speed * 0.02 along an angle measured from straight down, so x = d·sin
        // 50° and y = -d·cos 50°.
        float distance = bullet.GetComponent<enemyBulletMove4>().speed * 0.02f;
        Assert.Equal(distance * Math.Sin(50 * Math.PI / 180), bullet.transform.position.x, 4);
        Assert.Equal(-distance * Math.Cos(50 * Math.PI / 180), bullet.transform.position.y, 4);
    }

    [Fact]
    public void FighterBulletFliesUpForDeleteTimeOnEveryFlight()
    {
        GameObject bullet = FighterBullet(new Vector3(0, -4, 0));
        for (int flight = 0; flight < 2; flight++)
        {
            // On the second flight FighterBullet must hand back the same pooled object, so Init
            // has to reset the flight each time.
            Assert.Same(bullet, flight == 0 ? bullet : FighterBullet(new Vector3(0, -4, 0)));
            float start = Time.time;
            Step();
            // At speed 16 the first frame lifts the bullet 0.32 to -3.68, and the bullet
            // disappears after 0.5 s, checked to one decimal.
            Assert.Equal(-4 + 16 * 0.02f, bullet.transform.position.y, 4);
            RunUntil(() => !bullet.activeSelf);
            Assert.Equal(0.5f, Time.time - start, 1);
        }
    }
}
