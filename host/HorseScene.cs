// Scene 3 of the build list: horse loading, with the intro of the farmer and the player.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds scene 3: the AnimalGameManager with three dialogue pairs and three levels, one hidden
	/// horse, the truck, the farmer-and-player intro, and the UI.
	/// </summary>
	static void HorseScene()
	{
		AnimalGameManager manager = Make("AnimalGameManager", typeof(AnimalGameManager)).GetComponent<AnimalGameManager>();
		manager.Dialog1 = new[] { "Good morning! I came for the horse you promised me.",
			"Hello again! My buyer is waiting for his horse.", "Hi! The truck is here for your horse." };
		manager.Dialog2 = new[] { "Here she is. Lead her into the truck, gently.",
			"He is ready. Walk him into the truck.", "Take good care of him." };
		manager.HorseMaterials = new[] { new Material("Horse1"), new Material("Horse2"), new Material("Horse3") };
		manager.Levels = new GameObject[3];
		// Every level is hidden and has a single Part1. Its Start lies at x 0, −5 and −10 for
		// levels 1 to 3, and its Target is always at (0, 0, 20), the truck's position.
		for (int i = 0; i < 3; i++)
		{
			manager.Levels[i] = Hidden(Make("Level" + (i + 1)));
			GameObject part = Hidden(Make("Part1", manager.Levels[i]));
			At(Make("Start", part), -5 * i, 0, 0);
			At(Make("Target", part), 0, 0, 20);
		}
		GameObject horse = Hidden(Make("Horse", typeof(CharacterController)));
		horse.tag = "Animal";
		// The horse is hidden, tagged Animal, and has its CharacterController switched off at
		// first.
		horse.GetComponent<CharacterController>().enabled = false;
		Make("Arab_HorseB1", Make("MSH", horse), typeof(SkinnedMeshRenderer));
		manager.Animals = new[] { horse };
		GameObject truck = At(Make("Truck"), 0, 0, 20);
		Make("man", truck);
		// The load trigger is a 4 by 3 by 6 box at the truck's own position, because Make zeroes
		// the local position.
		Box(Make("LoadTrigger", truck, typeof(AnimalLoadCollision)), true, 4, 3, 6);
		manager.Trucks = new[] { truck };
		manager.AnimalCam = Hidden(Make("AnimalCam", typeof(Camera)));
		Make("CanMove", typeof(CanMoveAnimal));

		GameObject intro = Make("Intro", typeof(LevelStartAnimation));
		// The farmer starts at x 20 and the player at x 11; their destinations are (20, 0, 15) and
		// (18, 0, 0).
		At(Make("Farmer", intro, typeof(NavMeshAgent), typeof(Animator)), 20, 0, 0);
		GameObject player = At(Make("Player", intro, typeof(NavMeshAgent)), 11, 0, 0);
		Tween<TweenPosition>(Make("Body", player)).to = new Vector3(0, 0.1f, 0);
		At(Make("FarmerDest", intro), 20, 0, 15);
		At(Make("PlayerDest", intro), 18, 0, 0);
		// Both dialogue clips last 4 seconds, unlike the 1-second default of Sound.
		Sound("PlayerReachedDialogue", intro, 4);
		Sound("FarmerReachedDialogue", intro, 4);

		GameObject ui = Make("UI");
		manager.Subtitles = Label("Subtitles", ui);
		manager.JoyStick = Hidden(Make("JoyStick", ui));
		manager.LoadingImage = Hidden(Make("Loading", ui, typeof(RawImage)));
		manager.BlackImage = Make("BlackImage", ui, typeof(Image)).GetComponent<Image>();
		manager.PauseBtn = Hidden(Make("PauseBtn", ui, typeof(Button)));
		manager.SkipBtn = Make("SkipBtn", ui, typeof(Button));
		AnimalUIManager panels = Make("AnimalUIManager", typeof(AnimalUIManager)).GetComponent<AnimalUIManager>();
		// AGM links the UI manager to the game manager built above.
		panels.AGM = manager;
		panels.PausePanel = Slide("PausePanel", ui);
		panels.briefingPopup = Slide("BriefingPopup", ui);
		panels.btnTap = Sound("BtnTap");
	}
}
