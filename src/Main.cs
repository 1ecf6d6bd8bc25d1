using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Base of the scene controllers. The back key runs the newest back action; the list outlives a
/// scene load until a new one is created.
/// </summary>
public class Main : MonoBehaviour
{
  [Header("Scenes")]
  public string menuScene = "Menu";
  public string gameScene = "Game";

  private static List<UnityAction> backActions = new List<UnityAction>();

  protected virtual void Awake()
  {
  }

  protected virtual void Start()
  {
  }

  protected virtual void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape) && backActions.Count > 0)
    {
      backActions[backActions.Count - 1]();
    }
  }

  protected virtual void OnDestroy()
  {
  }

  public void AddBackAction(UnityAction action)
  {
    backActions.Add(action);
  }

  public void CreateActionList()
  {
    backActions = new List<UnityAction>();
  }

  public void LoadSceneS(string scene, bool flag)
  {
    CreateActionList();
    Application.LoadLevel(scene);
  }
}
