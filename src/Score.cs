/*
 * Writes the static CurrentScore into ScoreText each frame, so other scripts only set the number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class Score : MonoBehaviour
{
	[NonSerialized]
	public static System.Int32 CurrentScore;
	public Text ScoreText;
	
	void Start()
	{
	}
	
	void Update()
	{
		ScoreText.text="" + CurrentScore;
	}

}
