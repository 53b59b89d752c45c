using UnityEngine;

/// <summary>
/// The in-game button manager; pickups clear its pressed flag.
/// </summary>
public class Manager : MonoBehaviour
{
	public static bool ButtonPressed;
}
