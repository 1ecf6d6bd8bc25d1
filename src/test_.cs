/*
 * Swaps its Image sprite to AppleSprite when an object named "apple" leaves its 2D trigger, but
 * only once Activate has set asss.
 */
using UnityEngine;
using UnityEngine.UI;

public class test_ : MonoBehaviour
{
    public Sprite AppleSprite;
    public bool asss;
    // Use this for initialization
    void Start()
    {
        

    }





    void OnTriggerExit2D(Collider2D coll)
    {
        if(asss == true) {
            if (coll.gameObject.name == "apple") {
                gameObject.GetComponent<Image>().sprite = AppleSprite;
                print("asdasdasd");
            }
        }
    }
    public void Activate()
    {
        asss = true;
    }

}
