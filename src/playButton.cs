using UnityEngine;
using UnityEngine.UI;

public class playButton : MonoBehaviour {

	public Button b;//кнопка


	bool scale;
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Grows until scale reaches 1.1, then shrinks until 0.99, rising and falling 10 units per
		// second together with the scale.
		if(b.transform.localScale.x<1.3f && !scale)
		{
			b.transform.localScale+=new Vector3(0.1f,0.1f)*Time.deltaTime;//визуализация
			b.transform.position+=new Vector3(0,10)*Time.deltaTime;//визуализация

			if(b.transform.localScale.x>=1.1f)
			{
				scale=true;//для визуализации
			}
		}
		else if(b.transform.localScale.x >0.9f && scale)
		{
			b.transform.localScale-=new Vector3(0.1f,0.1f)*Time.deltaTime;//визуализация
			b.transform.position-=new Vector3(0,10)*Time.deltaTime;//визуализация
			
			if(b.transform.localScale.x<= 0.99f)
			{
				scale=false;
			}
		}

	}
}
