/*
 * Flips this object's local x position every _toggleTime seconds, forever, so the light jumps
 * between two mirrored spots.
 */
using System.Collections;
using UnityEngine;

public class AmbulanceLight : BMB
{

    [SerializeField]
    private float _toggleTime = 0.5f;

	// Use this for initialization
	private void Start ()
	{
	    StartCoroutine(CR_LightToggle());
	}

    private IEnumerator CR_LightToggle()
    {
        while (true)
        {
            yield return new WaitForSeconds(_toggleTime);

            // Negating x swaps sides, so 0.3 becomes -0.3 and then 0.3 again on the next tick.
            ThisT.localPosition = new Vector3(-ThisT.localPosition.x, ThisT.localPosition.y, ThisT.localPosition.z);

        }
    }
}
