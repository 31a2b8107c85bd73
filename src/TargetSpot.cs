/*
 * One second after Start, shows the object if the round score is at least 500 and hides it
 * otherwise; the check runs only once.
 */
using UnityEngine;
public class TargetSpot : ALRORIOSingleton<TargetSpot>
{
    System.Collections.IEnumerator CR_CheckIfWeShouldEnableTargetSpot()
    {
        yield return new WaitForSeconds(1.0f);
        // A score of exactly 500 counts as enough, so the spot turns on.
        CheckIfTargetSpotShouldBeTurnedOn(ScoreSystem.I.roundScore >= 500);
    }

    void Start()
    {
        StartCoroutine(CR_CheckIfWeShouldEnableTargetSpot());
    }

    void OnEnable()
    {
    }

    public void CheckIfTargetSpotShouldBeTurnedOn(bool check)
    {
        Debug.Log("Enabled = :: " + check);
        ThisT.gameObject.SetActive(check);
    }
}
