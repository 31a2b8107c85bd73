using UnityEngine;

public class HelicopterRotar : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 750 degrees per second about local Y, independent of frame rate.
		transform.Rotate (0,750 * Time.deltaTime, 0);
	}


}
