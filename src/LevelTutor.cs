/*
 * Shows a tutorial touch hint and slows game time while this object's trigger overlaps colliders
 * named "Tutor1" or "Tutor2". Start sizes and places both hint images and hides them, trigger
 * events swap which image shows, and touchoff restores time and removes the component.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelTutor : MonoBehaviour {

    public Image touchOn;
    public Image touchOff;

    void Start()
    {
        // Integer division, so a 1200-pixel-wide screen gives 240-pixel squares.
        touchOn.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width / 5);
        touchOn.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width / 5);
        touchOn.GetComponent<RectTransform>().position = new Vector3(Screen.width * 5 / 6, Screen.height / 4f, 0);

        touchOn.enabled = false;

        touchOff.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width / 5);
        touchOff.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width / 5);
        touchOff.GetComponent<RectTransform>().position = new Vector3(Screen.width * 5 / 6, Screen.height / 4f, 0);

        touchOff.enabled = false;

    }
    void touchoff()
    {
        touchOn.enabled = false;
        Time.timeScale = 1f;

        // Removing this component ends all further trigger handling by it.
        Destroy(gameObject.GetComponent <LevelTutor>());
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.name == "Tutor1")
        {
            // Slows the game to one-twentieth speed while inside "Tutor1".
            Time.timeScale = 0.05f;
            touchOn.enabled = false;
            touchOff.enabled = true;
        }
        if (col.name == "Tutor2")
        {
            Time.timeScale = 0.05f;
            touchOn.GetComponent<RectTransform>().position = new Vector3(Screen.width / 7, Screen.width / 3.35f, 0);
            // Invoke uses scaled time, so at 0.05 this 0.1 delay lasts about two real seconds.
            Invoke("touchoff", .1f);
            touchOn.enabled = true;
            touchOff.enabled = false;
        }

    }
    void OnTriggerExit(Collider col)
    {
        if (col.name == "Tutor1")
        {
            // Only speed is restored here, and touchOff stays visible.
            Time.timeScale = 1f;
        }

    }

    ~LevelTutor()
    {
        touchOn = null;
        touchOff = null;
    }
}
