/*
 * Checks the two plane kinds: the path of the small plane and its single shot, difficulty scaling
 * on the medium plane, and how a plane takes hits, scores and spawns effects. Planes are launched
 * by the harness as the manager would; only fighter bullets damage them.
 */
using System.Linq;
using FireFangFighter;
using UnityEngine;
using Xunit;

public class PlaneTests : SceneTest
{
    [Fact]
    public void SmallPlaneCrossesFiresOnceAtItsLineAndGoesBackToThePool()
    {
        GameObject plane = Launch(scene.enemyFighter1);
        float startX = plane.transform.position.x;
        Assert.Equal(5, plane.transform.position.y);
        PolygonCollider2D collider = plane.GetComponent<PolygonCollider2D>();
        // This hit lands before the collider is on, so it must do nothing; the plane still fires
        // and later leaves alive.
        Hit(plane);
        RunUntil(() => collider.enabled);
        // The collider comes on, and the single shot is fired, while y is between 3.4 and 3.5.
        Assert.InRange(plane.transform.position.y, 3.4f, 3.5f);
        Assert.NotNull(Assert.Single(scene.EnemyBulletList).GetComponent<enemyBulletMove1>());
        EnemyFighter1 fighter = plane.GetComponent<EnemyFighter1>();
        // CurItemList must hold the bullet items followed by the shield, life and boom items, in
        // that order.
        Assert.Equal(fighter.BulletItems.Concat(new[] { fighter.protectItem, fighter.LifeItem, fighter.BoomItem }), fighter.CurItemList);

        RunUntil(() => !plane.activeSelf);
        Assert.Equal(-5, plane.transform.position.y);
        // The plane leaves at y = -5 on the opposite side: x in [3, 5] if it started at x <= 0,
        // otherwise in [-5, -3].
        Assert.InRange(plane.transform.position.x * (startX <= 0 ? 1 : -1), 3, 5);
        Assert.DoesNotContain(plane, scene.EnemyList);
        Assert.False(collider.enabled);
    }

    [Fact]
    public void MediumPlaneHealthAndBulletSpeedGrowWithDifficulty()
    {
        scene.i_difficultyValue = 2;
        GameObject plane = Launch(scene.enemyFighter2);
        RunUntil(() => scene.EnemyBulletList.Count > 0);
        Assert.InRange(plane.transform.position.y, 2.9f, 3);
        Transform bullet = scene.EnemyBulletList[0].transform;
        Assert.NotNull(bullet.GetComponent<enemyBulletMove2>());
        float y = bullet.position.y;
        Step();
        // At difficulty 2 the bullet speed is 4 + 2/3, so one frame moves it about 0.0933 down.
        Assert.Equal((4 + 2 / 3f) * 0.02f, y - bullet.position.y, 4);

        // Five hits leave the medium plane alive and the sixth destroys it.
        for (int i = 0; i < 5; i++)
            Hit(plane);
        Assert.True(plane.activeSelf);
        Hit(plane);
        Assert.False(plane.activeSelf);
    }

    [Fact]
    public void ShotPlaneTakesTheBulletAndOnlyTheLastHitScores()
    {
        scene.i_difficultyValue = 2;
        GameObject plane = Launch(scene.enemyFighter1);
        EnemyFighter1 fighter = plane.GetComponent<EnemyFighter1>();
        // Pre-pooled, so the impact and explosion the plane spawns are these instances.
        GameObject[] effects = Pooled(fighter.bulletAirExplode, fighter.EnemyExplode);
        GameObject impact = effects[0], explosion = effects[1];
        RunUntil(() => plane.GetComponent<PolygonCollider2D>().enabled);

        // An enemy bullet on top of the plane neither damages it nor is consumed.
        GameObject enemyBullet = Get(fighter.bullet);
        enemyBullet.transform.position = plane.transform.position;
        Step();
        Assert.True(enemyBullet.activeSelf);

        // The first hit consumes the bullet and places the impact at its BulletHead, with no score
        // yet; at difficulty 2 the second hit kills.
        GameObject first = Hit(plane);
        Assert.False(first.activeSelf);
        Assert.True(plane.activeSelf);
        Assert.True(impact.activeSelf);
        Assert.Equal(first.GetComponent<BulletBase>().BulletHead.position, impact.transform.position);
        Assert.Equal(0, scene.CurScore);

        GameObject last = Hit(plane);
        Assert.False(last.activeSelf);
        Assert.False(plane.activeSelf);
        Assert.DoesNotContain(plane, scene.EnemyList);
        Assert.Equal(fighter.enemyScore, scene.CurScore);
        Assert.True(explosion.activeSelf);
        // The explosion appears at the plane's last position and is gone after particleTime.
        Assert.Equal(plane.transform.position, explosion.transform.position);
        Run(scene.particleTime);
        Assert.False(explosion.activeSelf);
    }
}
