using System.Collections.Generic;

/// <summary>
/// The game's texts by key.
/// </summary>
public static class Localization
{
  private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
  {
    { "v2", "Will you kiss me in class?" },
    { "win", "You did it!" },
    { "lose", "Caught!" },
  };

  public static string GetText(string key)
  {
    return texts[key];
  }
}
