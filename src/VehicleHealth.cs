using UnityEngine;

//
// This class handles collision and health of whatever gameObject this script is attached to
//

public class VehicleHealth : ALRORIOList<VehicleHealth>
{
    public GameObject flames;             // Gameobject to enable for flames
    bool hitBefore;                       // Hit before bool

	void OnTriggerEnter(Collider col)
	{
		// hitBefore limits flames and score to the first explosion until Reset is called.
		if (col.collider.tag == "Explosion" && !hitBefore)
		{
            Debug.Log("We got hit!");
			EnableFlames();
            AddScore();
            HasBeenHit();
		}
	}

    void HasBeenHit()
    {
        hitBefore = true;
    }

    void ResetHitBool()
    {
        hitBefore = false;
    }

	void EnableFlames()
	{
		flames.SetActive(true);
	}

	void DisableFlames()
	{
		flames.SetActive(false);
	}

    /// <summary>
    /// Scores 500, the same amount TargetSpot checks the round score against.
    /// </summary>
    void AddScore()
    {
        // When called, add 500 points to our roundscore in our scoreSystem singleton
        ScoreSystem.I.AddScore(500);
    }

    /// <summary>
    /// Clears flames and the hit flag so the vehicle can be hit and scored again.
    /// </summary>
    public void Reset()
    {
        DisableFlames();
        ResetHitBool();
    }
}
