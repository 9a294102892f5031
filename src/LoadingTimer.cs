using UnityEngine;

/// <summary>
/// Shared counter read by the main menu; when it is not zero the menu turns its music object on.
/// </summary>
public class LoadingTimer : MonoBehaviour
{
	public static int iterator;
}
