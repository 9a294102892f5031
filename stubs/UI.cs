// Stand-in for Unity's UI components (not Unity): they keep the values the game sets; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public float alpha = 1;
		float fadeFrom, fadeTo, fadeTime, faded = -1;

		/// <summary>Fades alpha to the target over the duration, in game time: the game never asks for real time.</summary>
		public void CrossFadeAlpha(float target, float duration, bool ignoreTimeScale)
		{
			fadeFrom = alpha;
			fadeTo = target;
			fadeTime = duration;
			faded = 0;
		}

		void Update()
		{
			if (faded < 0)
				return;
			faded += Time.deltaTime;
			alpha = Mathf.Lerp(fadeFrom, fadeTo, fadeTime > 0 ? faded / fadeTime : 1);
			if (faded >= fadeTime)
				faded = -1;
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Slider : MonoBehaviour
	{
		public float minValue, maxValue = 1;
		float current;

		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
