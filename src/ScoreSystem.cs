using UnityEngine;

public class ScoreSystem : ALRORIOSingleton<ScoreSystem>
{
    public int roundScore;

    public void AddScore(int amount)
    {
        roundScore += amount;
        TargetSpot.I.CheckIfTargetSpotShouldBeTurnedOn(roundScore >= 500);
        // The best round on this machine is kept for the high score table.
        if (roundScore > PlayerPrefs.GetFloat("Highscore"))
        {
            PlayerPrefs.SetFloat("Highscore", roundScore);
        }
    }
}
