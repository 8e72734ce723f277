using UnityEngine;
using UnityEngine.UI;

public class SelectLevelMenu : MonoBehaviour {
 

	public static bool isLoading;//дла определения того, начинался ли перед этим перходи на след уровень
	public Image LoadBack;
    public Image loading;
    int i;
    
	// Use this for initialization
	void Start () {
       
		isLoading =false;
    }

	// Update is called once per frame
	void Update () {

		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) 
		{	//если нажата кнопка назад с телефона
			Application.LoadLevel("Menu");
		}

		// isLoading is static and is never set in this class except on Start, so other scripts set
		// it to start the overlay.
		if(isLoading)
		{
            loading.enabled = true;
            loading.transform.Rotate(300*Vector3.back* Time.deltaTime);
			LoadBack.enabled=true;
            if (i < 255)
            {
                // Alpha rises by one per frame, so the overlay reaches full opacity after about
                // 255 frames; the cast stays in byte range because i stops growing at 255.
                LoadBack.color = new Color32(255, 255, 255, (byte)(i++));
            }
            else
            {
                LoadBack.color = new Color32(255, 255, 255,255);
            }
        }

	}

  
		
	
}
