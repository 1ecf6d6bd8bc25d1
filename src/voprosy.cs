/*
 * Wires a yes/no question: Yes advances MyGame's stage flags and shows the localized text "v2",
 * while No reloads the "Game" scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class voprosy : MonoBehaviour
{
    public Button yes;
    public Button NoButton;
    public Text text;
    static UnityEngine.Events.UnityAction dr;

    void Start()
    {
        yes.onClick.AddListener(delegate
        {
            // This is checked before stageTwoActive is set below, so only a second Yes click turns
            // stage three on.
            if (((MyGame)Game.instance).stageTwoActive == true) {
                ((MyGame)Game.instance).stageThreeActive = true;
            }

            text.text = Localization.GetText("v2");
            ((MyGame)Game.instance).stageTwoActive = true;
         
        });

        NoButton.onClick.AddListener(delegate
        {
            Application.LoadLevel("Game");
        });

    }

    void Update()
    {
    }
}
