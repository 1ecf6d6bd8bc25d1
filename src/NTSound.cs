using UnityEngine;

/// <summary>
/// A scene's sound, found by its object's name.
/// </summary>
public class NTSound : MonoBehaviour
{
  public static NTSound GetSound(string name)
  {
    return GameObject.Find(name).GetComponent<NTSound>();
  }

  public void PlayOneShot()
  {
    GetComponent<AudioSource>().Play();
  }
}
