using UnityEngine.UI;

public class StarFinishPopup : FinishPopup
{
  public Text starsText;

  public void Configure(bool success, int stars)
  {
    Configure(success);
    starsText.text = new string('*', stars);
  }
}
