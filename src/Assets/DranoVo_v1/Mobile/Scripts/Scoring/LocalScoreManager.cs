/*
 * Stores one match result in PlayerPrefs. Each report can raise the stored best score, adds one to
 * the match count, and adds the score to the running total kept in Game.Instance before writing
 * that total out. It also adds the coins caught in the match to the stored coin total, then
 * flushes everything with one Save call. Init and Shutdown take no action here.
 */
using UnityEngine;

public class LocalScoreManager : ScoreInterface
{
    public LocalScoreManager () {}

    public void ReportScore ( int __score )
    {
        // Each counter starts at 0, so a missing key acts as 0. With no best score stored yet, a
        // score of 0 or less is therefore never written.
        int highestScore = 0;
        int totalCoins   = 0;
        int matchesPlayed = 0;

        // Total (Highest and Current) Score
        if (PlayerPrefs.HasKey(Constants.HIGHEST_SCORE_KEY))
        {
            highestScore = PlayerPrefs.GetInt(Constants.HIGHEST_SCORE_KEY);
        }

        // Worked example: with 120 stored, a report of 150 writes 150, while a report of 90 leaves
        // 120 in place.
        if (__score > highestScore) 
        {
            PlayerPrefs.SetInt (Constants.HIGHEST_SCORE_KEY, __score);
        }

        // Total Matches
        if (PlayerPrefs.HasKey(Constants.MATCHES_PLAYED_KEY)) {
            matchesPlayed = PlayerPrefs.GetInt (Constants.MATCHES_PLAYED_KEY);
        }

        matchesPlayed++;

        PlayerPrefs.SetInt (Constants.MATCHES_PLAYED_KEY, matchesPlayed);

        Game.Instance.currentScore += __score;

        PlayerPrefs.SetInt (Constants.CURRENT_SCORE_KEY, Game.Instance.currentScore);

        // Coins
        if (PlayerPrefs.HasKey (Constants.COINS_KEY)) 
        {
            totalCoins = PlayerPrefs.GetInt (Constants.COINS_KEY);
        }

        // The whole current value of Game.Instance.coinsCatched is added each time this runs.
        totalCoins += Game.Instance.coinsCatched;
        PlayerPrefs.SetInt (Constants.COINS_KEY, totalCoins);

        PlayerPrefs.Save ();
    }

    public void Init () 
    {
    }

    public void Shutdown()
    {

    }
}
