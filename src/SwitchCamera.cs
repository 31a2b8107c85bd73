using UnityEngine;

public class SwitchCamera : ALRORIOSingleton<SwitchCamera>
{
	public GameObject[] cams;		// All the cameras
	public GameObject previousCam;	// used for changing cameras
	private int camIndex;			// Index used to loop through cams list

    public void Start()
    {
        // Slot 0 is always replaced by the camera tagged MainCamera, whatever was assigned to it
        // before.
        cams[0] = GameObject.FindGameObjectWithTag("MainCamera");
        previousCam = cams[0];
    }

    void Update()
    {
        // Debug: Press right mouse button to swap cameras
        if (Input.GetMouseButtonDown(1))
        {
            // Wraps back to the first camera, e.g. with three cameras the index goes 0, 1, 2, 0.
            if (camIndex < cams.Length - 1)
            {
                camIndex++;
            }
            else
            {
                camIndex = 0;
            }
            previousCam.SetActive(false);
			// Changes cameras
            previousCam = cams[camIndex];
            cams[camIndex].SetActive(true);
        } 
    }
}
