/*
 * Tests drive the scene loaded by "load 4" through command strings given to Run, then assert on
 * named objects, components, PlayerPrefs and Count results. DriveTests follows the truck's route:
 * briefing, engine start, controls, countdown, the two stops, the end point, success, failure,
 * pause, lifter, lights and horse delivery. RoadsideTests covers hazards and side tasks along the
 * road. A few tests write PlayerPrefs before loading, and the asserts expect the level to read
 * them while it loads. Time.timeScale is shared static state, so a pause or a water fail leaves it
 * at 0 until something resets it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DriveTests : SceneTest
{
	/// <summary>
	/// Evaluated on every use rather than stored, so each assert reads the GameManager found at
	/// that moment, which matters after the reloads inside a single test.
	/// </summary>
	static GameManager GM
	{
		get { return Get<GameManager>("GameManager"); }
	}

	static UIController Controls
	{
		get { return Get<UIController>("UIController"); }
	}

	/// <summary>Parks in both stops of the level, as the player drives through them.</summary>
	static void DoStops()
	{
		// 3.3 s is the full length of one stop in D7. There the truck's velocity is cleared within
		// 1.1 s, braking begins by 1.3 s and the stop is complete by 3.3 s. The first stop is at z
		// 40 and the second at z 80, and only after the second is the end point found.
		Run("move Truck 0 0 40", "wait 3.3", "move Truck 0 0 80", "wait 3.3");
	}

	[Fact]
	public void D1_Opening()
	{
		// Written before the load so that setup can use them: the asserts expect Level2/Part2
		// active, the Horse3 skin, and the woman shown rather than the man.
		PlayerPrefs.SetInt("CurrentLevel", 2);
		PlayerPrefs.SetInt("CurrentPart", 2);
		PlayerPrefs.SetInt("CurrentLifter", 3);
		PlayerPrefs.SetInt("CharacterNum", 2);
		Run("load 4");
		Assert.True(Obj("Level2").activeSelf);
		Assert.True(GameObject.Find("Level2/Part2") != null);
		Assert.Equal(new Vector3(0, 0, -10), Obj("Truck").transform.position);
		// Part 2 expects a 120 s countdown, whereas D4, which sets no preferences, reads 90.
		Assert.Equal(120, Get<TimerScript>("GameManager").countDownSeconds);
		Assert.Equal("Horse3", GM.HorseSkin.material.name);
		Assert.True(Obj("woman").activeSelf);
		Assert.False(Obj("man").activeSelf);
		Assert.Equal("Drive the truck to the derby track", Get<Text>("Text").text);
		Assert.False(Obj("Map").activeSelf);
		Assert.Equal(GM.pauseBriefings[1], Get<Text>("PauseText").text);
		// These new values only take effect at the second load below, which must switch the text,
		// map and character to part 1's.
		PlayerPrefs.SetInt("CurrentPart", 1);
		PlayerPrefs.SetInt("CharacterNum", 1);
		Run("load 4");
		Assert.Equal("Drive to the Airport and LOAD the truck in the airplane", Get<Text>("Text").text);
		Assert.True(Obj("Map").activeSelf);
		Assert.True(Obj("man").activeSelf);
	}

	[Fact]
	public void D2_StartAndEngine()
	{
		PlayerPrefs.SetInt("CurrentPart", 2);
		// StartBtnPressed is expected to enable the briefing panel's tween and set the InGame
		// state in the same call.
		Run("load 4", "UIManager StartBtnPressed");
		Assert.True(Get<TweenPosition>("BriefingPanel").enabled);
		Assert.Equal(GameManager.GameState.InGame, GM.gameState);
		// EngineBtn names the object handed to EngineStart; afterwards its scale tween must be off
		// with its scale left at exactly one.
		Run("UIManager EngineStart EngineBtn");
		Assert.True(Get<AudioSource>("EngineSound").isPlaying);
		Assert.False(Get<TweenScale>("EngineBtn").enabled);
		Assert.Equal(Vector3.one, Obj("EngineBtn").transform.localScale);
		// The two waits bracket the switch. GameplayUI is still hidden 1.9 s after the engine
		// starts and shown by 2.1 s, together with the truck as camera target, the idle sound
		// object on, and the damage bar and engine button hidden.
		Run("wait 1.9");
		Assert.False(Obj("GameplayUI").activeSelf);
		Run("wait 0.2");
		Assert.Same(Obj("Truck"), GM.currentCamTarget);
		Assert.True(Obj("engineidle").activeSelf);
		Assert.True(Obj("GameplayUI").activeSelf);
		Assert.False(Obj("TimeBarDamage").activeSelf);
		Assert.False(Obj("EngineBtn").activeSelf);
		Assert.True(Get<TweenPosition>("TopBar").enabled && Get<TweenPosition>("BottomBar").enabled);
	}

	[Fact]
	public void D3_Controls()
	{
		// Steering sets ±0.67 exactly: the float Assert.Equal has no tolerance, so any change to
		// that constant fails here.
		Run("load 4", "UIController SteerRight");
		Assert.Equal(0.67f, Controls.SteerValue);
		Run("UIController SteerLeft");
		Assert.Equal(-0.67f, Controls.SteerValue);
		Run("UIController SteerIdle", "UIController HitGasDown");
		Assert.Equal(0, Controls.SteerValue);
		Assert.Equal(1, Controls.gearNo);
		Assert.False(Controls.isBraking);
		// gearNo is 1 after gas down, -1 after ReverseBtnPressed and 0 after gas up, and releasing
		// the gas also clears isReverse.
		Run("UIController ReverseBtnPressed");
		Assert.Equal(-1, Controls.gearNo);
		Run("UIController HitGasUp");
		Assert.Equal(0, Controls.gearNo);
		Assert.False(Controls.isReverse);
		// Each gear pins the handle's local y: 48.7 for drive, -64.3 for reverse and -7.5 for
		// neutral. Neutral also sets isAccelerate back to 0.
		Run("UIController Gear_Drive");
		Assert.Equal(1, Controls.isAccelerate);
		Assert.Equal(48.7f, Obj("GearHandle").transform.localPosition.y);
		Run("UIController Gear_Reverse");
		Assert.Equal(-64.3f, Obj("GearHandle").transform.localPosition.y);
		Run("UIController Gear_N");
		Assert.Equal(0, Controls.isAccelerate);
		Assert.Equal(-7.5f, Obj("GearHandle").transform.localPosition.y);
		// After ChangeCamera, CamPos is 1 and the HUD image is hidden. ReverseCam alternates: the
		// first call leaves the truck as target and the second selects ReverseCamTarget.
		Run("UIController ChangeCamera");
		Assert.Equal(1, Controls.CamPos);
		Assert.False(Obj("HUDImage").activeSelf);
		Run("UIController ReverseCam");
		Assert.Same(Obj("Truck"), GM.currentCamTarget);
		Run("UIController ReverseCam");
		Assert.Same(Obj("ReverseCamTarget"), GM.currentCamTarget);
	}

	[Fact]
	public void D4_Countdown()
	{
		// Before StartBtnPressed the countdown still reads 90 after a 1 s wait.
		Run("load 4", "wait 1");
		Assert.Equal(90, Get<TimerScript>("GameManager").countDownSeconds);
		Run("UIManager StartBtnPressed");
		// Setting the field directly gives a known starting value, so 120 s must show as 02:00
		// within 0.5 s.
		Get<TimerScript>("GameManager").countDownSeconds = 120;
		Run("wait 0.5");
		Assert.Equal("02:00", Get<Text>("TimeText").text);
		// Starting from 3 s, the display reads 00:02 after 1 s and 00:01 after 1.6 s. By then the
		// level has already failed with Time Over, while the display still shows one second.
		Get<TimerScript>("GameManager").countDownSeconds = 3;
		Run("wait 1");
		Assert.Equal("00:02", Get<Text>("TimeText").text);
		Run("wait 0.6");
		Assert.Equal("00:01", Get<Text>("TimeText").text);
		Assert.Equal(GameManager.GameState.LevelFail, GM.gameState);
		Assert.Equal("Time Over", Get<Text>("GameoverText").text);
	}

	[Fact]
	public void D7_Stop()
	{
		Run("load 4", "move Truck 0 0 40", "wait 0.5");
		// Precision 1 rounds both values to one decimal, so any fill from 0.45 to 0.55 passes.
		// Half a second in the stop should give about half a bar.
		Assert.Equal(0.5f, Get<Image>("ParkingImage").fillAmount, 1);
		// Backing off to z 20 must reset the fill to 0 and hide the image.
		Run("move Truck 0 0 20", "wait 0.1");
		Assert.Equal(0, Get<Image>("ParkingImage").fillAmount);
		Assert.False(Obj("ParkingImage").activeSelf);
		// The truck is pushed slowly along z into the stop, and its velocity is expected to be
		// cleared within 1.1 s.
		Run("move Truck 0 0 40", "push Truck 0 0 1", "wait 1.1");
		Assert.Equal(Vector3.zero, Obj("Truck").GetComponent<Rigidbody>().velocity);
		Run("wait 0.2");
		Assert.True(Controls.isBraking);
		// By 3.3 s in all, the stop is done: the box tween runs, braking is released, the icon is
		// hidden, the stop's collider is off and one stop remains.
		Run("wait 2");
		Assert.True(Get<TweenRotation>("Box002").enabled);
		Assert.False(Controls.isBraking);
		Assert.True(Obj("GameplayUI").activeSelf);
		Assert.False(Obj("stopicon").activeSelf);
		Assert.False(Obj("Stop").GetComponent<BoxCollider>().enabled);
		Assert.Equal(1, GM.StopsCount);
		Assert.False(Obj("EndPoint").activeSelf);
		// The second stop brings StopsCount to 0. Only then does Find reach EndPoint, because Find
		// skips objects that are not active in the hierarchy.
		Run("move Truck 0 0 80", "wait 3.3");
		Assert.Equal(0, GM.StopsCount);
		Assert.True(GameObject.Find("Level1/Part1/EndPoint") != null);
	}

	[Fact]
	public void D8_EndPoint()
	{
		Run("load 4");
		DoStops();
		// One second inside the end point at z 120, then backing off to z 100, checks that the
		// parking fill resets there too.
		Run("move Truck 0 0 120", "wait 1", "move Truck 0 0 100", "wait 0.1");
		Assert.Equal(0, Get<Image>("ParkingImage").fillAmount);
		// After 2 s at the end point the state is still None. By 2.1 s it is LevelSuccess, with
		// the truck stopped, gameplay UI hidden, the end collider off and Target hidden.
		Run("move Truck 0 0 120", "push Truck 0 0 1", "wait 2");
		Assert.Equal(GameManager.GameState.None, GM.gameState);
		Run("wait 0.1");
		Assert.Equal(Vector3.zero, Obj("Truck").GetComponent<Rigidbody>().velocity);
		Assert.False(Obj("GameplayUI").activeSelf);
		Assert.False(GameObject.Find("Level1/Part1/EndPoint").GetComponent<BoxCollider>().enabled);
		Assert.False(Obj("Target").activeSelf);
		Assert.Equal(GameManager.GameState.LevelSuccess, GM.gameState);
	}

	[Fact]
	public void D9_LevelSuccess()
	{
		// Calling LevelSuccess directly is enough. Exactly one ShowUnityVideo is expected, so a
		// second trigger on success would fail the count.
		Run("load 4", "GameManager LevelSuccess", "wait 0.1");
		Assert.True(Get<TweenPosition>("LevelSuccessPanel").enabled);
		Assert.True(Controls.isBraking);
		Assert.Equal(1, Count("ShowUnityVideo"));
		// After success in part 1, CurrentPart reads 2, and NextBTN shows Loading and has loaded
		// scene 5 within 2 s.
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentPart"));
		Run("GameManager NextBTN");
		Assert.True(Obj("Loading").activeSelf);
		Run("wait 2");
		Assert.Equal(5, Application.loadedLevel);
		// Success in part 2 wraps CurrentPart back to 1 and loads scene 6 at once, with no NextBTN
		// and no wait.
		Run("load 4", "GameManager LevelSuccess");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentPart"));
		Assert.Equal(6, Application.loadedLevel);
		// NextBtnPressed leads to scene 1 and HomeBtnPressed to scene 0.
		Run("load 4", "UIManager NextBtnPressed");
		Assert.Equal(1, Application.loadedLevel);
		Run("load 4", "UIManager HomeBtnPressed");
		Assert.Equal(0, Application.loadedLevel);
		Run("load 4");
		// The manager is held before the restart so the test can check that a different
		// GameManager object replaced it, which shows that the scene reloaded.
		GameObject manager = Obj("GameManager");
		Run("UIManager RestartBtnPressed");
		Assert.NotSame(manager, Obj("GameManager"));
	}

	[Fact]
	public void D10_LevelFail()
	{
		// Failure mirrors success: the map is hidden, the fail panel's tween runs, braking is on
		// and one ShowUnityVideo is counted.
		Run("load 4", "GameManager LevelFailed", "wait 0.1");
		Assert.Equal(GameManager.GameState.LevelFail, GM.gameState);
		Assert.False(Obj("Map").activeSelf);
		Assert.True(Get<TweenPosition>("LevelFailPanel").enabled);
		Assert.True(Controls.isBraking);
		Assert.Equal(1, Count("ShowUnityVideo"));
	}

	[Fact]
	public void D11_Pause()
	{
		// The 2.1 s wait lets GameplayUI return, as in D2, so that pausing has something to hide.
		Run("load 4", "UIManager StartBtnPressed", "UIManager EngineStart EngineBtn", "wait 2.1");
		Obj("Controller").SetActive(true);
		Run("UIManager PauseBtnPressed");
		// Pausing sets timeScale to 0 and is expected to count exactly one interstitial ad call
		// tagged Pause.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<TweenPosition>("PausePanel").enabled);
		Assert.False(Obj("GameplayUI").activeSelf);
		Assert.False(Obj("Controller").activeSelf);
		Assert.Equal(1, Count("CallInterstitialAd Pause"));
		Run("UIManager ResumeBtnPressed");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("GameplayUI").activeSelf);
		Assert.True(Obj("Controller").activeSelf);
		// With Controller off before pausing, resume must leave it off. Resume restores what pause
		// found rather than forcing Controller on.
		Obj("Controller").SetActive(false);
		Run("UIManager PauseBtnPressed", "UIManager ResumeBtnPressed");
		Assert.False(Obj("Controller").activeSelf);
	}

	[Fact]
	public void D12_Lifter()
	{
		// The lift clip runs at speed 0.1 and the button texture changes to LiftDown.
		Run("load 4", "UIManager LiftUpBtnPressed");
		Animation lift = Get<Animation>("Truck");
		Assert.True(lift.IsPlaying("Liftup"));
		Assert.Equal(0.1f, lift["Liftup"].speed);
		Assert.Equal("LiftDown", Get<RawImage>("LiftUpBtn").texture.name);
		// A press during travel leaves the speed unchanged, and after 10.1 s in all the clip has
		// ended.
		Run("wait 5", "UIManager LiftUpBtnPressed");
		Assert.Equal(0.1f, lift["Liftup"].speed);
		Run("wait 5.1");
		Assert.False(lift.isPlaying);
		// The next press plays the clip backwards at -0.1. From time 1, one second later it sits
		// at 0.9, checked to two decimals.
		Run("UIManager LiftUpBtnPressed", "wait 1");
		Assert.Equal(-0.1f, lift["Liftup"].speed);
		Assert.Equal(0.9f, lift["Liftup"].time, 2);
		Assert.Equal("LiftUp", Get<RawImage>("LiftUpBtn").texture.name);
	}

	[Fact]
	public void D14_DeliveringTheHorse()
	{
		Run("load 4");
		DoStops();
		// TruckReached is called directly once both stops are done. The close clip is then playing
		// at speed -0.5 from time 1.
		Run("GameManager TruckReached");
		Animation door = Get<Animation>("truck");
		Assert.True(door.IsPlaying("close"));
		Assert.Equal(-0.5f, door["close"].speed);
		Assert.Equal(1, door["close"].time);
		Assert.True(Obj("AnimalEnd").activeSelf);
		Assert.True(Obj("Controller").activeSelf);
		// The truck is made kinematic, Horse1 is hidden and HorseMove1 is shown with no parent.
		Assert.True(Get<Rigidbody>("Truck").isKinematic);
		Assert.False(Obj("Horse1").activeSelf);
		Assert.True(Obj("HorseMove1").activeSelf);
		Assert.Null(Obj("HorseMove1").transform.parent);
		// HorseReached is expected to play the completion sound, place EndingCam at AnimalCam's
		// position and switch off AnimalCam, CanMove and Controller, with Idle playing on the
		// horse.
		Run("GameManager HorseReached");
		Assert.True(Get<AudioSource>("Levelcompletesound").isPlaying);
		Assert.Equal(Obj("AnimalCam").transform.position, Obj("EndingCam").transform.position);
		Assert.False(Obj("AnimalCam").activeSelf);
		Assert.False(Get<CanMoveAnimal>("CanMove").canMove);
		Assert.True(Get<Animation>("HorseMove1").IsPlaying("Idle"));
		Assert.False(Obj("Controller").activeSelf);
		// EndingCam has moved away by 2.9 s while the state is still None, and it becomes
		// LevelSuccess by 3.1 s.
		Run("wait 2.9");
		Assert.NotEqual(Obj("AnimalCam").transform.position, Obj("EndingCam").transform.position);
		Assert.Equal(GameManager.GameState.None, GM.gameState);
		Run("wait 0.2");
		Assert.Equal(GameManager.GameState.LevelSuccess, GM.gameState);
	}

	[Fact]
	public void D13_LightsAndHorn()
	{
		// The first toggle dims the directional light to 0, shows Lights and sets texture
		// LightOff. The second restores 0.5 and LightOn.
		Run("load 4", "UIManager LightsToggle LightsBtn");
		Assert.Equal(0, Get<Light>("Directional Light").intensity);
		Assert.True(Obj("Lights").activeSelf);
		Assert.Equal("LightOff", Get<RawImage>("LightsBtn").texture.name);
		Run("UIManager LightsToggle LightsBtn");
		Assert.Equal(0.5f, Get<Light>("Directional Light").intensity);
		Assert.False(Obj("Lights").activeSelf);
		Assert.Equal("LightOn", Get<RawImage>("LightsBtn").texture.name);
		Run("UIManager hornSoundPlay");
		Assert.True(Get<AudioSource>("Horn").isPlaying);
		Run("UIManager hornSoundStop");
		Assert.False(Get<AudioSource>("Horn").isPlaying);
	}
}

public class RoadsideTests : SceneTest
{
	static GameManager GM
	{
		get { return Get<GameManager>("GameManager"); }
	}

	[Fact]
	public void D5_DamageAndWater()
	{
		// After the push along x and 1 s, damage is expected at 0.85, checked to three decimals,
		// which is 0.15 below a full bar.
		Run("load 4", "UIManager StartBtnPressed", "push Truck 15 0 0", "wait 1");
		Assert.Equal(0.85f, Get<Slider>("DamageSlider").value, 3);
		// With damage forced down to 0.1, the state is still InGame after 0.1 s and LevelFail with
		// Truck Crashed by 1.1 s, so the crash is reported late.
		Get<Slider>("DamageSlider").value = 0.1f;
		Run("move Truck 0 0 0", "wait 0.1");
		Assert.Equal(GameManager.GameState.InGame, GM.gameState);
		Run("wait 1");
		Assert.Equal(GameManager.GameState.LevelFail, GM.gameState);
		Assert.Equal("Truck Crashed", Get<Text>("GameoverText").text);
		// Standing at x -20 before the start does not fail. Leaving after the start and coming
		// back does, and it also leaves timeScale at 0.
		Run("load 4", "move Truck -20 0 0", "wait 0.1", "UIManager StartBtnPressed", "wait 0.1");
		Assert.Equal(GameManager.GameState.InGame, GM.gameState);
		Run("move Truck 0 0 0", "wait 0.1", "move Truck -20 0 0", "wait 0.1");
		Assert.Equal(GameManager.GameState.LevelFail, GM.gameState);
		Assert.True(Get<BoxCollider>("Water00").isTrigger);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void D6_Checkpost()
	{
		// At z -30 the warning shows and the checkpost hides; the warning is gone again within 2
		// s.
		Run("load 4", "move Truck 0 0 -30", "wait 0.1");
		Assert.True(Obj("WarningText").activeSelf);
		Assert.False(Obj("Checkpost").activeSelf);
		Run("wait 2");
		Assert.False(Obj("WarningText").activeSelf);
	}

	[Fact]
	public void D15_LiftedLoad()
	{
		// Load heights 4 and 1.2 count as lifted and 0.5 does not.
		Run("load 4", "UIManager StartBtnPressed", "move Load 20 4 20", "wait 0.1");
		LiftObjectScript load = Get<LiftObjectScript>("Load");
		Assert.True(load.isLifted);
		Run("move Load 20 1.2 20", "wait 0.1");
		Assert.True(load.isLifted);
		Run("move Load 20 0.5 20", "wait 0.1");
		Assert.False(load.isLifted);
		// With the truck at (20, 0, 20), a load at 1.8 fills the lifter, and dropping it to 0.5
		// empties it again.
		Run("move Truck 20 0 20", "move Load 20 1.8 20", "wait 0.1");
		Assert.True(GM.isLifterFull);
		Run("move Load 20 0.5 20", "wait 0.1");
		Assert.False(GM.isLifterFull);
		// Away from the truck, a load held at height 2 gives no CHECK LEVEL END. Once set down at
		// 0.5, exactly one is counted within 0.5 s, and raising the load to 40 fails the level.
		Run("move Truck 0 0 0", "move Load 30 2 20", "wait 0.1");
		Assert.Equal(0, Count("CHECK LEVEL END"));
		Run("move Load 30 0.5 20", "wait 0.5");
		Assert.Equal(1, Count("CHECK LEVEL END"));
		Run("move Load 20 40 20", "wait 0.1");
		Assert.Equal(GameManager.GameState.LevelFail, GM.gameState);
	}

	[Fact]
	public void D16_Pedestrian()
	{
		// The man walks with Speed 1 and frozen rotation. Moving the truck to (-20, 0, 20) makes
		// Find return null for him, so he is destroyed or inactive.
		Run("load 4", "wait 0.1");
		Assert.Equal(1f, Get<Animator>("Man").parameters["Speed"]);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, Get<Rigidbody>("Man").constraints);
		Run("move Truck -20 0 20", "wait 0.1");
		Assert.Null(GameObject.Find("Man"));
	}

	[Fact]
	public void D17_Milk()
	{
		// At the shop the fill bar is about half after 0.5 s and done by 1.1 s, with one bottle in
		// hand.
		Run("load 4", "move Van 40 0 -40", "wait 0.5");
		Assert.Equal(0.5f, Get<Slider>("FillSlider").value, 1);
		Run("wait 0.6");
		Assert.False(Get<Renderer>("MilkShop").enabled);
		Assert.False(Obj("FillSlider").activeSelf);
		Assert.Equal("1", Get<Text>("MilkBottleNum").text);
		// At the customer the drop slider rounds to 2 at 1.5 s, so any value from 1.5 to 2.5
		// passes. By 3.1 s the bottle is delivered, the drop count reads 1/1 and the level
		// succeeds.
		Run("move Van 60 0 -40", "wait 1.5");
		Assert.Equal(2, Get<Slider>("DropSlider").value, 0);
		Run("wait 1.6");
		Assert.False(Get<Renderer>("Customer").enabled);
		Assert.Equal("0", Get<Text>("MilkBottleNum").text);
		Assert.Equal("1/1", Get<Text>("DropPoints_Num").text);
		Assert.Equal(GameManager.GameState.LevelSuccess, GM.gameState);
		// With MilkShop's collider off, the truck at the customer has its tank half full after 5 s
		// while particles are enabled. By 10.1 s emitting has stopped, the customer's collider is
		// off and MilkShop's is back on.
		Run("load 4");
		Get<Collider>("MilkShop").enabled = false;
		Run("move Truck 60 0 -40", "wait 5");
		Assert.Equal(0.5f, Get<Image>("TankFill").fillAmount, 1);
		Assert.True(Get<ParticleEmitter>("Customer").enabled);
		Run("wait 5.1");
		Assert.False(Get<ParticleEmitter>("Customer").emit);
		Assert.False(Get<Collider>("Customer").enabled);
		Assert.True(Get<Collider>("MilkShop").enabled);
	}

	[Fact]
	public void D18_Claw()
	{
		// CurrentLevel 3 is expected to produce five CLAW COLLISION counts within 0.1 s. One truck
		// entry must then log exactly one trigger by name and one by tag within 0.02 s, a single
		// Time.fixedDeltaTime.
		PlayerPrefs.SetInt("CurrentLevel", 3);
		Run("load 4", "wait 0.1");
		Assert.Equal(5, Count("CLAW COLLISION"));
		Run("move Truck -40 0 -40", "wait 0.02");
		Assert.Equal(1, Count("Trigger NAME:Truck"));
		Assert.Equal(1, Count("Trigger TAG:Player"));
	}
}
