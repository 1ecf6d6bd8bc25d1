using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class dress : MonoBehaviour {

    public Image dress_img; public Sprite[] imgs;
	// Use this for initialization
	void Start () {


        gameObject.GetComponent<Button>().onClick.AddListener(delegate {
            // Incremented before Show runs, so the first click shows imgs[1]; case 3 resets it to
            // 0, cycling imgs[1], imgs[2], imgs[0].
            i++;
            Show();


        });

    }

    int i = 1;
    void Show() {


        switch (i) {

            case 1:
                dress_img.sprite = imgs[0];
                break;
            case 2:

                dress_img.sprite = imgs[1];
                break;

            case 3:

                dress_img.sprite = imgs[2];
                i = 0;
                break;


        }

    }
}
