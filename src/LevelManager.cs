using UnityEngine;

/// <summary>
/// The current level and its prefs, which are kept in PlayerPrefs.
/// </summary>
public class LevelManager
{
  public static readonly LevelManager instance = new LevelManager();

  public int currentLevel;

  public LevelPrefs currentLevelPrefs
  {
    get
    {
      return new LevelPrefs("level" + currentLevel);
    }
  }

  public class LevelPrefs
  {
    private readonly string key;

    public LevelPrefs(string key)
    {
      this.key = key;
    }

    public bool visited
    {
      get
      {
        return PlayerPrefs.GetInt(key + "visited") == 1;
      }
      set
      {
        PlayerPrefs.SetInt(key + "visited", value ? 1 : 0);
      }
    }

    public int stars
    {
      get
      {
        return PlayerPrefs.GetInt(key + "stars");
      }
    }
  }
}
