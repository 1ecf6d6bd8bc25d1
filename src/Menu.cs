/*
 * Sets up the main menu: settings opens the sound panel, and Play picks a scene from the
 * first-launch setting and levelsSceneType.
 */
using UnityEngine.UI;

public class Menu : Main
{
  public string customLevelsScene;

  [UnityEngine.Header("Menu")]
  public Button playButton;
  public Button settingsButton;

  public PopupPanel soundPanel;

  [UnityEngine.Header("Levels Type")]
  public bool loadGameAtFirstLaunch = true;
  public LevelsSceneType levelsSceneType = LevelsSceneType.LevelsGrid;
  public enum LevelsSceneType
  {
    None, LevelsGrid, Custom
  };

  protected override void Start()
  {
    base.Start();
    playButton.onClick.AddListener(delegate
    {
      // On a first launch with loadGameAtFirstLaunch set, the levels screen is skipped and level 0
      // of the game scene loads.
      if (loadGameAtFirstLaunch && BaseProfile.instance.firstLaunch)
      {
        UnityEngine.Debug.Log("first launch, loading Game");
        LevelManager.instance.currentLevel = 0;
        LoadSceneS(gameScene, false);
        return;
      }
      string levelsScene;
      if (levelsSceneType == LevelsSceneType.None)
      {
        levelsScene = gameScene;
      }
      else
      {
        if (levelsSceneType == LevelsSceneType.Custom)
        {
          levelsScene = customLevelsScene;
        }
        else
        {
          // LevelsGrid loads the scene named by the enum's text, "LevelsGrid".
          levelsScene = levelsSceneType.ToString();
        }
      }
      LoadSceneS(levelsScene, false);
    });
    settingsButton.onClick.AddListener(delegate
    {
      soundPanel.OpenPanel(false);
    });
  }
}
