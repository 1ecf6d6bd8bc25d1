/*
 * Runs a level scene: it wires the back button and the pause and finish popups, marks the level
 * visited, reports its start, and opens pause when the app loses focus, a banner ad is clicked or
 * an interstitial is shown. The isPauseInvoked and isFinishInvoked flags keep pause and finish
 * apart. InvokePause and InvokeFinish set a flag and schedule ShowPause or ShowFinish through
 * Invoke, and the popups' close listeners clear the flag again. The static instance is set in
 * Awake and cleared in OnDestroy.
 */
using AMAnalytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game : Main
{

  [Header("Dialogs")]
  public PopupPanel finishPopup;
  public PopupPanel pausePopup;

  [Header("Finish BackButton Logic")]
  public string menuButtonScene = "LevelsGrid";

  private static Game _instance;

  public static Game instance
  {
    get
    {
      return _instance;
    }
  }

  protected override void Awake()
  {
    base.Awake();
    _instance = this;
  }

  private bool started;

  protected override void Start()
  {
    base.Start();

    // By default, back schedules pause with no delay, subject to the flag checks in InvokePause.
    AddBackAction(() =>
    {
      InvokePause(0f);
    });

    // An empty menuButtonScene falls back to menuScene, so LoadCustomMenuScene then takes its
    // direct-load branch.
    if (menuButtonScene == string.Empty)
    {
      menuButtonScene = menuScene;
    }

    finishPopup.GetComponent<FinishPopup>().menuButton.onClick.AddListener(LoadCustomMenuScene);
    // After the finish popup opens, back also leads out through LoadCustomMenuScene.
    finishPopup.onOpenPanel.AddListener(() =>
    {
      AddBackAction(LoadCustomMenuScene);
    });

    // Clearing the flags on close is what lets a later pause or finish be scheduled again.
    pausePopup.onPanelClosed.AddListener(() =>
    {
      isPauseInvoked = false;
    });

    finishPopup.onPanelClosed.AddListener(() =>
    {
      isFinishInvoked = false;
    });

    // The score is reset only when entering level 0.
    if (LevelManager.instance.currentLevel == 0)
    {
      BaseProfile.instance.score = 0;
    }
    LevelManager.instance.currentLevelPrefs.visited = true;

    EventManager.StartLevel("Game/lvl" + LevelManager.instance.currentLevel, "classic");

    // These subscriptions are removed in OnDestroy and must stay paired with it.
    AMEvents.Ad.Banner.Click += PauseByBanner;
    AMEvents.Ad.Interstitial.Impression += PauseByBanner;

    // Until this point OnApplicationFocus refuses to open pause.
    started = true;
  }

  /// <summary>
  /// Time.timeScale is set back to 1 so the next scene does not inherit a changed scale. For a
  /// custom scene, the back actions are rebuilt with CreateActionList so that back in that scene
  /// loads menuScene.
  /// </summary>
  private void LoadCustomMenuScene()
  {
    Time.timeScale = 1;
    if (menuButtonScene == menuScene)
    {
      Application.LoadLevel(menuScene);
    }
    else
    {
      CreateActionList();
      AddBackAction(() =>
      {
        LoadSceneS(menuScene, false);
      });
      Application.LoadLevel(menuButtonScene);
    }
  }

  protected override void OnDestroy()
  {
    base.OnDestroy();
    _instance = null;

    AMEvents.Ad.Banner.Click -= PauseByBanner;
    AMEvents.Ad.Interstitial.Impression -= PauseByBanner;
  }

  /// <summary>
  /// Only focus loss acts, and it opens pause only when neither popup is showing or scheduled.
  /// </summary>
  void OnApplicationFocus(bool focus)
  {
    if (!focus)
    {
      if (started && !isPauseInvoked && !isFinishInvoked && !pausePopup.isShowing && !finishPopup.isShowing) {
        isPauseInvoked = true;
        pausePopup.OpenPanel(true);
      } else {
        Debug.LogError("Can't show pause!");
      }
    }
  }

  /// <summary>
  /// Makes the same checks as OnApplicationFocus, but without requiring started.
  /// </summary>
  void PauseByBanner()
  {
    Debug.Log("Pause by banner");
    if (pausePopup.isShowing || finishPopup.isShowing || isPauseInvoked || isFinishInvoked) {
      Debug.LogError("Can't show pause!");
      return;
    }
    isPauseInvoked = true;
    pausePopup.OpenPanel(true);
  }

  #region -Methods-

  private bool isPauseInvoked;
  private bool isFinishInvoked;

  /// <summary>
  /// Invoke ShowPause with delay.
  /// </summary>
  /// <param name="delay">Delay.</param>
  public void InvokePause(float delay)
  {
    // Either flag blocks: after InvokeFinish, pause cannot be scheduled until the finish popup
    // closes.
    if (isPauseInvoked || isFinishInvoked) return;
    isPauseInvoked = true;
    Invoke("ShowPause", delay);
  }

  /// <summary>
  /// Invoke ShowFinish with delay.
  /// </summary>
  /// <param name="delay">Delay.</param>
  public void InvokeFinish(float delay, bool success = false)
  {
    if (isFinishInvoked || isPauseInvoked) return;
    isFinishInvoked = true;
    LoadFinishData(success);
    // RemoveAllListeners keeps repeated finishes from stacking sound listeners, so one Win or Lose
    // sound plays per opening.
    finishPopup.onPanelOpened.RemoveAllListeners();
    finishPopup.onPanelOpened.AddListener(() =>
    {
      NTSound.GetSound(success ? "Win" : "Lose").PlayOneShot();
    });

    if (success) {
      EventManager.LevelWin("Game/lvl" + LevelManager.instance.currentLevel, "classic");
    } else {
      EventManager.LevelLose("Game/lvl" + LevelManager.instance.currentLevel, "classic");
    }

    Invoke("ShowFinish", delay);
  }


  /// <summary>
  /// The first component found in the order StarFinishPopup, RecordFinishPopup, FinishPopup is
  /// configured. If none is present, nothing is configured.
  /// </summary>
  protected virtual void LoadFinishData(bool success)
  {
    if (finishPopup.GetComponent<StarFinishPopup>())
    {
      finishPopup.GetComponent<StarFinishPopup>().Configure(success, LevelManager.instance.currentLevelPrefs.stars);
    }
    else if (finishPopup.GetComponent<RecordFinishPopup>())
    {
      finishPopup.GetComponent<RecordFinishPopup>().Configure(success, BaseProfile.instance.score, BaseProfile.instance.highscore);
    }
    else if (finishPopup.GetComponent<FinishPopup>())
    {
      finishPopup.GetComponent<FinishPopup>().Configure(success);
    }
  }


  /// <summary>
  /// Shows pause.
  /// </summary>
  public void ShowPause()
  {
    // Can also be called directly, so it sets the flag itself.
    if (pausePopup.isShowing || finishPopup.isShowing) {
      Debug.LogError("Can't show pause!");
      return;
    }
    isPauseInvoked = true;
    pausePopup.OpenPanel(false);
  }

  /// <summary>
  /// Shows finish.
  /// </summary>
  public void ShowFinish()
  {
    if (pausePopup.isShowing || finishPopup.isShowing) {
      Debug.LogError("Can't show finish!");
      return;
    }
    isFinishInvoked = true;
    finishPopup.OpenPanel(false);
  }

  #endregion
}
