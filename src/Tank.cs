using UnityEngine;

public class Tank : ALRORIOSingleton<Tank>
{

    void Update()
    {
        
        // Only cast a ray if the mouse isn't hovering over anything
        if (!UICamera.hoveredObject)
        {

            // Create a ray to determine mouse position in the world
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // Create a raycast hit object
            hit = new RaycastHit();

            // See if we hit an object with our raycast
            if (Physics.Raycast(ray, out hit))
            {
                // When the ray misses, lookTarget keeps its last value.
                lookTarget = hit.point; // World position of the hit
            }

            // Determine a rotation for our turret based on our lookTarget
            Vector3 rotHeading = lookTarget - turret.transform.position;
            Quaternion rotTarget = Quaternion.LookRotation(rotHeading);
            // turnSpeed is in degrees per second, e.g. 10 at 50 fps gives 0.2 degrees per frame.
            float rotation = turnSpeed * Time.deltaTime; // * Time.deltaTime to make the rotation independent of frame rate

            // Dropping x and z keeps only the y and w parts, so the turret turns about the
            // vertical axis.
            rotTarget.x = 0.0f;
            rotTarget.z = 0.0f;

            turret.transform.rotation = Quaternion.RotateTowards(turret.transform.rotation, rotTarget, rotation);

            CheckTurretAngle();

            if (Input.GetKeyDown(KeyCode.Mouse0) && canFire)
            {
                StartCoroutine(CR_FireCannon());
            }
        }
    }

	System.Collections.IEnumerator CR_FireCannon()
	{
		// Fires only once the turret is within 5 degrees of the aim direction.
		if (CheckTurretAngle() <= 5.0f)
		{
			Instantiate(explosion, lookTarget, Quaternion.identity);
			AudioSource.PlayClipAtPoint(explosionSound, lookTarget);
			canFire = true;
		}
		else
		{
			// Not aimed yet, so wait a frame and retry in a fresh coroutine.
			yield return new WaitForEndOfFrame();
                StartCoroutine(CR_FireCannon());
                if (CheckTurretAngle() >= 5.0f)
                {
                    canFire = false;
                }
		}
	}

    float CheckTurretAngle()
    {

        // The aim direction is measured from the tank's own position, not from the turret.
        Vector3 tankAimDir = lookTarget - transform.position;
        Vector3 tankCurrentDir = turret.transform.forward;
        float angle = Vector3.Angle(tankAimDir, tankCurrentDir);

        Debug.Log("Angle is  ||||  " + angle);

        return angle;
    }

    public GameObject turret;
    public float turnSpeed = 10.0f;            // Speed of turret rotation
    Vector3 lookTarget;                        // Direction for our turret to aim at
    public GameObject explosion;               // Prefab for explosion
    public AudioClip explosionSound;           // Sound of explosion
    public bool canFire = true;                // Can tank fire?
    Ray ray;                                   // Define a ray for raycasting
    RaycastHit hit;                            // Define a RaycastHit object for raycasting
}
