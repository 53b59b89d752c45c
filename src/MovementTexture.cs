/*
 * Destroys its own object as soon as any touch begins inside the screen area of MovementTex,
 * checking every active touch each frame.
 */
using UnityEngine;

[System.Serializable]
public class MovementTexture : MonoBehaviour {
	public GUITexture MovementTex;
	public void Update() {
			int	 i = 0;
		
			Touch[] myTouches = Input.touches;

			for( i = 0; i < myTouches.Length; i ++ )
			{
				if(myTouches[i].phase == TouchPhase.Began){
					if(MovementTex.HitTest(myTouches[i].position)){
						Destroy(gameObject);
					}
				}
			}
	}
}
