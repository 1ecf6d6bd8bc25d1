// Stand-in for the analytics service: each event goes to the log.
using UnityEngine;

public static class EventManager
{
  public static void StartLevel(string level, string mode) => Debug.Log("Analytics StartLevel " + level + " " + mode);

  public static void LevelWin(string level, string mode) => Debug.Log("Analytics LevelWin " + level + " " + mode);

  public static void LevelLose(string level, string mode) => Debug.Log("Analytics LevelLose " + level + " " + mode);
}
