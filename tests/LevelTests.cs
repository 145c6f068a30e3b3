/*
 * Runs the first level through the console commands of the shared test base and checks its rules
 * by reading component fields, printed markers and text. Most tests call Level to load Level1,
 * place the car with "move Car x y z" plus an optional yaw, and let scene time pass with "wait".
 * Park holds the car on the stop marks at x 3 for 4.5 seconds by default, which is long enough to
 * finish a pickup or drop-off, so chains of Park calls play a whole route. Several tests also
 * write fields directly to set up a case instead of driving it.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	WheelCollider Wheel(string name) { return Part<WheelCollider>(name); }
	/// <summary>
	/// A path counts as shown only when its local x scale is exactly 1, so any other scale means
	/// hidden, whatever the active flag says.
	/// </summary>
	bool Shown(string path) { return At(path).localScale.x == 1; }

	[Fact]
	public void Gas_brake_and_steering_drive_the_wheels_lights_and_engine_sound()
	{
		Level();
		// The volume is set to 0.5 so the change can be measured: after 0.1 s of gas it reads
		// 0.55, and after 0.1 s off gas it reads 0.51, a rise of 0.05 and then a fall of 0.04.
		Assert.Contains("[sound] EngineSound", Run("press Gas", "set EngineSound AudioSource.volume 0.5", "wait 0.1"));
		// Only the front pair is driven, at 50 each, and while gas is held the rear wheels get
		// neither torque nor brake.
		Assert.Equal(new[] { 50f, 50f, 0f, 0f }, new[] { "WheelFL", "WheelFR", "WheelBL", "WheelBR" }.Select(w => Wheel(w).motorTorque));
		Assert.Equal(0f, Wheel("WheelBR").brakeTorque);
		Assert.Equal(0.55f, Part<AudioSource>("EngineSound").volume, 3);
		// Full right steering turns the front right wheel 30 degrees and lights only the right
		// indicator.
		Run("axis Horizontal 1", "wait 0.02");
		Assert.Equal(30f, Wheel("WheelFR").steerAngle);
		Assert.True(Part<Renderer>("RightLight").enabled);
		Assert.False(Part<Renderer>("LeftLight").enabled);
		Run("axis Horizontal 0", "release Gas", "wait 0.1");
		// With gas released the wheels hold a light brake of 10, and pressing Brake raises it to
		// 100 and lights both lamps.
		Assert.Equal(10f, Wheel("WheelBL").brakeTorque);
		Assert.Equal(0.51f, Part<AudioSource>("EngineSound").volume, 3);
		Run("press Brake", "wait 0.02");
		Assert.Equal(100f, Wheel("WheelFL").brakeTorque);
		Assert.True(Part<Renderer>("LeftLight").enabled && Part<Renderer>("RightLight").enabled);
		// Direction flips the gear, so the same gas gives -50 torque, and the left lamp goes off
		// again once braking stops.
		Run("release Brake", "click Direction", "press Gas", "wait 0.02");
		Assert.Equal(-50f, Wheel("WheelFL").motorTorque);
		Assert.False(Part<Renderer>("LeftLight").enabled);
	}

	[Fact]
	public void The_steering_wheel_turns_with_a_touch_up_to_a_full_turn_and_springs_back()
	{
		Level();
		// Clearing the PC flag makes the steering wheel read touches instead of the axis.
		GameData.isPC = false;
		// Each round drags one finger 138 pixels down across the wheel and lifts it, and three
		// rounds would pass a full turn, so the angle stops at 359, just short of 360.
		for (int i = 0; i < 3; i++)
			Run("touch 0 began 162 81", "wait 0.02", "touch 0 moved 162 219", "wait 0.02", "touch 0 ended 162 219", "wait 0.02");
		Assert.Equal(359f, Part<PanCtrl>("SteeringWheel").angle, 1);
		// At that near full turn the front wheels sit at -30.
		Assert.Equal(-30f, Wheel("WheelFL").steerAngle, 1);
		// One second without a touch springs the wheel back 50 degrees, from 359 to 309.
		Run("wait 1");
		Assert.Equal(309f, Part<PanCtrl>("SteeringWheel").angle, 1);
		// A finger that starts away from the wheel does not grab it, so the wheel keeps springing
		// back: 0.04 s at 50 degrees per second takes 309 to 307.
		Run("touch 1 began 400 400", "wait 0.02", "touch 1 moved 400 300", "wait 0.02");
		Assert.Equal(307f, Part<PanCtrl>("SteeringWheel").angle, 1);
		// A canceled touch ends the drag as a lift does, so the wheel is free to spring back
		// afterwards.
		Run("touch 2 began 162 81", "wait 0.02", "touch 2 moved 162 219", "wait 0.02", "touch 2 canceled 162 219", "wait 1");
		Assert.Equal(310f, Part<PanCtrl>("SteeringWheel").angle, 1);
	}

	[Fact]
	public void The_view_toggle_swaps_the_following_god_camera_and_the_drivers_camera()
	{
		Level();
		// The toggle deactivates the god camera's whole object but only switches the driver camera
		// component on and off.
		Run("click View", "wait 0.02");
		Assert.False(At("GodCamera").gameObject.activeSelf);
		Assert.True(Part<Camera>("DriverCamera").enabled);
		Run("click View", "move Car 0 0 50", "wait 1");
		Assert.True(At("GodCamera").gameObject.activeSelf);
		Assert.False(Part<Camera>("DriverCamera").enabled);
		// After a second of following the car to z 50, the god camera trails it by 12 to 12.5
		// units.
		Assert.InRange(At("GodCamera").position.z, 37.5f, 38);
	}

	[Fact]
	public void Pause_freezes_the_game_until_continue_and_its_menu_retries_chooses_or_goes_back()
	{
		Level();
		Run("click Pause", "wait 0.1");
		// Pausing sets the stop flag, shows the stop menu and makes the car body kinematic.
		Assert.True(GameData.isStop && Shown("StopMenu") && Part<Rigidbody>("Car").isKinematic);
		float used = Part<StopStage>("Pickup1").usedTime;
		Vector3 walker = At("Pedestrian").position;
		// A second of paused time must leave both the stop timer and the pedestrian's position
		// untouched.
		Run("wait 1");
		Assert.Equal(used, Part<StopStage>("Pickup1").usedTime);
		Assert.Equal(walker, At("Pedestrian").position);
		Run("click StopMenu/Continue", "wait 0.4");
		Assert.False(GameData.isStop || Shown("StopMenu") || Part<Rigidbody>("Car").isKinematic);
		Assert.Contains("[scene] Level1", Run("click Pause", "wait 0.1", "click StopMenu/Retry", "wait 0.02"));
		Assert.False(GameData.isStop);
		// The leading wait lets the reloaded level start before Pause is clicked again.
		Assert.Contains("[scene] ChooseLevel", Run("wait 0.02", "click Pause", "wait 0.1", "click StopMenu/Choose", "wait 0.02"));
		// Choose left the level, so it is loaded afresh to test Back.
		Level();
		Assert.Contains("[scene] StartSurface", Run("click Pause", "wait 0.1", "click StopMenu/Back", "wait 0.02"));
	}

	[Fact]
	public void Stops_lie_along_the_path_and_a_car_held_on_the_marks_takes_the_passenger_on()
	{
		Level();
		var pickup = Part<StopStage>("Pickup1");
		Assert.Equal(15, pickup.timeLimit);
		Assert.Equal(0, pickup.totalFare);
		// Pickups carry no fare, and the dashboard's total is the sum of the two drop-off fares,
		// the first being about 110.
		Assert.InRange(Part<StopStage>("Dropoff1").totalFare, 109, 110);
		Assert.Equal(Part<StopStage>("Dropoff1").totalFare + Part<StopStage>("Dropoff2").totalFare, Part<PathSimulatorControl>("Dashboard").totalOwn);
		Assert.True(pickup.isTarget);
		Assert.False(At("Dropoff1").gameObject.activeSelf);
		// After only 0.9 s on the marks, the tip frame and lamp have started but the gas pedal is
		// still shown.
		Park(60, 0.9f);
		Assert.True(Shown("TipFrame") && Part<RaceLamp>("GetOnLamp").inRuning);
		Assert.True(At("Gas").gameObject.activeSelf);
		// At 1.1 s the car has been held past a second, so the gas pedal hides and the passenger
		// leaves the standing state.
		Run("wait 0.2");
		Assert.False(At("Gas").gameObject.activeSelf);
		Assert.False(pickup.passager.inStandState);
		// With a larger frame step of 0.04 s, boarding must still finish within the next 2.6 s,
		// with the door sound, the passenger hidden and Dropoff1 made the next target.
		Time.deltaTime = 0.04f;
		Assert.Contains("[sound] DoorSound", Run("wait 2.6"));
		Assert.False(pickup.passager.gameObject.activeSelf);
		Assert.True(Part<StopStage>("Dropoff1").isTarget);
		Assert.True(At("Gas").gameObject.activeSelf);
	}

	[Fact]
	public void A_car_not_lined_up_or_not_held_a_second_takes_no_one_on()
	{
		Level();
		// Turned 90 degrees, the car sits on the marks without being lined up, so 1.5 s there
		// takes no one on.
		Run("move Car 3 0 60 90", "wait 1.5");
		Assert.False(Part<StopStage>("Pickup1").winOver);
		// The car is lined up, but each stay lasts only 0.6 s and is broken by a move to z 50, so
		// the hold time must restart whenever the car leaves the marks.
		Run("move Car 3 0 50 90", "wait 0.1", "move Car 3 0 60 0", "wait 0.6", "move Car 3 0 50", "wait 0.1", "move Car 3 0 60", "wait 0.6");
		Assert.False(Part<StopStage>("Pickup1").winOver);
	}

	[Fact]
	public void The_dashboard_counts_the_leg_and_an_on_time_drop_off_banks_the_full_fare()
	{
		Level();
		// Parking at z 60 finishes the pickup, so the Dropoff1 leg is now running.
		Park(60);
		var stop = Part<StopStage>("Dropoff1");
		Run("wait 3");
		// 27 is the Dropoff1 time limit, and the text shows the whole seconds used over it.
		Assert.Equal((int)stop.usedTime + "/27", Get("Time tk2dTextMesh.text"));
		// The fare shown grows with time used: for a fare of 110 and 13.5 s used, the product
		// divided by 27 and truncated reads 55.
		Assert.Equal(((int)(stop.totalFare * stop.usedTime / 27)).ToString(), Get("Fare tk2dTextMesh.text"));
		var passenger = Part<StopStage>("Pickup1").passager;
		// Parking at z 170 delivers on time, with the coin sound and the full fare banked.
		Assert.Contains("[sound] CoinSound", Park(170));
		Assert.Equal(stop.totalFare, Part<PathSimulatorControl>("Dashboard").hasOwnMoney);
		Assert.False(Part<Car>("Car").BeenLate());
		Assert.True(passenger.gameObject.activeSelf);
		// The passenger reappears beside the road at x 8.
		Assert.Equal(8f, passenger.transform.position.x, 3);
	}

	[Theory]
	[InlineData(20f, 1f)]      // within the limit (27 s): the full fare
	[InlineData(40f, 0.518f)]  // late: 2 - 40/27 of it
	[InlineData(60f, 0f)]      // past twice the limit: nothing
	public void A_late_drop_off_banks_a_fare_falling_to_nothing_at_twice_the_limit(float used, float share)
	{
		Level();
		Park(60);
		var stop = Part<StopStage>("Dropoff1");
		// 0.9 s on the marks starts the drop-off without finishing it, so usedTime can be
		// overwritten before the fare is banked.
		Park(170, 0.9f);
		stop.usedTime = used;
		Run("wait 2.5");
		// The share is 2 − used/27, so 40 s gives 2 − 1.481 = 0.518, and past 54 s it is 0; the
		// range allows 2 below and 0.5 above for truncation.
		Assert.InRange(Part<PathSimulatorControl>("Dashboard").hasOwnMoney, stop.totalFare * share - 2, stop.totalFare * share + 0.5f);
		// Late means over 27 s, and any share under 1 also turns the time text red.
		Assert.Equal(used > 27, Part<Car>("Car").BeenLate());
		Assert.Equal(share < 1 ? "RGBA(1.000, 0.000, 0.000, 1.000)" : "RGBA(1.000, 1.000, 1.000, 1.000)", Get("Time tk2dTextMesh.color"));
	}

	[Fact]
	public void The_last_drop_off_wins_shows_and_saves_the_grade_and_opens_the_next_level()
	{
		Level();
		// The four Park calls run both pickups and both drop-offs in order, all on time.
		foreach (var z in new[] { 60, 170, 270, 360 }) Park(z);
		Assert.True(GameData.isWin);
		Assert.True(At("Grade3").gameObject.activeSelf);
		// The grade is saved under the level's name.
		Assert.Equal(3, PlayerPrefs.GetInt("Level1", -1));
		// Next waits 4.5 s before Level2 appears.
		Assert.Contains("[scene] Level2", Run("click WinMenu/Next", "wait 4.5"));
	}

	[Theory]
	[InlineData(91, false, 3)]
	[InlineData(91, true, 2)]
	[InlineData(90, false, 2)]
	[InlineData(80, false, 1)]
	[InlineData(60, false, 0)]
	public void The_grade_goes_by_the_share_of_money_earned_and_lateness(int money, bool late, int grade)
	{
		Level();
		var dash = Part<PathSimulatorControl>("Dashboard");
		// With a total of 100 the money reads as a percentage: 91 gives 3, 90 gives 2, 80 gives 1
		// and 60 gives 0, and being late takes 91 down to 2.
		dash.totalOwn = 100;
		dash.hasOwnMoney = money;
		Run("set Car Car.isLate " + late);
		Assert.Equal(grade, dash.GetLevelGrade());
	}

	[Fact]
	public void The_win_menu_keeps_the_best_grade_and_retries_chooses_or_goes_back()
	{
		PlayerPrefs.SetInt("Level1", 2);
		Level();
		Part<PathSimulatorControl>("Dashboard").totalOwn = 100;
		// Opening the win menu directly, with nothing earned, shows grade 0 while the saved 2
		// stays.
		Commands.Find("WinMenu").SetActive(true);
		Run("wait 0.02");
		Assert.True(At("Grade0").gameObject.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Level1", -1));
		// Debug builds save under a separate key, so 70 of 100 stores 1 as DebugLevel1 and leaves
		// Level1 alone.
		GameData.isDebugVersion = true;
		Assert.Contains("[scene] Level1", Run("click WinMenu/Retry", "wait 0.04"));
		// Retry reloaded the level, so the totals are set again before the menu is reopened.
		Part<PathSimulatorControl>("Dashboard").totalOwn = 100;
		Part<PathSimulatorControl>("Dashboard").hasOwnMoney = 70;
		Commands.Find("WinMenu").SetActive(true);
		Run("wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("DebugLevel1", -1));
		Assert.Contains("[scene] ChooseLevel", Run("click WinMenu/Choose", "wait 0.02"));
		Level();
		Commands.Find("WinMenu").SetActive(true);
		Assert.Contains("[scene] StartSurface", Run("wait 0.02", "click WinMenu/Back", "wait 0.02"));
	}

	[Fact]
	public void Hitting_a_dog_ends_the_game_with_its_message_sound_vibration_menu_and_house_ad()
	{
		Level();
		string printed = Run("move Car -6 0 110", "wait 0.6");
		// The dog sound comes right before the vibration, and carriage returns are dropped because
		// lines end with the platform's newline.
		Assert.Contains("[sound] Dog\n[vibrate]", printed.Replace("\r", ""));
		Assert.Contains("[sound] GameOverSound", printed);
		Assert.Equal("You hit a dog!", Get("GameOverTip tk2dTextMesh.text"));
		Assert.True(GameData.isStop && Shown("GameOverMenu"));
		Assert.True(At("housead").gameObject.activeSelf);
		Assert.Contains("[scene] Level1", Run("click GameOverMenu/Retry", "wait 4.5"));
	}

	[Theory]
	[InlineData("Pedestrian", "You hit a pedestrian!", "Back", "StartSurface")]
	[InlineData("passenger", "You hit a pedestrian!", "Choose", "ChooseLevel")]
	[InlineData("Building", "You crashed the car!", "Choose", "ChooseLevel")]
	public void Each_thing_hit_gives_its_message_and_the_menu_leaves(string thing, string message, string button, string scene)
	{
		Level();
		// The passenger's spot is read from the pickup rather than by path, then formatted with
		// the invariant culture so the command always gets a dot as the decimal point.
		var where = thing == "passenger" ? Part<StopStage>("Pickup1").passager.transform.position : At(thing).position;
		Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "move Car {0} 0 {1}", where.x, where.z), "wait 0.3");
		Assert.True(GameData.isGameOver);
		Assert.Equal(message, Get("GameOverTip tk2dTextMesh.text"));
		Assert.Contains("[scene] " + scene, Run("click GameOverMenu/" + button, "wait 0.02"));
	}

	[Fact]
	public void Lights_cycle_a_red_light_run_ends_the_game_and_traffic_waits_it_out()
	{
		Level();
		Assert.True(Part<Light>("GreenLight").enabled);
		// The light is green until past 4 s, yellow until past 6 s, and red after that.
		Run("wait 4.1");
		Assert.True(Part<Light>("YellowLight").enabled && !Part<Light>("GreenLight").enabled);
		Run("wait 2");
		Assert.True(Part<Light>("RedLight").enabled && !Part<Light>("YellowLight").enabled);
		Run("wait 1.6");
		// The obstacle car stopped at red must wait 5 to 7 s: 5 s later it has not moved, and 3 s
		// after that it has moved more than 2 units.
		float z = At("ObstacleCar").position.z;
		Assert.InRange(Part<ObstacleCarControl>("ObstacleCar").waitForRedLightTime, 5, 7);
		Run("wait 5");
		Assert.Equal(z, At("ObstacleCar").position.z);
		Run("wait 3");
		Assert.True(At("ObstacleCar").position.z > z + 2);
		// By then red is on again, and the car placed on the stop line at z 216 ends the game.
		Run("wait 6", "move Car 0 0 216", "wait 0.04");
		Assert.Equal("You ran a red light!", Get("GameOverTip tk2dTextMesh.text"));
	}

	[Theory]
	[InlineData(true, 6.5f)]  // on red, coming from the junction
	[InlineData(false, 1f)]   // on green
	public void Crossing_the_stop_line_from_the_junction_or_on_green_goes_on(bool fromJunction, float seconds)
	{
		Level();
		Run("wait " + seconds);
		// Placed at z 224 first, the car reaches the line from the junction side, which is allowed
		// even on red at 6.5 s.
		if (fromJunction) Run("move Car 0 0 224", "wait 0.04");
		Run("move Car 0 0 216", "wait 0.04");
		Assert.False(GameData.isGameOver);
	}

	[Fact]
	public void Pedestrians_walk_or_stand_by_chance_and_stop_while_a_body_is_near()
	{
		Level();
		var walker = Part<StrangerControl>("Pedestrian");
		var seen = new bool[2];
		// Zeroing the state time forces a new random state each frame, where states under 13 walk,
		// so 20 draws should show both walking and standing.
		for (int i = 0; i < 20; i++)
		{
			walker.stateLeftTime = 0;
			Run("wait 0.02");
			Assert.Equal(walker.currentState < 13, walker.inWalking);
			seen[walker.inWalking ? 1 : 0] = true;
		}
		Assert.True(seen[0] && seen[1]);
		// A long state keeps the walker from changing on its own while the car tests it.
		walker.stateLeftTime = 100;
		walker.SetWalkState();
		var p = At("Pedestrian").position;
		// 2.2 units to the side is near enough to stop the walker but not near enough to hit it.
		Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "move Car {0} 0 {1}", p.x + 2.2f, p.z), "wait 0.1");
		p = At("Pedestrian").position;
		Run("wait 1");
		Assert.False(walker.inWalking || GameData.isGameOver);
		Assert.Equal(p, At("Pedestrian").position);
		Run("move Car 0 0 0", "wait 0.1");
		Assert.True(walker.inWalking);
		Assert.NotEqual(p, At("Pedestrian").position);
		float start = walker.passedTime;
		Run("wait 1");
		// passedTime is expected to grow by 0.2 over these two seconds, the second of which runs
		// at a 0.04 s frame step.
		Time.deltaTime = 0.04f;
		Run("wait 1");
		Assert.Equal(0.2f, walker.passedTime - start, 3);
	}

	[Fact]
	public void A_hint_shows_once_within_40_units_and_hides_when_its_time_runs_out()
	{
		Level();
		// At z 75 the car is within 40 units of the dog, so the dog hint and its frame show.
		Run("move Car 0 0 75", "wait 0.1");
		Assert.True(Shown("DogTip") && Shown("TipFrame"));
		Run("wait 3");
		Assert.False(Shown("DogTip"));
		// Leaving and coming back does not show the same hint a second time.
		Run("move Car 0 0 0", "wait 0.1", "move Car 0 0 75", "wait 0.1");
		Assert.False(Shown("DogTip"));
		Run("move Car 6 0 180", "wait 0.1");
		Assert.True(Shown("TrafficLightsTip"));
	}

	[Fact]
	public void The_tip_timer_stops_while_paused_and_the_frame_stays_while_a_lamp_runs()
	{
		Level();
		// The hint stays through 4 s of pause, so its timer does not run while paused.
		Run("move Car 0 0 75", "wait 0.1", "click Pause", "wait 4");
		Assert.True(Shown("DogTip"));
		Run("click StopMenu/Continue", "wait 3.5");
		Assert.False(Shown("DogTip"));
		// The hint is gone, but the frame stays while GetOnLamp1 is shown, and both clear 3 s
		// later.
		Assert.True(Shown("TipFrame") && Shown("GetOnLamp1"));
		Run("wait 3");
		Assert.False(Shown("TipFrame") || Shown("GetOnLamp1"));
	}

	[Fact]
	public void The_yellow_line_stretches_between_its_ends_and_the_wheels_follow_their_colliders()
	{
		Level();
		// The line is scaled to its 40 unit length, tiles its texture 8 times, is turned 90
		// degrees and sits at z 20.
		Assert.Equal(40f, At("YellowLine").localScale.x, 3);
		Assert.Equal(8f, Part<Renderer>("YellowLine").materials[0].mainTextureScale.x, 3);
		Assert.Equal(90f, At("YellowLine").eulerAngles.y, 1);
		Assert.Equal(20f, At("YellowLine").position.z, 3);
		Assert.Equal(0.4f, At("WheelFLMesh").position.y, 3);
		// Lifting the car 5 and turning it 30 degrees carries the wheel mesh with its collider, to
		// y 5.2 and yaw 30.
		Run("move Car 0 5 0 30", "wait 0.02");
		Assert.Equal(5.2f, At("WheelFLMesh").position.y, 3);
		Assert.Equal(30f, At("WheelFLMesh").eulerAngles.y, 1);
	}

	[Fact]
	public void The_house_ad_shows_the_served_banner_and_a_click_opens_its_link()
	{
		Level();
		Run("move Car -6 0 110", "wait 0.2");
		// The test server's banner is 2 pixels wide, which shows that the served image replaced
		// the texture.
		Assert.Equal(2, Part<UITexture>("Banner").material.mainTexture.width);
		Assert.Contains("[url] http://advertiser.example/app", Run("send Banner OnClick", "wait 0.02"));
	}

	[Fact]
	public void The_house_ad_opens_no_link_that_is_not_http()
	{
		// The link served for the givelink request is a javascript URL, so a click must print no
		// [url] line.
		WWW.server = url => url.Contains("&givelink=1") ? Encoding.UTF8.GetBytes("javascript:alert(1)") : HouseAdServer.Answer(url);
		Level();
		Run("move Car -6 0 110", "wait 0.2");
		Assert.DoesNotContain("[url]", Run("send Banner OnClick", "wait 0.02"));
	}

	[Fact]
	public void A_level_has_100_seconds_up_to_level_10_shared_among_the_legs_by_length()
	{
		// Level 1 has 100 s, and its legs get 15 s and 25 s according to their length.
		Level();
		Assert.Equal(100f, GameData.gameTime);
		Assert.Equal(15, Part<StopStage>("Pickup1").timeLimit);
		Assert.Equal(25, Part<StopStage>("Pickup2").timeLimit);
	}

	[Theory]
	[InlineData(10, 100f)]
	[InlineData(11, 150f)]
	[InlineData(15, 150f)]
	[InlineData(16, 200f)]
	public void Levels_11_to_15_have_150_seconds_and_16_on_200(int level, float seconds)
	{
		// The base sets level 1, so the level number is set before loading for the time budget to
		// follow it.
		GameData.currentLevel = level;
		Run("load Level" + level, "wait 0.02");
		Assert.Equal(seconds, GameData.gameTime);
	}
}
