using UnityEngine;

public class quality : MonoBehaviour
{
/// <summary>
/// Stored values 1, 2 and 3 select quality levels 0, 3 and 1. Any other value, including a missing
/// key, leaves the level unchanged.
/// </summary>
public void Awake ()
{
//1-High Quality 2-Good Quality 3-Low Quality

	if(PlayerPrefs.GetInt("Quality") == 1)
	{
		QualitySettings.SetQualityLevel(0);
	}else if(PlayerPrefs.GetInt("Quality") == 3)
	{
		QualitySettings.SetQualityLevel(1);
	}else if(PlayerPrefs.GetInt("Quality") == 2)
	{
		QualitySettings.SetQualityLevel(3);
	}


}

public void HighQuality ()
{
	QualitySettings.SetQualityLevel(0);
	PlayerPrefs.SetInt("Quality", 1); //Performance high quality
}

public void GoodQuality ()
{

	QualitySettings.SetQualityLevel(3);
	PlayerPrefs.SetInt("Quality", 2); //Performance Medium quality
}

public void LowQuality ()
{
	QualitySettings.SetQualityLevel(1);
	PlayerPrefs.SetInt("Quality", 3); //Performance low quality
}
}
