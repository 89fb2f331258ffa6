/*
 * Plays the Game scene through Program.Command, the same path a line of input takes, and checks
 * objects, saved settings and printed output after each step. Every command ends with one host
 * frame, and "wait n" runs round(n / 0.02) frames in all, so wait 1 advances game time by 1 s.
 * Load, Find, Shown, Times and Printed come from SceneTest.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
    [Fact]
    public void RobotEntersTheSavedVehicleThenTurnsBackFallsAndLands()
    {
        // Vehicle index 2 makes VehicleModel2 the only model shown once the robot boards.
        Load("Game", ("SelectedVehicle", 2));
        PlayerControlsByPrivelix controls = Find<PlayerControlsByPrivelix>("PlayerControls");
        GameObject robot = controls.RobotPlayer, vehicle = controls.FlyingCarPlayer;
        Program.Command("RobotAnimation");
        Assert.Contains("Robot animator: car = True", Printed);
        Program.Command("CarAnimation");
        Program.Command("wait 1");
        // The robot's asserted rotation, y = w = 0.7071 (sin and cos of 45°), is Euler(0, 90, 0).
        // This vehicle rotation has y = w ≈ 0.683, so only its yaw carries over.
        vehicle.transform.rotation = Quaternion.Euler(30, 90, 0);
        Assert.False(robot.activeSelf);
        Assert.Equal(new[] { false, false, true, false, false }, controls.flyingCarModel.Select(m => m.activeSelf));
        Assert.Equal(new Vector3(0, 1, 0), vehicle.transform.position);
        Assert.Same(vehicle, controls.CurrentPlayer);
        // "player" is saved as 1 in the vehicle and 0 once back in the robot.
        Assert.Equal(1, PlayerPrefs.GetInt("player"));
        Program.Command("BackTOrobot");
        Assert.False(vehicle.activeSelf);
        Assert.True(Shown("JetRotateAnim2"));
        Assert.Equal(vehicle.transform.position, controls.jetRotateAnims[2].transform.position);
        Program.Command("RobotAnims");
        Assert.True(Shown("RobotAnim2"));
        Program.Command("PlayerRobotMethod");
        Assert.True(robot.activeSelf && robot.transform.GetChild(2).gameObject.activeSelf && robot.GetComponent<CapsuleCollider>().enabled);
        Assert.False(Shown("FlyingCarControls"));
        // The robot is placed 6 up. Under the motor stub's 9.81 m/s² it lands after about 1.1 s,
        // inside the 2 s waited next.
        Assert.Equal(6f, robot.transform.position.y, 1);
        Assert.Equal(0.7071f, robot.transform.rotation.y, 3);
        Assert.Equal(0.7071f, robot.transform.rotation.w, 3);
        Assert.Equal(0, PlayerPrefs.GetInt("player"));
        Program.Command("wait 2");
        Assert.Equal(0f, robot.transform.position.y);
        Assert.Equal(2, Times("update"));
    }

    [Fact]
    public void VehicleOutsideTheFiveIsNotEntered()
    {
        // 7 lies outside the five models' indexes 0 to 4.
        Load("Game", ("SelectedVehicle", 7));
        Program.Command("RobotAnimation");
        Program.Command("CarAnimation");
        Assert.False(Shown("Robot") || Shown("FlyingVehicle"));
    }

    [Fact]
    public void DamageFillsTheBarLightsTheFireAndDeathEndsTheRun()
    {
        Load("Game");
        Image bar = Find<Image>("HealthBar");
        // From 100 health, 30 damage leaves 70 and a bar at 0.7. The next 55 leave 15 and light
        // the fire, and the last 15 reach 0 and kill.
        Program.Command("ApplyDamagePlayer 30");
        Assert.Equal(0.7f, bar.fillAmount, 3);
        Program.Command("ApplyDamagePlayer 55");
        Assert.True(Shown("OnFire"));
        Program.Command("ApplyDamagePlayer 15");
        Assert.Equal(2, Times("ground enemies"));
        Assert.True(UnityEngine.Object.FindObjectOfType<FlyingCarEnemies>().playerDead);
        Assert.False(Shown("Robot") || Shown("PlayerControls"));
        Assert.True(Shown("DeadPlayer(Clone)"));
        // The panel is still hidden 1 s after the fatal hit and shown 3 s after, matching the 2 s
        // delay in GamePlayController.WaitForGameOver.
        Program.Command("wait 1");
        Assert.False(Shown("GameOverPanel"));
        Program.Command("wait 2");
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void DeathWithNoFlyingEnemyStillEndsTheRun()
    {
        Load("Game");
        // With FlyingEnemy inactive, FindObjectOfType<FlyingCarEnemies> gives null, since finds
        // skip inactive objects.
        GameObject.Find("FlyingEnemy").SetActive(false);
        Program.Command("ApplyDamagePlayer 100");
        Assert.True(Shown("DeadPlayer(Clone)"));
    }

    [Fact]
    public void DamageInTheVehicleGoesToTheSharedHealth()
    {
        Load("Game");
        Program.Command("CarAnimation");
        Program.Command("ApplyDamagePlayer 30");
        Assert.Equal(70f, Find<PlayerHealth>("FlyingVehicle").HP);
        Assert.Equal(70f, Find<PlayerHealthManager>("PlayerHealthManager").Health);
    }

    [Fact]
    public void HealthBelowZeroIgnoresDamage()
    {
        Load("Game");
        Find<PlayerHealthManager>("PlayerHealthManager").Health = -1;
        Program.Command("ApplyDamagePlayer 30");
        Assert.Equal(1f, Find<Image>("HealthBar").fillAmount);
        Assert.True(Shown("Robot"));
    }

    [Fact]
    public void ShotDownInFlightStopsTheControlsAndEndsTheGame()
    {
        Load("Game");
        PlayerControlsByPrivelix controls = Find<PlayerControlsByPrivelix>("PlayerControls");
        Program.Command("CarAnimation");
        // The word GroundEnemy1 becomes the killer argument through GameObject.Find, as Program
        // resolves GameObject parameters; "game over" is what the GameManager stub prints.
        Program.Command("OnDead GroundEnemy1");
        Assert.False(controls.fCar || controls.robot);
        Assert.Contains("game over", Printed);
    }

    [Fact]
    public void TransformObjectSoundsWhenShownAndHidesAtItsEnd()
    {
        Load("Game");
        Program.Command("RobotAnims");
        Assert.Equal(2, Times("sound: transform"));
        Program.Command("RobotToBike");
        Assert.False(Shown("RobotAnim0"));
    }
}
