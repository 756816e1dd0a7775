using System.Collections.Generic;

public class GlobalComboHandler {

	public static List<BallCombo> sequenceList = new List<BallCombo>();

	// The combo that the overview's movie shows
	public static int movieIndex = 0;

	public List<BallCombo> comboList {
		get { return sequenceList; }
	}

	public static void InitMovie() {
		movieIndex = 0;
	}
}
