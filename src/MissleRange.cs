/*
 * Each physics step, once the missile is Range units or farther from the object tagged Me, it
 * spawns SmallExplossion at its own position and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class MissleRange : MonoBehaviour {
	public Transform MePlayer;
	public GameObject SmallExplossion;
	public string ShootForceMemory;
	
	// Use this for initialization

	public static int Range = 250;
	public void Start () {
		MePlayer = GameObject.FindGameObjectWithTag("Me").transform;
	}
	
	public void Awake () {
		
	}
	
	// Update is called once per frame
	public void FixedUpdate () {
		if(Vector3.Distance(transform.position , MePlayer.position) >= Range)
		{
			Instantiate(SmallExplossion, transform.position, Quaternion.identity);
			Destroy( gameObject);
		}
	}
}
