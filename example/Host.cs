// Does Unity's part for the player: hands on each command as input, then runs one frame.
using System;
using System.Linq;
using AMAnalytics;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
  public static void Run(string command)
  {
    var word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (word[0])
    {
      case "click":
        Find(word[1]).GetComponent<Button>().onClick.Invoke();
        break;
      case "frames":
        for (var i = 1; i < int.Parse(word[1]); i++) PlayerLoop.Frame();
        break;
      case "back":
        Input.keyDown = KeyCode.Escape;
        break;
      case "hold":
        var held = Find(word[1]);
        held.SendMessage("OnMouseDown");
        for (var i = 0; i < int.Parse(word[2]); i++)
        {
          held.SendMessage("OnMouseDrag");
          PlayerLoop.Frame();
        }
        held.SendMessage("OnMouseUp");
        break;
      case "focus":
        foreach (var g in GameObject.all.ToArray()) g.SendMessage("OnApplicationFocus", word[1] == "on");
        break;
      case "ad":
        (word[1] == "banner" ? AMEvents.Ad.Banner.Click : AMEvents.Ad.Interstitial.Impression)?.Invoke();
        break;
      case "send":
        Find(word[1]).SendMessage(word[2], word.Length > 3 ? Find(word[3]).GetComponent<Collider2D>() : null);
        break;
      case "show":
        Console.WriteLine(Show(GameObject.all.FirstOrDefault(g => g.name == word[1]) ?? throw new ArgumentException("no object " + word[1])));
        break;
      default:
        throw new ArgumentException("unknown command " + word[0]);
    }
    PlayerLoop.Frame();
  }

  private static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

  private static string Show(GameObject g)
  {
    var shown = g.name + ": active " + g.activeInHierarchy;
    var image = g.GetComponent<Image>();
    if (image) shown += ", sprite " + image.sprite?.name + ", alpha " + image.alpha.ToString("0.##") + (image.enabled ? "" : ", disabled");
    var text = g.GetComponent<Text>();
    if (text) shown += ", text " + text.text;
    var slider = g.GetComponent<Slider>();
    if (slider) shown += ", value " + slider.value.ToString("0.##");
    var scale = g.GetComponent<RectTransform>().scale;
    return shown + ", scale " + scale.x.ToString("0.##") + " " + scale.y.ToString("0.##") + ", time " + Time.time.ToString("0.00") + ", timeScale " + Time.timeScale;
  }
}
