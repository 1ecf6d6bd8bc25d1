using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class KissInteraction : MonoBehaviour
{
    public AudioSource skiss;
    public AudioSource lkiss;

    public Image  para;
    public Sprite kiss_img1;
    public Sprite kiss_img2;
    float hold;

    void OnMouseDown()
    {
        if (Time.timeScale != 0)
        {
            para.sprite = kiss_img2;
            ((kiss)Game.instance).isKissing = true;
        }
    }
    void OnMouseUp()
    {
        if (Time.timeScale != 0)
        {
            para.sprite = kiss_img1;
            hold = 0;
            ((kiss)Game.instance).isKissing = false;
            lkiss.Stop();
            skiss.Stop();


        }
    }

    void OnMouseDrag()
    {
        if (Time.timeScale != 0)
        {
            // hold grows by a sixth of each second and passes 0.06 after about 0.36 s, switching
            // from the short to the long sound.
            hold += Time.deltaTime / 6;
            // Each frame adds hold/250, so progress speeds up the longer the hold lasts; releasing
            // resets hold.
            ((kiss)Game.instance).progress.value += hold / 250;
            if (hold > 0.06f)
            {
                if (!lkiss.isPlaying)
                {
                    skiss.Stop();
                    lkiss.Play();
                }
            }
            else
            {
                if (!skiss.isPlaying)
                {
                    lkiss.Stop();
                    skiss.Play();
                }
            }
        }
    }



    void Update()
    {
    }

}
