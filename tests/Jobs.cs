using System;
using Object = UnityEngine.Object;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
  private readonly StringWriter log = new StringWriter();

  public Jobs()
  {
    foreach (var g in GameObject.all.ToArray()) Object.Destroy(g);
    Time.timeScale = 1;
    Console.SetOut(log);
  }

  private static void Load(string scene, Action setUp = null)
  {
    PlayerLoop.buildScene = name =>
    {
      Scenes.Build(name);
      setUp?.Invoke();
      PlayerLoop.buildScene = Scenes.Build;
    };
    Application.LoadLevel(scene);
    PlayerLoop.Frame();
  }

  private static void Run(params string[] commands)
  {
    foreach (var command in commands) Host.Run(command);
  }

  private static void RunFor(float seconds) => Run("frames " + (int)(seconds * 60));

  private static T Get<T>(string name) where T : Component => GameObject.all.First(g => g.name == name).GetComponent<T>();

  private static bool Showing(string popup) => Get<PopupPanel>(popup).isShowing;

  private string Log => log.ToString();

  private int Count(string text) => Log.Split(text).Length - 1;

  [Theory]
  [InlineData(true, Menu.LevelsSceneType.Custom, "Scene Game")]
  [InlineData(false, Menu.LevelsSceneType.None, "Scene Game")]
  [InlineData(false, Menu.LevelsSceneType.LevelsGrid, "Scene LevelsGrid")]
  [InlineData(false, Menu.LevelsSceneType.Custom, "Scene kiss")]
  public void PlayOpensTheGameAtFirstLaunchElseTheLevelsScene(bool firstLaunch, Menu.LevelsSceneType type, string scene)
  {
    Load("Menu", () =>
    {
      Get<Menu>("menu").levelsSceneType = type;
      Get<Menu>("menu").customLevelsScene = "kiss";
    });
    BaseProfile.instance.firstLaunch = firstLaunch;
    LevelManager.instance.currentLevel = 3;
    Run("click play");
    Assert.Contains(scene, Log);
    Assert.Equal(firstLaunch ? 0 : 3, LevelManager.instance.currentLevel);
  }

  [Fact]
  public void SettingsOpensTheSoundPanel()
  {
    Load("Menu");
    Run("click settings");
    Assert.True(Showing("sound"));
  }

  [Fact]
  public void ALevelStartsAndIsSavedAsVisited()
  {
    LevelManager.instance.currentLevel = 0;
    LevelManager.instance.currentLevelPrefs.visited = false;
    BaseProfile.instance.score = 5;
    Load("Game");
    Assert.Equal(0, BaseProfile.instance.score);
    Assert.True(LevelManager.instance.currentLevelPrefs.visited);
    Assert.Contains("StartLevel Game/lvl0 classic", Log);
  }

  [Fact]
  public void BackPausesAgainOnceThePauseIsClosed()
  {
    Load("Game");
    Run("back", "frames 1", "click pause_close", "back", "frames 1");
    Assert.True(Showing("pause"));
    Assert.Equal(0, Time.timeScale);
  }

  [Fact]
  public void FocusLossAndAdsPauseUnlessADialogIsDue()
  {
    Load("Game");
    foreach (var command in new[] { "focus off", "ad banner", "ad interstitial" })
    {
      Run(command);
      Assert.True(Showing("pause"));
      Run("click pause_close");
    }
    Game.instance.InvokeFinish(1);
    Run("focus off", "ad banner");
    Assert.Equal(2, Count("Can't show pause!"));
  }

  [Fact]
  public void FinishOpensAfterItsDelayThenBackLeadsThroughTheLevelsGridToTheMenu()
  {
    Load("Game");
    Game.instance.InvokeFinish(0.5f, true);
    Assert.Contains("LevelWin Game/lvl", Log);
    RunFor(0.45f);
    Assert.False(Showing("finish"));
    RunFor(0.1f);
    Assert.Equal("You did it!", Get<Text>("finish_title").text);
    Assert.Contains("Sound Win", Log);
    Run("back", "back");
    Assert.EndsWith("Scene LevelsGrid\nScene Menu\n", Log);
  }

  [Fact]
  public void AnEmptyMenuButtonSceneLeadsStraightToTheMenu()
  {
    Load("Game", () => Get<Game>("game").menuButtonScene = "");
    Game.instance.InvokeFinish(0);
    Run("frames 1", "click finish_menu");
    Assert.EndsWith("Scene Menu\n", Log);
  }

  [Theory]
  [InlineData(true)]
  [InlineData(false)]
  public void FinishConfiguresTheStarPopupElseTheRecordOneElseThePlainOne(bool star)
  {
    PlayerPrefs.SetInt("level0stars", 2);
    LevelManager.instance.currentLevel = 0;
    Load("Game");
    var popup = Get<FinishPopup>("finish").gameObject;
    var record = popup.AddComponent<RecordFinishPopup>();
    record.title = record.scoreText = popup.AddComponent<Text>();
    var stars = popup.AddComponent<StarFinishPopup>();
    stars.title = stars.starsText = popup.AddComponent<Text>();
    if (!star) Object.Destroy(stars);
    Game.instance.InvokeFinish(0, true);
    Assert.Null(Get<Text>("finish_title").text);
    Assert.Equal(star ? null : "0 / " + BaseProfile.instance.highscore, record.scoreText.text);
    Assert.Equal(star ? "**" : null, stars.starsText.text);
  }

  [Fact]
  public void PauseAndFinishRefuseEachOther()
  {
    Load("Game");
    Game.instance.InvokeFinish(1);
    Run("back", "frames 70");
    Assert.False(Showing("pause"));
    Load("Game");
    Run("back");
    Game.instance.InvokeFinish(0);
    Run("frames 2");
    Assert.Equal(1, Count("LevelLose"));
    Assert.False(Showing("finish"));
  }

  [Fact]
  public void EachClothesClickShowsTheNextSprite()
  {
    Load("Game");
    foreach (var sprite in new[] { "hair1", "hair2", "hair0", "hair1" })
    {
      Run("click b_hair");
      Assert.Equal(sprite, Get<Image>("hair").sprite.name);
    }
  }

  [Fact]
  public void StageOneShowsTheLetterFadesTheClothesAndFillsProgressHalfway()
  {
    Load("Game");
    Run("click myButton");
    Assert.True(Get<Animator>("boy").GetBool("letter"));
    Assert.Null(GameObject.Find("myButton"));
    RunFor(0.25f);
    Assert.Null(GameObject.Find("podlojka"));
    Assert.Equal(0, Get<Image>("b_shirt").alpha);
    Run("frames 60", "click letter_btn");
    Assert.Equal(0.51f, Get<Slider>("progress").value, 0.001f);
  }

  [Fact]
  public void TheLetterScalesTheQuestionsUpElastically()
  {
    Load("Game");
    Run("click myButton", "click letter_btn", "frames 8");
    Assert.True(Get<RectTransform>("vopros").scale.x > 1);
    Run("frames 60");
    Assert.Equal(1, Get<RectTransform>("vopros").scale.y);
  }

  [Fact]
  public void YesAsksTheSecondQuestionThenLoadsTheKissSceneAndNoStartsOver()
  {
    Load("Game");
    var first = Game.instance;
    Run("click no");
    Assert.NotSame(first, Game.instance);
    Run("click yes", "frames 90");
    Assert.Equal(Localization.GetText("v2"), Get<Text>("question").text);
    Assert.Equal(0.76f, Get<Slider>("progress").value, 0.001f);
    Run("click yes", "frames 30");
    Assert.IsType<kiss>(Game.instance);
  }

  [Fact]
  public void HoldingTheCoupleKissesFasterTheLongerItLasts()
  {
    Load("kiss");
    GameObject.Find("couple").SendMessage("OnMouseDown");
    Assert.Equal("couple_kissing", Get<Image>("couple").sprite.name);
    Run("hold couple 10");
    var shortHold = Get<Slider>("progress").value;
    Assert.DoesNotContain("long_kiss", Log);
    Run("hold couple 30");
    Assert.Contains("Sound long_kiss", Log);
    Assert.True(Get<Slider>("progress").value > 4 * shortHold);
    Assert.False(Get<AudioSource>("long_kiss").isPlaying);
    Time.timeScale = 0;
    Run("hold couple 1");
    Assert.Equal("couple", Get<Image>("couple").sprite.name);
  }

  [Fact]
  public void FullProgressWins()
  {
    Load("kiss");
    Get<Slider>("progress").value = 1;
    Run("frames 2");
    Assert.Contains("LevelWin", Log);
    Assert.True(Showing("finish"));
  }

  [Fact]
  public void TheTeacherTurnsAngryInPhasesThatStopWithGameTime()
  {
    Load("kiss");
    var teacher = Get<Animator>("teacher");
    RunFor(6.5f);
    Assert.False(Get<Image>("warning").enabled);
    RunFor(0.2f);
    Assert.True(Get<Image>("warning").enabled);
    RunFor(0.35f);
    Assert.True(teacher.GetBool("angry"));
    Assert.False(Get<Image>("warning").enabled || Get<AudioSource>("speech").isPlaying);
    RunFor(3.3f);
    Assert.True(Get<AudioSource>("speech").isPlaying);
    Time.timeScale = 0;
    RunFor(6);
    Assert.False(teacher.GetBool("angry"));
  }

  [Fact]
  public void KissingWhileTheTeacherIsAngryLoses()
  {
    Load("kiss");
    RunFor(7.1f);
    Run("hold couple 1");
    Assert.False(Get<Animator>("teacher").enabled);
    Assert.Equal("teacher_looking", Get<Image>("teacher").sprite.name);
    RunFor(0.25f);
    Assert.False(Showing("finish"));
    RunFor(0.1f);
    Assert.Equal("Caught!", Get<Text>("finish_title").text);
  }

  [Fact]
  public void OnlyTheAppleLeavingTheTriggerAfterActivateSwapsTheSprite()
  {
    Load("Game");
    new GameObject("pear").AddComponent<Collider2D>();
    Run("send tree OnTriggerExit2D apple", "send tree Activate", "send tree OnTriggerExit2D pear");
    Assert.Equal("tree", Get<Image>("tree").sprite.name);
    Run("send tree OnTriggerExit2D apple");
    Assert.Equal("apple", Get<Image>("tree").sprite.name);
  }
}
