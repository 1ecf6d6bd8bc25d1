using UnityEngine.UI;

public class RecordFinishPopup : FinishPopup
{
  public Text scoreText;

  public void Configure(bool success, int score, int highscore)
  {
    Configure(success);
    scoreText.text = score + " / " + highscore;
  }
}
