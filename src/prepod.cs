/*
 * Alternates a character between a calm and an angry phase on a timer, toggling the Animator bool
 * "angry", a warning image, the speech sound and the public smotrit flag. The first switch to
 * angry comes 7 s after Start, with speech already playing; each later switch reschedules timer
 * from the current time.
 */
using UnityEngine;
using UnityEngine.UI;
public class prepod : MonoBehaviour {
    float period;
    float timer;

    public Sprite branie;
    public Sprite branieLook;
    public Image warning;
    public AudioSource speech;
    public bool smotrit;
	// Use this for initialization
	void Start () {
        timer = Time.time + 7f;
        period = 10;
        speech.Play();
    }
	
	// Update is called once per frame
	void Update () {

        // The warning shows only in the last 0.4 s of a calm phase; the angry check keeps it off
        // before the return to calm.
        if (Time.time > timer - 0.4f && GetComponent<Animator>().GetBool("angry") == false ) {
            warning.enabled=true;
        }
        if (Time.time > timer)
        {
            
            if (GetComponent<Animator>().GetBool("angry") == false)
            {

                GetComponent<Animator>().SetBool("angry", true);
                // Angry phase lasts period/3, about 3.3 s with period 10; the calm phase below
                // lasts 5 s.
                timer = Time.time + period / 3;
                  
                smotrit = false;
                warning.enabled = false;
                speech.Stop();

            }
            else
            {
                
                GetComponent<Animator>().SetBool("angry", false);
                warning.enabled = false;
                timer = Time.time + period / 2;
                smotrit = true;
                speech.Play();
            }


        }
	}
}
