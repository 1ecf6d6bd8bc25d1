using UnityEngine.UI;

public class FinishPopup : UnityEngine.MonoBehaviour
{
  public Button menuButton;
  public Text title;

  public void Configure(bool success)
  {
    title.text = Localization.GetText(success ? "win" : "lose");
  }
}
