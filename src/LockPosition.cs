using UnityEngine;

public class LockPosition : MonoBehaviour {
	
	float lockPos = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	this.transform.rotation = Quaternion.Euler(lockPos, lockPos, lockPos);
	}
}
