/*
 * Each frame until Rotate.isShowed is set, the camera moves toward the sphere at a speed that
 * ramps from 2 up to 20 units per second. Reaching the sphere or a call to Showed ends the move.
 */
using UnityEngine;

public class Show : MonoBehaviour {

	public GameObject sphere;
	public GameObject cam;
    byte i=1;

	
	// Update is called once per frame
	void Update () {

		if(!Rotate.isShowed)
		{
			if(Vector3.Distance(cam.transform.position,sphere.transform.position)!=0)
            {
                if (i < 20)
                {
                    i++;
                }
                cam.transform.position=Vector3.MoveTowards(cam.transform.position,sphere.transform.position,i*Time.deltaTime);
			
			}
			else{
				Rotate.isShowed=true;
			}
		}
	}

	public void Showed()
	{
		if(!Rotate.isShowed)
		{
			Rotate.isShowed=true;
		}
    }
}
