/*
 * Displays the integer score in the first BitmapText on this object or its children, rewriting it
 * every frame. Start needs at least two such BitmapTexts, because it takes the second one as the
 * name label.
 */
using UnityEngine;

public class ScorePod : MonoBehaviour
{	
    // Elements
    private BitmapText  scoreText;
    private BitmapText  scoreName;
    private SpriteImage scoreType;

    //Status
    int score;

    protected void Start ()
    {
	    scoreText = GetComponentInChildren<BitmapText> ();
        scoreName = GetComponentsInChildren<BitmapText>() [1];

        // Initialize View
        scoreText.Text = score.ToString();
    }

	protected void Update ()
	{
        scoreText.Text = score.ToString();
	}
}
