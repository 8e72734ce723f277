/*
 * Rotate.dist stays true while a "Bullet"-tagged collider is inside this trigger, and Rotate.dist2
 * does the same for "Bullet2".
 */
using UnityEngine;

public class Triger : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{

		if(col.tag == "Bullet")
		{
			Rotate.dist=true;
		}

		if(col.tag == "Bullet2")
		{
			Rotate.dist2=true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		
		if(col.tag == "Bullet")
		{
			Rotate.dist=false;
		}
		
		if(col.tag == "Bullet2")
		{
			Rotate.dist2=false;
		}
	}


}
