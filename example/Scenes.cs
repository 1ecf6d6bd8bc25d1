// Does Unity's part for the scenes: builds each one in code when it loads, as its scene file would.
// Sprites are blank placeholders with names.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
  public static void Build(string scene)
  {
    if (scene == "Menu") BuildMenu();
    if (scene == "LevelsGrid") Add<Main>("levels");
    if (scene == "Game") BuildGame();
    if (scene == "kiss") BuildKiss();
  }

  private static T Add<T>(string name, GameObject parent = null) where T : Component, new() =>
    new GameObject(name) { parent = parent }.AddComponent<T>();

  private static Sprite Blank(string name) => new Sprite { name = name };

  private static PopupPanel Popup(string name)
  {
    var popup = Add<PopupPanel>(name);
    popup.gameObject.SetActive(false);
    Add<Button>(name + "_close", popup.gameObject).onClick.AddListener(popup.ClosePanel);
    return popup;
  }

  private static void BuildMenu()
  {
    var menu = Add<Menu>("menu");
    menu.playButton = Add<Button>("play");
    menu.settingsButton = Add<Button>("settings");
    menu.soundPanel = Popup("sound");
  }

  private static T BuildLevel<T>() where T : Game, new()
  {
    var game = Add<T>("game");
    game.pausePopup = Popup("pause");
    game.finishPopup = Popup("finish");
    var finish = game.finishPopup.gameObject.AddComponent<FinishPopup>();
    finish.menuButton = Add<Button>("finish_menu", finish.gameObject);
    finish.title = Add<Text>("finish_title", finish.gameObject);
    Add<NTSound>("Win").gameObject.AddComponent<AudioSource>();
    Add<NTSound>("Lose").gameObject.AddComponent<AudioSource>();
    return game;
  }

  private static void BuildGame()
  {
    var game = BuildLevel<MyGame>();
    game.progress = Add<Slider>("progress");
    game.myButton = Add<Button>("myButton");
    game.letter_btn = Add<Button>("letter_btn");
    game.letter_btn.gameObject.SetActive(false);
    game.vopros = new GameObject("vopros");
    game.vopros.GetComponent<RectTransform>().scale = new Vector2(0, 0);
    var questions = game.vopros.AddComponent<voprosy>();
    questions.yes = Add<Button>("yes", game.vopros);
    questions.NoButton = Add<Button>("no", game.vopros);
    questions.text = Add<Text>("question", game.vopros);
    questions.text.text = "Do you like me?";
    Add<Animator>("boy");
    Add<Image>("podlojka");
    foreach (var part in new[] { "hair", "shoes", "skirt", "shirt" })
    {
      var clothes = Add<dress>("b_" + part);
      clothes.gameObject.AddComponent<Button>();
      clothes.gameObject.AddComponent<Image>();
      clothes.imgs = new[] { Blank(part + "0"), Blank(part + "1"), Blank(part + "2") };
      clothes.dress_img = Add<Image>(part);
      clothes.dress_img.sprite = clothes.imgs[0];
    }
    var tree = Add<test_>("tree");
    tree.gameObject.AddComponent<Image>().sprite = Blank("tree");
    tree.AppleSprite = Blank("apple");
    Add<Collider2D>("apple");
  }

  private static void BuildKiss()
  {
    var game = BuildLevel<kiss>();
    game.progress = Add<Slider>("progress");
    game.prep = Add<Animator>("teacher");
    game.prep.gameObject.AddComponent<Image>().sprite = Blank("teacher");
    game.fallbackSprite = Blank("teacher_looking");
    var teacher = game.prep.gameObject.AddComponent<prepod>();
    teacher.warning = Add<Image>("warning");
    teacher.warning.enabled = false;
    teacher.speech = Add<AudioSource>("speech");
    var couple = Add<KissInteraction>("couple");
    couple.para = couple.gameObject.AddComponent<Image>();
    couple.kiss_img1 = couple.para.sprite = Blank("couple");
    couple.kiss_img2 = Blank("couple_kissing");
    couple.skiss = Add<AudioSource>("short_kiss");
    couple.lkiss = Add<AudioSource>("long_kiss");
  }
}
