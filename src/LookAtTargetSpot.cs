/*
 * Singleton that turns this object to face the object named TargetSpot[S] once GetTargetSpot has
 * found it, but only while the two are more than 5 units apart.
 */
using UnityEngine;

public class LookAtTargetSpot : BMBSingleton<LookAtTargetSpot> {

    public GameObject _targetSpot;
    private float distance;

    // Use this for initialization
    void Start ()
	{
		
	}

    public void GetTargetSpot()
    {
        // GameObject.Find returns null when no active object has this name, and Update then does
        // nothing.
        _targetSpot =  GameObject.Find("TargetSpot[S]");
    }
	
	// Update is called once per frame
	void Update ()
	{
	    gameObject.SetActive(true);

        if(_targetSpot == null)
            return;

	    distance = Vector3.Distance(transform.position, _targetSpot.transform.position);

	    if (distance > 5f)
	    {
            transform.LookAt(_targetSpot.transform.position);
            
	    }
    }

}
