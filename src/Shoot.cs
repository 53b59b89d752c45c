using UnityEngine;

/// <summary>
/// The player's rocket launcher; the other scripts share its rocket count.
/// </summary>
public class Shoot : MonoBehaviour
{
	public static int bulletsNum;
}
