using UnityEngine;

/// <summary>
/// This script lets you create a nice pop-up list of available languages, with flags next to them.
/// The component should be placed on the same object the UIPopupList is on.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;
	
	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		// Without known languages, the popup keeps the items set on it.
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
			{
				mList.items.Add(Localization.knownLanguages[i]);
			}
			mList.value = Localization.language;
		}

		EventDelegate.Add(mList.onChange, OnChange);
	}

	void OnChange ()
	{
		// UIPopupList.current is the list that raised this change.
		Localization.language = UIPopupList.current.value;
	}
}
