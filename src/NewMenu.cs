/*
 * Lays out the main menu background and buttons once at start from the screen width and height, so
 * the layout scales with resolution; Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewMenu : MonoBehaviour {
	public Image backGround;
	public Button Play,Sound,Vk,SS,About;
	// Use this for initialization
	void Start () {
		backGround.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width);
		// The background's height is two thirds of the width, e.g. 1080 wide gives 720 high,
		// centred at (540, 360).
		backGround.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width*2/3);
		backGround.GetComponent<RectTransform>().position=new Vector3(Screen.width/2,Screen.width/3,0);
		Play.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width/3);
		Play.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width/3);
		Play.GetComponent<RectTransform>().position=new Vector3(Screen.width/4.6f,(Screen.width*2/3)/2.7f,0);
		// Sound, Vk and About share a row one eighth of the height below the top, each one
		// width/12 plus width/15 right of the previous.
		Sound.GetComponent<RectTransform>().position=new Vector3(Screen.width/12,Screen.height-Screen.height/8,0);
		Vk.GetComponent<RectTransform>().position=new Vector3(2*Screen.width/12+Screen.width/15,Screen.height-Screen.height/8,0);
		About.GetComponent<RectTransform>().position=new Vector3(3*Screen.width/12+2*Screen.width/15,Screen.height-Screen.height/8,0);
		// SS sits in the same column as Sound, one eighth of the height above the bottom.
		SS.GetComponent<RectTransform>().position=new Vector3(Screen.width/12,Screen.height/8,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
