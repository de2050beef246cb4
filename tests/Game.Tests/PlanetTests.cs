/*
 * Starts one level per planet type and checks that planet's defence or effect in play: shields
 * that break after a hit count, laser guns, hole regeneration, seed rings, rotating shields, the
 * worm's animations and the collider optimizer. StartAtLevel saves the chosen CurrentLevel, starts
 * the scene, plays one more frame and returns the first child of the planet parent as the planet.
 * Several tests set IsPlaying false while they check or place things by hand. They set it back to
 * true before calling RegisterExplode.
 */
using System.Collections.Generic;
using Collider2DOptimization;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class PlanetTests
{
    private static Transform StartAtLevel(int level, out MainController main)
    {
        main = GameTest.Start(new SavegameData { CurrentLevel = level });
        // One frame beyond the one Start plays, before the planet is looked up under its parent.
        Player.Frame();
        return main.GameController.PlanetParentObject.transform.GetChild(0);
    }

    [Fact]
    public void TheCoconutShieldStopsRocketsUntilItsHitCountBreaksIt()
    {
        Transform planet = StartAtLevel(3, out MainController main);
        DefenComponent shield = planet.Find("Shield").GetComponent<DefenComponent>();
        Assert.Equal(5, shield.DefenCountLimit);

        // Rockets keep falling on their own. The loop waits in 0.1 s steps, at most 400 of them
        // (40 s), until the shield is destroyed, and no hole may open while it stands.
        for (int i = 0; i < 400 && shield != null; i++)
        {
            Assert.Equal(0, main.HoleManager._HoleName);
            Player.Wait(0.1f);
        }
        // Unity's overloaded equality makes a destroyed component compare equal to null, which is
        // how the break is seen.
        Assert.True(shield == null);
        Player.Wait(5);
        // Once the shield is gone, _HoleName rising above 0 shows rockets now reach the surface.
        Assert.True(main.HoleManager._HoleName > 0);
    }

    [Fact]
    public void ALaserShootsTheNearestRocketUntilAHoleOpensUnderIt()
    {
        Transform planet = StartAtLevel(9, out MainController main);
        main.GameController.IsPlaying = false;
        Transform gun = planet.Find("OrbitGroup").GetChild(0);
        Assert.Equal(DataManager.Instance.CurrentPlanetParam.ValueExtraFirst, gun.GetComponent<LaserComponent>().DelayShot);

        GameObject rocket = BaseController.InstantiatePrefab("Prefabs/Rocket/RocketMini");
        rocket.transform.SetParent(main.GameController.RocketParentObject.transform);
        // With Rocket disabled, this rocket stays at 1.3 times the gun's position from the world
        // origin, so only the laser can remove it.
        rocket.GetComponent<Rocket>().enabled = false;
        rocket.transform.position = gun.position * 1.3f;
        Player.Wait(1.6f);
        Assert.True(rocket == null);
        Assert.NotNull(gun.Find("Laser(Clone)"));

        main.GameController.IsPlaying = true;
        // A hole is opened right at the gun. A second rocket placed the same way must then still
        // exist two seconds later, so the gun no longer fires.
        main.HoleManager.RegisterExplode(gun.position, 0.3f);
        Player.Wait(0.1f);
        Assert.Null(gun.Find("WormSoldier"));
        rocket = BaseController.InstantiatePrefab("Prefabs/Rocket/RocketMini");
        rocket.transform.SetParent(main.GameController.RocketParentObject.transform);
        rocket.GetComponent<Rocket>().enabled = false;
        rocket.transform.position = gun.position * 1.3f;
        Player.Wait(2);
        Assert.False(rocket == null);
    }

    [Fact]
    public void TheTomatoClosesItsOldestHoleEveryFewSeconds()
    {
        Transform planet = StartAtLevel(5, out MainController main);
        main.GameController.IsPlaying = false;
        // A TimeRegen of 2 is why the wait below is 2.1 seconds.
        Assert.Equal(2, planet.GetComponent<RegenComponent>().TimeRegen);
        main.GameController.IsPlaying = true;
        main.HoleManager.RegisterExplode(new Vector3(0, 2, 0), 0.3f);
        main.HoleManager.RegisterExplode(new Vector3(0, -2, 0), 0.3f);
        main.GameController.IsPlaying = false;
        Transform holes = main.GameController.HoleParentObject.transform;

        Player.Wait(2.1f);

        // The hole at y 2 was made first and is the one closed. The survivor sits at y -2,
        // compared to 3 decimal places.
        Assert.Equal(1, holes.childCount);
        Assert.Equal(-2, holes.GetChild(0).position.y, 3);
    }

    [Fact]
    public void TheWatermelonIsRingedByThirtySeeds()
    {
        Transform planet = StartAtLevel(10, out MainController main);
        Transform seeds = planet.Find("SeedGroup");

        Assert.Equal(30, seeds.childCount);
        foreach (Transform seed in seeds)
        {
            // Each seed's hit limit is the level's ValueExtraFirst, truncated to int.
            Assert.Equal((int)DataManager.Instance.CurrentPlanetParam.ValueExtraFirst, seed.GetComponent<DefenComponent>().DefenCountLimit);
            // Each seed's distance from the world origin must match the group's own, to 3 decimal
            // places.
            Assert.Equal(seeds.position.magnitude, seed.position.magnitude, 3);
        }
    }

    [Theory]
    [InlineData(7, true)]
    [InlineData(12, false)]
    public void TheDurationShieldsTurnAtTheLevelsSpeeds(int level, bool outerShield)
    {
        Transform planet = StartAtLevel(level, out MainController main);
        // Entry 1 drives Shield1 and entry 2 drives Shield2. Entry 0 is not checked here.
        var speeds = DataManager.Instance.CurrentPlanetParam.ValueExtraThird;

        Assert.Equal(outerShield, planet.Find("Shield").gameObject.activeSelf);
        Assert.Equal(speeds[1], planet.Find("Shield1").GetComponent<RotationComponent>().Speed);
        Assert.Equal(speeds[2], planet.Find("Shield2").GetComponent<RotationComponent>().Speed);
        float angle = planet.Find("Shield2").eulerAngles.z;
        Player.Wait(1);
        // After one second, Shield2's z angle must have moved by its speed in degrees and wrapped
        // at 360. For example, 350 plus a speed of 20 gives 10.
        Assert.Equal((angle + speeds[2]) % 360, planet.Find("Shield2").eulerAngles.z, 0);
    }

    [Fact]
    public void TheWormSwitchesBetweenItsAnimations()
    {
        Transform planet = StartAtLevel(1, out MainController main);
        SkeletonAnimation worm = planet.Find("Worm").GetComponent<SkeletonAnimation>();
        Assert.Equal("default", worm.Skeleton.Skin);
        Assert.Equal("pride", worm.AnimationState.Tracks[0]);

        // After 15 seconds, track 0 has moved from pride to normal.
        Player.Wait(15);

        Assert.Equal("normal", worm.AnimationState.Tracks[0]);
    }

    [Fact]
    public void TheOptimizerReducesTheStarfruitOutlineWhenTheAssetLoads()
    {
        GameTest.NewInstall();
        GameObject starfruit = Resources.Load<GameObject>("Prefabs/Planet/PlanetStarfruit");

        // Only the asset is loaded here, no scene. Its collider must already come reduced.
        Assert.True(starfruit.GetComponent<PolygonColliderOptimizer>().tolerance > 0);
        // The asset's 40 points, four on each edge of the star, come down to its 10 corners and the
        // path's last point, which the reduction always keeps.
        Assert.Equal(11, starfruit.GetComponent<PolygonCollider2D>().GetPath(0).Length);

        // A closed outline, its last point repeating the first, keeps every corner.
        var square = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1), new Vector2(0, 0) };
        // The result must equal the input point for point.
        Assert.Equal(square, ShapeOptimizationHelper.DouglasPeuckerReduction(square, 0.01));
    }
}
