/*
 * Each test picks the player's car through the saved carIndex, starts location0, then sets axes,
 * touches, wheel rpm or velocity and runs frames. Hit and Rpm hand a contact or a wheel speed to
 * Program, and HitPoints reads a car's private hitPoints by reflection. Results are checked
 * against worked numbers: torques, friction, frame counts and prize money.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A derby race on a track level, with the player in car 1 unless a test says otherwise. Car 1
// stands at (17.32, 0.5, 10) facing the arena's centre; wheel rpm times 0.15072 is km/h in gear 0.
public class RaceTests : Play
{
    private static CarControl Race(int car)
    {
        PlayerPrefs.SetInt("carIndex", car);
        Start("location0");
        return Get<CarControl>("car" + car);
    }

    private static void Hit(CarControl car, float speed, float z, float y = 0f)
    {
        Program.Hit(car.gameObject, speed, new Vector3(0f, y, z));
    }

    private static void Rpm(CarControl car, float rpm)
    {
        Program.Rpm(car.gameObject, rpm);
    }

    private static float HitPoints(string car)
    {
        return (float)Private(Get<CarControl>(car), "hitPoints");
    }

    [Fact]
    public void SavedCarIsThePlayersWithItsUpgradesAndTheCameraBehindIt()
    {
        PlayerPrefs.SetFloat("HPMax_1", 2f);
        PlayerPrefs.SetFloat("PowerMax_1", 1f);
        CarControl car = Race(1);
        Assert.True(car.human);
        Assert.False(Get<CarControl>("car2").human);
        // Car 2, with no upgrade, holds 1000 in the impact tests, so a saved HP level of 2 is
        // worth 200 more here.
        Assert.Equal(1200f, HitPoints("car1"));
        Assert.Equal(4500f, Private(car, "maxEngineTorque"));
        Assert.False(Find("car0").activeSelf || Find("car4").activeSelf);
        Assert.True(Find("car2").activeSelf);
        Assert.Equal(new Rect(999, 281, 256, 256), Get<GUITexture>("buttonUp").GetScreenRect());
        Assert.Same(car.transform, Get<followTargetCar>("camera").target);
        Assert.Same(car.transform, Get<followTargetCar>("camera2").target);
        // After 300 frames the camera has settled 4 units behind the car along the car's own
        // forward axis.
        Frames(300);
        Assert.Equal(-4f, car.transform.InverseTransformPoint(Find("camera").transform.position).z, 2);
    }

    /// <summary>
    /// Four of the six cars race: player 0 leaves out cars 1 and 2, and player 2 leaves out cars 0
    /// and 4, as player 1 does.
    /// </summary>
    [Theory]
    [InlineData(0, "car1", "car2")]
    [InlineData(2, "car0", "car4")]
    public void TwoCarsAreLeftOutByThePlayersCar(int player, string out1, string out2)
    {
        Race(player);
        Assert.Equal(player, Get<playerPlaceScript>("playerPlace").humanCar);
        Assert.False(Find(out1).activeSelf || Find(out2).activeSelf);
        Assert.Equal(4, Engine.scene.Count(o => o.activeSelf && o.GetComponent<CarControl>() != null));
    }

    [Fact]
    public void AxesDriveTheWheels()
    {
        CarControl car = Race(1);
        Input.axes["Vertical"] = 1f;
        Input.axes["Horizontal"] = -1f;
        Frames(2);
        // At rest, full throttle gives 375 on a drive wheel and full left steers -40°, with engine
        // pitch at 0.3.
        Assert.Equal(375f, car.wColDrive[0].motorTorque);
        Assert.Equal(0f, car.wColDrive[0].brakeTorque);
        Assert.Equal(-40f, car.wColSteer[0].steerAngle);
        Assert.Equal(0.3f, car.audio.pitch);
    }

    [Fact]
    public void GearsShiftUpOverMaxRpmAndDownOnlyAfterTheDelay()
    {
        CarControl car = Race(1);
        // 2000 rpm shifts up within one frame, while 500 rpm holds gear 1 for 10 frames and drops
        // to gear 0 within the next 50.
        Rpm(car, 2000f);
        Frames();
        Assert.Equal(1, car.currentGear);
        Rpm(car, 500f);
        Frames(10);
        Assert.Equal(1, car.currentGear);
        Frames(50);
        Assert.Equal(0, car.currentGear);
    }

    [Fact]
    public void TorqueFollowsTheCurveAndIsCutOverMaxRpmInTopGear()
    {
        CarControl car = Race(1);
        Input.axes["Vertical"] = 1f;
        Rpm(car, 950f);
        Frames(2);
        // At 950 rpm the curve gives 2125 and the wheel gets 1.5 times that, 3187.5. In gear 3
        // over max rpm the torque drops to 0.01.
        Assert.Equal(2125f, car.engineTorque, 1);
        Assert.Equal(3187.5f, car.wColDrive[1].motorTorque, 1);
        Assert.Equal(0.57f, car.audio.pitch, 3);
        car.currentGear = 3;
        Rpm(car, 6000f);
        Frames();
        Assert.Equal(0.01f, car.engineTorque);
    }

    [Fact]
    public void SteeringAndGripFallWithSpeed()
    {
        CarControl car = Race(1);
        Frames();
        Assert.Equal(1500f, car.wColSteer[0].sidewaysFriction.extremumValue);
        Assert.Equal(2500f, car.wColDrive[0].forwardFriction.extremumValue);
        // 398 × 0.15072 ≈ 60 km/h, where steer is 20 and grip drops from 1500 sideways and 2500
        // forward to 200 and 225. At 1000 rpm, about 151 km/h, steer is 10.
        Rpm(car, 398f);
        car.rigidbody.velocity = car.transform.rotation * new Vector3(10f, 0f, 5f);
        Frames(2);
        Assert.Equal(20f, car.steer, 1);
        Assert.Equal(200f, car.wColSteer[0].sidewaysFriction.extremumValue, 2);
        Assert.Equal(225f, car.wColDrive[0].forwardFriction.extremumValue, 2);
        Rpm(car, 1000f);
        Frames();
        Assert.Equal(10f, car.steer);
    }

    [Fact]
    public void BrakesActAgainstTheDirectionOfTravelAndTheViewTurnsInReverse()
    {
        CarControl car = Race(1);
        // Rolling forward at 100 rpm, reverse input brakes the drive wheels with 5000 and gives no
        // motor torque. At -100 rpm the same input leaves the steer wheels unbraked and turns the
        // view 180°, and forward input then brakes them with 5000.
        Rpm(car, 100f);
        Input.axes["Vertical"] = -1f;
        Frames(2);
        Assert.Equal(5000f, car.wColDrive[0].brakeTorque);
        Assert.Equal(0f, car.wColDrive[0].motorTorque);
        Rpm(car, -100f);
        Frames();
        Assert.Equal(0f, car.wColSteer[0].brakeTorque);
        Assert.Equal(180f, car.PoV.localRotation.eulerAngles.y, 2);
        Input.axes["Vertical"] = 1f;
        Frames(2);
        Assert.Equal(5000f, car.wColSteer[0].brakeTorque);
    }

    [Fact]
    public void TouchZonesSteerAccelerateAndBrakeOnAndroid()
    {
        CarControl car = Race(1);
        // On Android, touches override the Vertical axis of 1. (100, 100) steers -1 with torque 0,
        // and (400, 100) steers +1. (1100, 400) and (1100, 100) give torque +1 and -1, and the
        // next frame without a touch drops torque to 0.
        Application.platform = RuntimePlatform.Android;
        Input.axes["Vertical"] = 1f;
        Touch(100, 100);
        Assert.Equal(-1f, car.inputSteer);
        Assert.Equal(0f, car.inputTorque);
        Touch(400, 100);
        Assert.Equal(1f, car.inputSteer);
        Touch(1100, 400);
        Assert.Equal(1f, car.inputTorque);
        Assert.Equal(Color.gray, car.gabaritL.renderer.material.color);
        Touch(1100, 100);
        Assert.Equal(-1f, car.inputTorque);
        Assert.Equal(Color.white, car.gabaritR.renderer.material.color);
        Frames();
        Assert.Equal(0f, car.inputTorque);
    }

    [Fact]
    public void PickupGivesTheNitroChargeThatATouchSpends()
    {
        CarControl car = Race(1);
        // By the start frame plus 505, the first pickup has been cloned onto one of the five spawn
        // points; a bot touching it gains nothing, and only the player's car takes the charge.
        Frames(505);
        GameObject pickup = Find("CO2(Clone)");
        Assert.Contains(new[] { "spawn1", "spawn2", "spawn3", "spawn4", "spawn5" }, s => Find(s).transform.position.Equals(pickup.transform.position));
        Engine.Send(pickup, "OnTriggerEnter", Get<Collider>("car2"));
        Assert.Equal(0, CarControl.CO2);
        Engine.Send(pickup, "OnTriggerEnter", Get<Collider>("car1"));
        Assert.Equal(1, CarControl.CO2);
        Assert.Null(Find("CO2(Clone)"));
        Frames();
        Assert.Contains(GUI.drawn, d => d.style == "Text" && d.text == "1");
        Application.platform = RuntimePlatform.Android;
        // The touch at (100, 350) spends the charge. Sixty frames later the engine reads 30000 and
        // the wheel 45000, again 1.5 times, and the camera sits 5 units back. Within 345 more
        // frames the nitro has ended.
        Touch(100, 350);
        Assert.Equal(0, CarControl.CO2);
        Frames(60);
        Assert.Equal(30000f, car.engineTorque);
        Touch(1100, 400);
        Frames();
        Assert.Equal(45000f, car.wColDrive[0].motorTorque);
        Assert.True(car.prefCO2L.isPlaying && car.prefCO2R.isPlaying);
        Assert.Equal(1f, CarControl.lagCamera);
        Assert.Equal(-5f, car.transform.InverseTransformPoint(Find("camera").transform.position).z, 1);
        Frames(345);
        Assert.False(CarControl.nitro);
        Assert.False(car.prefCO2L.isPlaying);
    }

    [Fact]
    public void PickupsComeEverySixtySecondsAfterTheFirst()
    {
        // Counting the start frame, one pickup exists after 3496 frames and two after 3516, so the
        // second arrives between those.
        Race(1);
        Frames(505);
        Frames(2990);
        Assert.Single(Engine.scene, o => o.name == "CO2(Clone)");
        Frames(20);
        Assert.Equal(2, Engine.scene.Count(o => o.name == "CO2(Clone)"));
    }

    [Fact]
    public void NitroNeedsAChargeAndHoldingItDoesNotDrainMore()
    {
        CarControl car = Race(1);
        Application.platform = RuntimePlatform.Android;
        // Without a charge the nitro touch does nothing; with 2, two touches in a row spend only
        // one while nitro stays on.
        Touch(100, 350);
        Assert.False(CarControl.nitro);
        CarControl.CO2 = 2;
        Touch(100, 350);
        Touch(100, 350);
        Assert.Equal(1, CarControl.CO2);
        Assert.True(CarControl.nitro);
    }

    [Fact]
    public void ImpactsCostHitPointsUntilTheCarDies()
    {
        CarControl player = Race(1);
        CarControl bot = Get<CarControl>("car2");
        Frames(300);
        // At speed 5, a contact at z -1 costs car 2 30 of its 1000 and throws sparks. z -80 brings
        // smoke, and z -100 kills the car, which lights its fire, cuts its torque and brakes every
        // wheel with 5000.
        Hit(bot, 5f, -1f);
        Assert.Equal(970f, HitPoints("car2"), 2);
        Assert.NotNull(Find("sparks(Clone)"));
        Hit(player, 5f, -3f);
        Assert.Equal(10f, Get<GUITexture>("healthBarColor").pixelInset.width);
        Hit(bot, 5f, -80f);
        Frames();
        Assert.True(bot.smoke.activeSelf);
        Assert.Contains(GUI.drawn, d => d.style == "fon" && Mathf.Abs(d.rect.width - 7.5f) < 0.01f);
        Hit(bot, 5f, -100f);
        Frames(2);
        Assert.False(bot.isAlife);
        Assert.True(bot.fire.activeSelf);
        Assert.Equal(0f, bot.inputTorque);
        Assert.All(bot.wColAll, wheel => Assert.Equal(5000f, wheel.brakeTorque));
    }

    [Fact]
    public void SlowImpactsAndContactsBelowTheFloorCostNothing()
    {
        Race(1);
        CarControl bot = Get<CarControl>("car2");
        // A contact at speed 2, or one at y -0.5, costs nothing and makes no sparks.
        Hit(bot, 2f, -10f);
        Hit(bot, 5f, -10f, -0.5f);
        Assert.Equal(1000f, HitPoints("car2"), 2);
        Assert.Null(Find("sparks(Clone)"));
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Race(1);
        Key(KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new Rect(0, 0, 1280, 720), Get<GUITexture>("pausedMenu").GetScreenRect());
        Key(KeyCode.Escape);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Get<GUITexture>("pausedMenu").pixelInset.width);
    }

    /// <summary>
    /// After the pause touch at (1200, 650), (590, 100) resumes the race, (1200, 500) leaves for
    /// the shop and (790, 100) restarts through loading. An interstitial ad is shown only when the
    /// race is left.
    /// </summary>
    [Theory]
    [InlineData(590, 100, "location0")]
    [InlineData(1200, 500, "shop")]
    [InlineData(790, 100, "loading")]
    public void PauseButtonMenuResumesExitsOrRestarts(float x, float y, string level)
    {
        Race(1);
        Application.platform = RuntimePlatform.Android;
        Touch(1200, 650);
        Assert.Equal(0f, Time.timeScale);
        Touch(x, y);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(level, Engine.level);
        Assert.Equal(level != "location0", Engine.events.Contains("ad: interstitial shown"));
    }

    [Fact]
    public void BotsDriveAtTheirTargetAndReverseWhenStuck()
    {
        Race(1);
        CarControl bot = Get<CarControl>("car3");
        Frames();
        // The expected steer is the x share of the vector to the waypoint, taken at the bot's own
        // height in its frame. After 150 frames the bot reverses with torque -1 and a steer of -1,
        // 0 or 1, and 151 frames later it drives forward again.
        Vector3 target = bot.target[(int)Private(bot, "currentWaypoint")].transform.position;
        Vector3 aim = bot.transform.InverseTransformPoint(target.x, bot.transform.position.y, target.z);
        Assert.Equal(aim.x / aim.magnitude, bot.inputSteer, 3);
        Assert.Equal(1f, bot.inputTorque);
        Frames(150);
        Assert.True(bot.isRear);
        Assert.Equal(-1f, bot.inputTorque);
        Assert.Contains(bot.inputSteer, new[] { -1f, 0f, 1f });
        Frames(151);
        Assert.False(bot.isRear);
    }

    [Fact]
    public void WaypointBotsFollowTheirTargetsInOrderAndCountLaps()
    {
        Race(1);
        CarControl bot = Get<CarControl>("car3");
        // With fixed targets, reaching spawn1 moves the bot to waypoint 1, and reaching spawn2,
        // the last, wraps it to 0 and counts a lap.
        bot.randomTargets = false;
        bot.target = new[] { Find("spawn1"), Find("spawn2") };
        typeof(CarControl).GetField("currentWaypoint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(bot, 0);
        bot.transform.position = Find("spawn1").transform.position;
        Frames();
        Assert.Equal(1, Private(bot, "currentWaypoint"));
        bot.transform.position = Find("spawn2").transform.position;
        Frames();
        Assert.Equal(0, Private(bot, "currentWaypoint"));
        Assert.Equal(1, CarControl.lap);
    }

    [Fact]
    public void AllBotsDeadWinsOnceAndATouchGoesToShop()
    {
        Race(1);
        // With player car 1, the bots are cars 2, 3 and 5. One hit at z -100 counts a bot dead, so
        // the second hit on car2 lands on a dead car, and the win is still paid once: 800.
        foreach (string bot in new[] { "car2", "car2", "car3", "car5" }) Hit(Get<CarControl>(bot), 5f, -100f);
        Frames(3);
        Assert.Equal(1, Get<playerPlaceScript>("playerPlace").place);
        Assert.True(Find("playerWin").activeSelf);
        Assert.Equal(800, PlayerPrefs.GetInt("playerMoney"));
        Touch(10, 10);
        Assert.Contains("ad: interstitial shown", Engine.events);
        Assert.Equal("shop", Engine.level);
    }

    /// <summary>
    /// The player dies after 0, 1 or 2 bots have died, placing 4th, 3rd or 2nd and earning 0, 200
    /// or 400, that is, 200 for each place above fourth.
    /// </summary>
    [Theory]
    [InlineData(0, "playerLoose", 0)]
    [InlineData(1, "thirdPlace", 200)]
    [InlineData(2, "secondPlace", 400)]
    public void PlayerDyingIsPaidByPlace(int botsDead, string result, int money)
    {
        Race(1);
        foreach (string bot in new[] { "car2", "car3" }.Take(botsDead)) Hit(Get<CarControl>(bot), 5f, -100f);
        Frames();
        Hit(Get<CarControl>("car1"), 5f, -100f);
        Frames(3);
        Assert.Equal(4 - botsDead, Get<playerPlaceScript>("playerPlace").place);
        Assert.True(Find(result).activeSelf);
        Assert.Equal(money, PlayerPrefs.GetInt("playerMoney"));
    }

    [Fact]
    public void CCyclesCamerasAndMTogglesTheMap()
    {
        Race(1);
        Camera first = Get<Camera>("camera"), second = Get<Camera>("camera2"), map = Get<Camera>("mapCamera");
        Assert.Equal(new Rect(280, 10, 700, 700), map.pixelRect);
        Key(KeyCode.C);
        Assert.True(!first.enabled && second.enabled);
        Key(KeyCode.C);
        Assert.True(first.enabled && !second.enabled);
        Key(KeyCode.M);
        Assert.True(map.enabled);
        Assert.Equal(0f, Time.timeScale);
        Key(KeyCode.M);
        Assert.False(map.enabled);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CrashTriggerPlaysAClipAndTheSkidmarkGoes()
    {
        Race(1);
        // Sixty entries from car2 each play a crash clip at car 1's start point, (17.32, 0.5, 10),
        // and all three clips must show up among them. The skidmark is still there after 40 frames
        // and gone 20 frames later.
        for (int i = 0; i < 60; i++) Engine.Send(Find("car1.crash"), "OnTriggerEnter", Get<Collider>("car2"));
        Assert.Matches(@"^clip crash[123] played at \(17.32, 0.5, 10\)$", Engine.events.Last());
        Assert.Equal(3, Engine.events.Where(e => e.StartsWith("clip")).Distinct().Count());
        Frames(40);
        Assert.NotNull(Find("skidmark"));
        Frames(20);
        Assert.Null(Find("skidmark"));
    }

    [Fact]
    public void TrailerSupportLowersUnhitchedAndRisesHitchedWhereTheAxisBrakes()
    {
        Race(1);
        TrailerControl trailer = Get<TrailerControl>("trailer");
        Assert.Equal(10000f, trailer.rigidbody.mass);
        // Unhitched, the support falls to -0.11 over the start frame and 10 more, then stops at
        // -0.5. Once the head triggers the hitch, it climbs 0.01 a frame, reaching -0.4 after 10
        // frames, and stops near 0.
        Frames(10);
        Assert.Equal(-0.11f, trailer.support.transform.localPosition.y, 3);
        Frames(60);
        Assert.InRange(trailer.support.transform.localPosition.y, -0.511f, -0.499f);
        Engine.Send(trailer.gameObject, "OnTriggerEnter", Get<Collider>("head"));
        Frames(10);
        Assert.InRange(trailer.support.transform.localPosition.y, -0.411f, -0.399f);
        Program.Rpm(trailer.gameObject, 100f);
        Input.axes["Vertical"] = -1f;
        Frames();
        Assert.Equal(5000f, trailer.wColAll[1].brakeTorque);
        Input.axes["Vertical"] = 1f;
        Frames();
        Assert.Equal(50f, trailer.wColAll[1].brakeTorque);
        Frames(50);
        Assert.InRange(trailer.support.transform.localPosition.y, -0.001f, 0.011f);
    }

    [Fact]
    public void TrailerGripFollowsItsSpeed()
    {
        Race(1);
        TrailerControl trailer = Get<TrailerControl>("trailer");
        // At 10 rpm, 10 × 0.15072 = 1.5072 km/h, and side grip is 2500 divided by that. At 200 rpm
        // with 10 sideways velocity it reads 200.
        Program.Rpm(trailer.gameObject, 10f);
        Frames();
        Assert.Equal(2500f / 1.5072f, trailer.wColAll[0].sidewaysFriction.extremumValue, 1);
        trailer.rigidbody.velocity = new Vector3(10f, 0f, 0f);
        Program.Rpm(trailer.gameObject, 200f);
        Frames();
        Assert.Equal(200f, trailer.wColAll[0].sidewaysFriction.extremumValue, 2);
    }
}
