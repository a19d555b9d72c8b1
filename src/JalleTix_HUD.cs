using UnityEngine;

public class JalleTix_HUD : MonoBehaviour {

	public SpriteText ScoreRecieveFX;
	
	/// <summary>
	/// Shows the amount with a leading "+", then the text.
	/// </summary>
	public void ShowScoreRecieveFX(int score, string text)
	{
	ScoreRecieveFX.Text = "+" + score + text;
	}
}
