/*
 * Keeps one camera from the cameras array enabled. Start enables the first camera, and each press
 * of C moves to the next one, wrapping back to index 0 after the last.
 */
using UnityEngine;

public class CurrentCamera : MonoBehaviour
{

    public Camera[] cameras;
    public int cameraIndex;

    public void Start()
    {
        cameraIndex = 0;

        foreach (var cam in cameras)
        {
            cam.enabled = false;
        }
        // If the array is empty, this index throws.
        cameras[cameraIndex].enabled = true;
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.C))
        {
            NextCam();
        }
    }

    /// <summary>
    /// Disables every camera, then enables the one at cameraIndex, logging its enabled state before
    /// and after.
    /// </summary>
    void SetCamera()
    {

        foreach (var cam in cameras)
        {
            cam.enabled = false;
        }
        Debug.Log(cameras[cameraIndex].enabled);
        cameras[cameraIndex].enabled = true;
        Debug.Log(cameras[cameraIndex].enabled);

    }

    void NextCam()
    {

        // With 3 cameras, index 2 wraps to 0, while 0 becomes 1.
        if (cameraIndex >= cameras.Length - 1)
        {
            cameraIndex = 0;
            SetCamera();
        }
        else
        {
            cameraIndex++;
            SetCamera();
        }
    }
}
