using UnityEngine;

/// <summary>
/// Only logs bullet hits; no damage is applied.
/// </summary>
public class Helicopter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Bullet")
		{
			Debug.Log("Hitting Helicopter");
		}
	}
}
