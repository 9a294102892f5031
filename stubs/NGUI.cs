// Stand-in for the NGUI kit (not NGUI): tweens, the popup list, localization and event delegates, with the
// members the game calls. Tweens run on real frame time, as pause panels slide in while time is stopped.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public float factor;
	int direction = 1;

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	public void Play(bool forward = true)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
		Apply(factor);
		// A tween ends after a single pass and disables itself; NGUI's UITweener can also loop or
		// ping-pong by its style.
		if (factor == (direction > 0 ? 1 : 0))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float f)
	{
		transform.localPosition = Vector3.Lerp(from, to, f);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to = Vector3.one;

	protected override void Apply(float f)
	{
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float f)
	{
		Vector3 e = Vector3.Lerp(from, to, f);
		transform.localRotation = Quaternion.Euler(e.x, e.y, e.z);
	}
}

public class TweenVolume : UITweener
{
	public float from, to = 1;

	protected override void Apply(float f)
	{
		GetComponent<AudioSource>().volume = Mathf.Lerp(from, to, f);
	}
}

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		callback = () => Engine.Invoke(target, methodName, null);
	}

	public static void Add(List<EventDelegate> list, Callback call)
	{
		list.Add(new EventDelegate(call));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			d.callback();
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selected;

	public string value
	{
		get { return selected; }
		set
		{
			if (selected == value)
				return;
			selected = value;
			current = this;
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>The player picking an entry of the open list.</summary>
	public void Pick(string item)
	{
		if (items.Contains(item))
			value = item;
	}
}

public static class Localization
{
	public static string[] knownLanguages;
	public static string language = "English";
}
