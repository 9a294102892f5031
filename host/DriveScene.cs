// Scene 4 of the build list: the drive, with three levels of two stops and an end point for each part, and
// what the drive meets beside the road.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds scene 4 in a fixed order: sound objects, the ground, the truck and its children, the
	/// GameManager and its UI, the UIManager panels, the UIController, and then the roadside
	/// objects.
	/// </summary>
	static void DriveScene()
	{
		Make("UnityAds", typeof(UnityAdsCaller));
		Sound("BtnTap");
		GameObject sounds = Make("Sounds");
		Sound("StopTruck", sounds, 1);
		Sound("GoTruck", sounds);
		Sound("Levelcompletesound", sounds);
		// The ground is a solid box 2000 by 2 by 2000 placed at y -3. Box lifts the collider
		// centre by half its height, so the ground spans y -3 to -1.
		At(Box(Make("Ground"), false, 2000, 2, 2000), 0, -3, 0);
		Make("CanMove", typeof(CanMoveAnimal));

		// The truck is a solid 2 by 2 by 4 box with a Rigidbody and tag Player. Its Liftup clip
		// lasts 1 second.
		GameObject truck = Box(Make("Truck", typeof(Rigidbody), typeof(Animation), typeof(TrafficCollision)), false, 2, 2, 4);
		truck.tag = "Player";
		truck.GetComponent<Animation>().AddClip("Liftup", 1);
		Hidden(Make("man", truck));
		Hidden(Make("woman", truck));
		// AnimalsMove starts as a root object and is only moved under the truck once its HorseMove
		// children exist.
		GameObject animals = Make("Animals", truck), moving = Make("AnimalsMove");
		// Each pass adds a HorseN skin under Animals and a hidden HorseMoveN with a 1-second Idle
		// clip, for N = 1, 2 and 3.
		for (int i = 1; i <= 3; i++)
		{
			Make("Horse" + i, animals, typeof(SkinnedMeshRenderer));
			Hidden(Make("HorseMove" + i, moving, typeof(Animation))).GetComponent<Animation>().AddClip("Idle", 1);
		}
		At(Make("CamPos", truck), 0, 4, -8);
		Make("truck", truck, typeof(Animation)).GetComponent<Animation>().AddClip("close", 1);
		Make("CamTarget", truck);
		Hidden(Make("Lights", truck));
		At(Make("ReverseCamTarget", truck), 0, 2, -4);
		// Assigning the parent here does not reset localPosition the way Make does.
		moving.transform.parent = truck.transform;
		Hidden(Make("engineidle", truck));
		Make("reversebeep", truck);

		GameManager manager = Make("GameManager", typeof(GameManager), typeof(TimerScript)).GetComponent<GameManager>();
		manager.CameraMain = Make("Main Camera", typeof(Camera), typeof(AudioListener));
		manager.ForkLifters = new[] { truck };
		// Only one SkinnedMeshRenderer is taken from the three horse children of Animals.
		manager.HorseSkin = animals.GetComponentInChildren<SkinnedMeshRenderer>();
		// These are the same three material names the horse scene gives its AnimalGameManager.
		manager.horseMaterials = new[] { new Material("Horse1"), new Material("Horse2"), new Material("Horse3") };
		manager.pauseBriefings = new[] { "Take the horse to the airport, then to the derby track.",
			"Stop at both checkposts on the way.", "Drive carefully: the horse is nervous." };
		// The two stops match the two Stop objects that Level builds at z 40 and z 80 in every
		// level.
		manager.StopsCount = 2;
		manager.Levels = new GameObject[3];
		// Levels[i] holds the hidden object LevelN, with N = i + 1.
		for (int i = 0; i < 3; i++)
			manager.Levels[i] = Level(i + 1);
		manager.SideCam = Make("SideCam", typeof(Camera));
		// The hidden animal camera sits at z 140, the same z as every level's hidden AnimalEnd.
		manager.AnimalCam = Hidden(At(Make("AnimalCam", typeof(Camera)), 0, 5, 140));
		manager.endingCam = Hidden(Make("EndingCam", typeof(Camera)));
		manager.Directional = Make("Directional Light", typeof(Light)).GetComponent<Light>();
		manager.Directional.intensity = 0.5f;
		manager.EngineSound = Sound("EngineSound");
		GameObject ui = Make("UI");
		manager.briefingPanel = Slide("BriefingPanel", ui);
		Label("Text", manager.briefingPanel);
		manager.Map = Make("Map", ui);
		manager.parkingImage = Hidden(Make("ParkingImage", ui, typeof(Image)));
		manager.controller = Hidden(Make("Controller", ui));
		manager.loadingImage = Hidden(Make("Loading", ui, typeof(RawImage)));
		manager.WarningText = Hidden(Make("WarningText", ui, typeof(Text)));
		manager.timeBarDamge = Make("TimeBarDamage", ui);
		// The damage slider starts full at 1, under the TimeBarDamage object.
		manager.damageSlider = Make("DamageSlider", manager.timeBarDamge, typeof(Slider)).GetComponent<Slider>();
		manager.damageSlider.value = 1;
		// The countdown label goes to the TimerScript on the GameManager object itself.
		manager.GetComponent<TimerScript>().countDownText = Label("TimeText", ui);

		UIManager panels = Make("UIManager", typeof(UIManager)).GetComponent<UIManager>();
		panels.GameplayUI = Hidden(Make("GameplayUI", ui));
		panels.liftupbtn = Make("LiftUpBtn", panels.GameplayUI, typeof(RawImage));
		// liftText holds LiftDown at index 0 and LiftUp at index 1.
		panels.liftText = new[] { new Texture("LiftDown"), new Texture("LiftUp") };
		panels.lightOn = new Texture("LightOn");
		panels.lightOff = new Texture("LightOff");
		Make("LightsBtn", ui, typeof(RawImage));
		panels.hornSound = Sound("Horn");
		panels.engineBtn = Hidden(Make("EngineBtn", ui));
		// This TweenScale is added directly rather than through Tween, so it stays enabled,
		// growing the hidden engine button towards 1.2.
		panels.engineBtn.AddComponent<TweenScale>().to = new Vector3(1.2f, 1.2f, 1.2f);
		panels.PausePanel = Slide("PausePanel", ui);
		Label("PauseText", panels.PausePanel);
		panels.LevelSuccessPanel = Slide("LevelSuccessPanel", ui);
		panels.LevelFailPanel = Slide("LevelFailPanel", ui);
		panels.gameoverText = Label("GameoverText", panels.LevelFailPanel);
		panels.topBar = Slide("TopBar", ui);
		panels.bottomBar = Slide("BottomBar", ui);

		UIController controls = Make("UIController", typeof(UIController)).GetComponent<UIController>();
		controls.UI_GearHandle = Make("GearHandle", panels.GameplayUI, typeof(RectTransform));
		controls.HUDImage = Make("HUDImage", panels.GameplayUI);
		// The roadside labels and sliders hang under the same UI root.
		Roadside(ui);
	}

	/// <summary>What the drive meets beside the road: traffic, water, a checkpost, a load, a man and the milk round.</summary>
	static void Roadside(GameObject ui)
	{
		// A solid 2 by 2 by 2 car tagged TrafficCar stands 10 units along x from the origin.
		At(Box(Make("TrafficCar", typeof(Rigidbody)), false, 2, 2, 2), 10, 0, 0).tag = "TrafficCar";
		At(Box(Make("Water00"), false, 6, 2, 6), -20, 0, 0);
		At(Box(Make("Checkpost", typeof(CheckpostWarn)), true, 6, 4, 2), 0, 0, -30);
		At(Box(Make("Load", typeof(Rigidbody), typeof(LiftObjectScript)), false, 1, 1, 1), 20, 0, 20);
		// The drop zone is a trigger tagged EndPoint at (30, 0, 20), 10 units along x from the
		// Load at (20, 0, 20).
		At(Box(Make("DropZone"), true, 4, 4, 4), 30, 0, 20).tag = "EndPoint";
		At(Box(Make("Man", typeof(Rigidbody), typeof(Animator), typeof(ManWalk), typeof(ManCollision)), false, 1, 2, 1), -20, 0, 20);
		At(Box(Make("Van", typeof(Rigidbody)), false, 2, 2, 3), 80, 0, -40).tag = "Vehicle";
		Label("MilkBottleNum", ui);
		Label("DropPoints_Num", ui);
		Make("FillSlider", ui, typeof(Slider));
		// One hidden TankFill image is shared by the milk shop and the customer.
		GameObject tank = Hidden(Make("TankFill", ui, typeof(Image)));
		MilkManager shop = At(Box(Make("MilkShop", typeof(Renderer), typeof(MilkManager)), true, 6, 4, 6), 40, 0, -40).GetComponent<MilkManager>();
		shop.MilkBottles_Required = 1;
		shop.TankFill_Slider = tank;
		MilkCustomer customer = At(Box(Make("Customer", typeof(Renderer), typeof(ParticleEmitter), typeof(MilkCustomer)), true, 6, 4, 6), 60, 0, -40).GetComponent<MilkCustomer>();
		// The customer's ParticleEmitter starts switched off.
		customer.GetComponent<ParticleEmitter>().enabled = false;
		customer.MilkDrop_Slider = Hidden(Make("DropSlider", ui, typeof(Slider)));
		customer.TankFill_Slider = tank;
	}

	/// <summary>A level: its countdown child, two stops, and a start and a hidden end point for each part.</summary>
	static GameObject Level(int number)
	{
		GameObject level = Hidden(Make("Level" + number));
		// The child's name is the level's countdown in seconds, from 60 + 30 × number: 90, 120 and
		// 150 for levels 1 to 3.
		Make((60 + 30 * number).ToString(), level).tag = "time";
		// z takes the values 40 and 80, giving two stops per level.
		for (int z = 40; z <= 80; z += 40)
		{
			GameObject stop = At(Box(Make("Stop", level, typeof(StopCollision)), true, 6, 4, 6), 0, 0, z);
			Make("stopicon", stop);
			Make("ground 16", stop);
			// The barrier's Box002 gets a rotation tween to 90 degrees about z that stays disabled
			// until a script plays it.
			Tween<TweenRotation>(Make("Box002", Make("barrier", stop))).to = new Vector3(0, 0, 90);
			Make("Campos", stop);
			Make("Dog", stop);
		}
		for (int part = 1; part <= 2; part++)
		{
			GameObject parent = Hidden(Make("Part" + part, level));
			// START sits at z 10 − 10 × part: 0 for Part1 and −10 for Part2.
			At(Make("START", parent), 0, 0, 10 - 10 * part);
			// Each part has a hidden trigger end point at z 100 + 20 × part: 120 for Part1 and 140
			// for Part2.
			GameObject end = Hidden(At(Box(Make("EndPoint", parent, typeof(EndPointCollision)), true, 6, 4, 6), 0, 0, 100 + 20 * part));
			Make("Target", end);
		}
		// AnimalEnd shares z 140 with Part2's end point and with AnimalCam.
		Hidden(At(Make("AnimalEnd", level), 0, 0, 140));
		// Only level 3 gets the Claw trigger, at (−40, 0, −40).
		if (number == 3)
			At(Box(Make("Claw", level, typeof(ClawCollision)), true, 2, 2, 2), -40, 0, -40);
		return level;
	}
}
