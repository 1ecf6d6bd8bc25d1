using UnityEngine;

/// <summary>
/// The player's profile, kept in PlayerPrefs. firstLaunch holds for the whole run that found no
/// saved profile.
/// </summary>
public class BaseProfile
{
  public static readonly BaseProfile instance = new BaseProfile();

  public bool firstLaunch;

  private BaseProfile()
  {
    firstLaunch = !PlayerPrefs.HasKey("launched");
    PlayerPrefs.SetInt("launched", 1);
  }

  public int score
  {
    get
    {
      return PlayerPrefs.GetInt("score");
    }
    set
    {
      PlayerPrefs.SetInt("score", value);
      if (value > highscore)
      {
        PlayerPrefs.SetInt("highscore", value);
      }
    }
  }

  public int highscore
  {
    get
    {
      return PlayerPrefs.GetInt("highscore");
    }
  }
}
