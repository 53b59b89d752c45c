using UnityEngine;

/// <summary>
/// On-screen touch pad. A touch that begins on the pad's texture drives position, from -1 to 1 on
/// each axis away from the texture's centre, until that touch ends.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
	public static bool joystickDisabled;

	public Vector2 position;

	private GUITexture gui;
	private int lastFingerId = -1;

	public void Awake()
	{
		gui = GetComponent<GUITexture>();
		joystickDisabled = false;
	}

	public void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && gui.HitTest(touch.position))
				lastFingerId = touch.fingerId;
			if (touch.fingerId != lastFingerId)
				continue;
			if (touch.phase == TouchPhase.Ended)
			{
				lastFingerId = -1;
				position = Vector2.zero;
			}
			else
			{
				Rect pad = gui.pixelInset;
				position = new Vector2(Mathf.Clamp((touch.position.x - pad.center.x) / (pad.width / 2), -1, 1),
					Mathf.Clamp((touch.position.y - pad.center.y) / (pad.height / 2), -1, 1));
			}
		}
	}

	/// <summary>
	/// Turns the pad off when the game ends.
	/// </summary>
	public void Disable()
	{
		gameObject.SetActive(false);
		joystickDisabled = true;
	}
}
