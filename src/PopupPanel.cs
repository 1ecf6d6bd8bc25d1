using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A dialog. While it shows, game time stops.
/// </summary>
public class PopupPanel : MonoBehaviour
{
  public UnityEvent onOpenPanel = new UnityEvent();
  public UnityEvent onPanelOpened = new UnityEvent();
  public UnityEvent onPanelClosed = new UnityEvent();

  public bool isShowing
  {
    get
    {
      return gameObject.activeSelf;
    }
  }

  public void OpenPanel(bool flag)
  {
    onOpenPanel.Invoke();
    gameObject.SetActive(true);
    Time.timeScale = 0;
    onPanelOpened.Invoke();
  }

  public void ClosePanel()
  {
    gameObject.SetActive(false);
    Time.timeScale = 1;
    onPanelClosed.Invoke();
  }
}
