// The build list: each scene built in code with just the objects its scripts find by name, take by child
// index or get in public fields. Art is a named placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Maps build index to builder. Engine.Flush looks a pending level up here, destroys the root
	/// objects not kept, calls the builder, and then calls Awake on every object.
	/// </summary>
	public static Dictionary<int, Action> BuildList()
	{
		return new Dictionary<int, Action> 
		{
			{ 0, MainMenuScene }, { 1, LevelSelectionScene }, { 2, LifterSelectionScene }, { 3, HorseScene }, { 4, DriveScene }, { 5, PlaneScene }, { 6, DialogueScene }
		};
	}

	static GameObject Make(string name, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		// The parent is set first, so zeroing localPosition puts the object on its parent's
		// position. At then sets a world position.
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	static GameObject Make(string name, params Type[] types)
	{
		return Make(name, null, types);
	}

	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A box collider standing on the object's position.</summary>
	static GameObject Box(GameObject go, bool trigger, float x, float y, float z)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = trigger;
		box.size = new Vector3(x, y, z);
		// The centre is raised by half the height, so the box's bottom rests on the object. A box
		// of height 4 at y 0 spans y 0 to 4.
		box.center = new Vector3(0, y / 2, 0);
		return go;
	}

	static AudioSource Sound(string name, GameObject parent = null, float length = 1)
	{
		AudioSource source = Make(name, parent, typeof(AudioSource)).GetComponent<AudioSource>();
		// The clip takes the object's name and lasts 1 second unless a length is given.
		source.clip = new AudioClip(name, length);
		return source;
	}

	/// <summary>A tween that waits, as in the scene, for the script to play it.</summary>
	static T Tween<T>(GameObject go) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		// A disabled tween is passed over by the engine's Start and Update until a script enables
		// it.
		tween.enabled = false;
		return tween;
	}

	static GameObject Slide(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		// Every slide panel gets a waiting TweenPosition towards (0, 500, 0).
		Tween<TweenPosition>(go).to = new Vector3(0, 500, 0);
		return go;
	}

	static Text Label(string name, GameObject parent)
	{
		return Make(name, parent, typeof(Text)).GetComponent<Text>();
	}

	static void MainMenuScene()
	{
		Make("Main Camera", typeof(Camera), typeof(AudioListener));
		Sound("BtnTap");
		GameObject music = Make("BGsound", typeof(AudioSource), typeof(BGSoundScript));
		music.GetComponent<AudioSource>().clip = new AudioClip("Music", 120);
		GameObject canvas = Make("Canvas");
		GameObject buttons = Make("Buttons", canvas, typeof(ButtonScaleScript));
		Make("PlayBtn", buttons, typeof(Button));
		GameObject popup = Make("FeedbackPopup", canvas);
		// The popup starts at scale zero, matching its tween's from value.
		popup.transform.localScale = Vector3.zero;
		Tween<TweenScale>(popup).from = Vector3.zero;
		// The popup list gets a single item, "English", one of the languages Host.Main sets.
		Make("Language", canvas, typeof(UIPopupList), typeof(LanguageSelection)).GetComponent<UIPopupList>().items.Add("English");
		Make("Indicator", canvas, typeof(IndicatorScript));
		Make("MenuTruck", typeof(RotateScript));
		MainMenu menu = Make("MainMenu", typeof(MainMenu)).GetComponent<MainMenu>();
		menu.SoundBtn = Make("SoundBtn", buttons, typeof(RawImage));
		menu.SoundText = new[] { new Texture("SoundOff"), new Texture("SoundOn") };
		menu.feedbackPopup = popup;
		menu.Buttons = buttons;
		menu.BGSound = music;
		menu.LoadingImg = Hidden(Make("Loading", canvas, typeof(RawImage)));
	}

	static void LevelSelectionScene()
	{
		GameObject camera = Make("Main Camera", typeof(Camera), typeof(AudioListener));
		Sound("BtnTap");
		GameObject buttons = Make("LevelButtons");
		for (int i = 1; i <= 3; i++)
			Make("Lock", Make("Level" + i, buttons, typeof(Button)));
		LevelSelection selection = Make("LevelSelection", typeof(LevelSelection)).GetComponent<LevelSelection>();
		selection.LevelBtnParent = buttons;
		selection.loadingimage = Hidden(Make("Loading", typeof(RawImage)));
		selection.MainCamera = camera;
	}

	static void LifterSelectionScene()
	{
		Make("Main Camera", typeof(Camera), typeof(AudioListener));
		Sound("BtnTap");
		LifterSelection selection = Make("LifterSelection", typeof(LifterSelection)).GetComponent<LifterSelection>();
		selection.lifterPanel = Make("LifterPanel");
		selection.rightBtn = Make("RightBtn", typeof(Button));
		// The left button starts hidden and the right one shown.
		selection.leftBtn = Hidden(Make("LeftBtn", typeof(Button)));
		selection.lockImage = Make("Lock", typeof(RawImage));
		selection.unlockAll = Make("UnlockAllBtn", typeof(Button));
		selection.loadingimage = Hidden(Make("Loading", typeof(RawImage)));
	}
}
