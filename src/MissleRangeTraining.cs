/*
 * Each physics step, once the missile is at least Range units (140 by default) from the object
 * tagged Me, it spawns SmallExplossion and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MissleRangeTraining : MonoBehaviour {
	
	
	public static int Range = 140;
	public Transform MePlayer;
	public GameObject SmallExplossion;
	// Use this for initialization
	public void Start () {
		// The Me lookup runs once, and FixedUpdate relies on it having found an object.
		MePlayer = GameObject.FindGameObjectWithTag("Me").transform;
		
	}

	// Update is called once per frame
	public void FixedUpdate()
	{
		
		if(Vector3.Distance(transform.position , MePlayer.position) >= Range)
		{
			
			Instantiate(SmallExplossion, transform.position, Quaternion.identity);
			Destroy( gameObject);
			
			
		}
	}
}
