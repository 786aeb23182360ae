/*
 * Shows one of two GUI roots to match the screen's shape: the landscape root when the screen is
 * wider than tall, the portrait root otherwise. Start applies it once. Update watches the
 * width-to-height quotient and, when it changes, reapplies the switch through a short coroutine.
 */
using UnityEngine;
using System.Collections;

public class GameOrientationManager : MonoBehaviour { 
    public GameObject GUIBaseLandscape;
    public GameObject GUIBasePortrait;
    private float ratioScreen;

    // Use this for initialization
    void Start()
    {
        setOrientationNow();
    }

    // Update is called once per frame
    void Update()
    {
        // This is integer division: 1920x1080 gives 1 and 1080x1920 gives 0, so only a change in
        // that whole quotient triggers a switch.
        if (ratioScreen != Screen.width / Screen.height)
        {
            Debug.Log("Changement d'orientation ! : " + Screen.orientation);
            ratioScreen = Screen.width / Screen.height;
            // The coroutine is started by its name string, so this must keep matching the method
            // name setOrientation.
            StartCoroutine("setOrientation");
        }
	}

    IEnumerator setOrientation()
    {
        yield return new WaitForSeconds(0.01f);
        setOrientationNow();
    }

    void setOrientationNow()
    {
        ratioScreen = Screen.width / Screen.height;

        // A square screen fails this test and gets the portrait root.
        if (Screen.width > Screen.height)
        {

            GUIBaseLandscape.SetActiveRecursively(true);
            GUIBasePortrait.SetActiveRecursively(false);

        }
        else
        {
            GUIBaseLandscape.SetActiveRecursively(false);
            GUIBasePortrait.SetActiveRecursively(true);
        }
    }
}
