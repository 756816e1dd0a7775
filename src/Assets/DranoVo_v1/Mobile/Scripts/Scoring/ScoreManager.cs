/*
 * Sends each reported score to three reporters in turn: local storage, then Facebook, then Game
 * Center. The first ScoreManager to start becomes the kept instance and survives scene loads.
 * After a level load, any other copy destroys its GameObject. Start builds and initialises the
 * reporter list, so ReportScore must not be called before Start has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    //Status
    private List <ScoreInterface>       _scoreManagers;

    // Singleton
    private static ScoreManager _instance = null;

    public ScoreManager()
    {
    }

    protected void Start()
    {
        // Only the first instance to start claims the slot. A later copy still builds and
        // initialises its own list, then removes itself in OnLevelWasLoaded.
        if (_instance == null) _instance = this;

        _scoreManagers = 
            new List<ScoreInterface> 
            {
                new LocalScoreManager(),
                FacebookScoreManager.instance,
                GameCenterScoreManager.instance,
            };

        // Each reporter is initialised in list order, before any score can be sent.
        _scoreManagers.ForEach (
            delegate (ScoreInterface scoreManager) {scoreManager.Init ();});

        DontDestroyOnLoad(this);
    }

    private void OnLevelWasLoaded ()
    {
        if (_instance != null && _instance != this)
        {
            Destroy (this.gameObject);
        }
    }

    protected void OnDestroy()
    {
        // The list can still be null if the object is destroyed before Start runs. This guard
        // keeps Shutdown from running on an empty field.
        if (_scoreManagers == null) return;

        _scoreManagers.ForEach (
            delegate (ScoreInterface scoreManager) {scoreManager.Shutdown ();});
    }

    public void ReportScore(int __score)
    {
        // Scores are sent in list order, so the local PlayerPrefs write happens before the social
        // reporters get the score.
        _scoreManagers.ForEach(
            delegate (ScoreInterface scoreManager){scoreManager.ReportScore (__score);});
    }
}
