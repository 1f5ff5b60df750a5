/*
 * Switches between the tilt and joystick control panels and keeps the choice in the controls
 * preference, so it holds across runs.
 */
using UnityEngine;

public class changeControls : MonoBehaviour {
    public GameObject hori;
    public GameObject verti;
    public GameObject joyControls;
    private bool isTiltControls=true;
	// Use this for initialization
	void Start () {
        // A missing preference counts as buttons, which shows the joystick.
        if (PlayerPrefs.GetString("controls", "buttons") == "buttons")
        {
        joysticks();
        }
        else
        {
            tiltControls();
        }
	}

    void tiltControls()
    {
        joyControls.SetActive(false);
        hori.SetActive(true);
        verti.SetActive(true);
    }

    void joysticks()
    {
        hori.SetActive(false);
        verti.SetActive(false);
        joyControls.SetActive(true);
    }

    public void changeController()
    {
        // Flips both the stored choice and the visible panels; a stored value other than buttons
        // or tilt changes nothing.
        if (PlayerPrefs.GetString("controls", "buttons") == "buttons")
        {
   
            tiltControls();
            PlayerPrefs.SetString("controls", "tilt");
        }
        else if (PlayerPrefs.GetString("controls", "buttons") == "tilt")
        {
            PlayerPrefs.SetString("controls", "buttons");
            joysticks();
        }
    }
}
