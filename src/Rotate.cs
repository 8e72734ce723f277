/*
 * Drives a Rigidbody along the positive z axis by applying forces each physics step, chosen from
 * the hold state of the forward and back buttons, from contact with "Track"-tagged colliders (or
 * the static dist2 flag) and from the vertical and forward velocity. Update runs the follow
 * camera, the fading meters of the slow-motion and auto-move buttons, and the elapsed-time
 * display, and each frame it checks for falling below y -1.18 (lose) or passing z > win (win).
 * Trigger hits on "Check" objects count pickups, refill the slow-motion meter and can retarget the
 * auto-move. Win turns pickups and time into a rating code and stores it, with the unlocked level,
 * in PlayerPrefs. Start must run before the rest, because it fills check[] by name and sets rb.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The static flags are shared by every instance and keep their values across scene loads, so they
/// have to be reset explicitly, as NextLevel does for isShowed.
/// </summary>
public class Rotate : MonoBehaviour {
	public GameObject cam;
	public byte level;

	public GameObject[] check;
	public GameObject triger;
	public GameObject triger2;
	private Rigidbody rb;
	public int win, maxTime;
	/// <summary>
	/// While true, FixedUpdate shrinks the body by 0.02 per axis each step down to about 0.08;
	/// while false it regrows by 0.002 per step up to 0.4.
	/// </summary>
	public static bool dist;
	/// <summary>
	/// Treated exactly like touching the track in every grounded check below.
	/// </summary>
	public static bool dist2;
	/// <summary>
	/// Gates the camera follow, the timer and the first launch.
	/// </summary>
	public static bool isShowed = false;
	/// <summary>
	/// Multiplier on most drive forces; the reverse-while-holding-in-air push and the airborne
	/// glide do not use it.
	/// </summary>
	public float koef;

	private bool stay;
	private bool launched;
	private bool clicked, back, jump;
	public AudioClip audio;
	public Text text1;
	public Text Timer;
	public Image CheckIm;
	public Image TimerIm;
	public Image im;
	public Image winIm;
	public Image loseIm;
	public Image Star1;
	public Image Star2;
	public Image Star3;

	public Image StarDummy1;
	public Image StarDummy2;

	public Button GoBackB;
	public Button MoveToB;
	public Button reload;
	public Button nextLevel;
	public Button menu;
	public Button pause;
	public Button GoBackBFon;

	/// <summary>
	/// Push multiplier: grows by 0.1 on each accelerating held step and is reset to 1 on backward
	/// motion. In the air it becomes i/60 with integer division, so i=130 gives 2.
	/// </summary>
	private float force=1;
	/// <summary>
	/// X, Y and Z are the camera offset from the body; FixedUpdate slides X and Z to zoom in or
	/// out.
	/// </summary>
	private float X=0.97f;
	private float Y=0.35f;
	private float Z=-1.45f;
	/// <summary>
	/// Charge counter, clamped to 1..150 at the end of each FixedUpdate; it sets the size of the
	/// jump push (30*i).
	/// </summary>
	private int i=1;

	private bool inertion;
	private bool[] isCheck;
	private bool changedTime;
	private bool isMove;

	/// <summary>
	/// timeScaled is the slow-motion meter: it refills at 1 per second up to just over 10, drains
	/// at 7 per second while in use, and gains 0.5 per pickup. timeMoved is the auto-move meter,
	/// refilling to about 5.
	/// </summary>
	private float timer, timeScaled, timeMoved;
	private int number, maxnumber, iMove;
	private int maxTimeMin, maxTimeSec, intTimer, intTimerMin, intTimerSec;
	

	void Start () {


		nextLevel.transform.rotation = Quaternion.Euler(0,0,0);
		// A negative x scale mirrors the button horizontally.
		nextLevel.transform.localScale = new Vector3(-1,1,1);

		// Sizes are pixels derived from Screen.width, so the layout scales with width; at 1080
		// wide this button is 216 square and centred at (108, 108).
		GoBackB.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 5);
		GoBackB.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 5);
		GoBackB.transform.position = new Vector3 (Screen.width / 10, Screen.width / 10, 0);

		GoBackBFon.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 5);
		GoBackBFon.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 5);
		GoBackBFon.transform.position = new Vector3 (Screen.width / 10, Screen.width / 10, 0);

		// With no network, only the button's image is hidden; the button object itself is left in
		// place.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			MoveToB.image.enabled = false;
		} else {
			MoveToB.image.enabled = true;
		}
		MoveToB.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 7);
		MoveToB.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 7);
		MoveToB.transform.position = new Vector3 (Screen.width / 13, Screen.width / 3.8f, 0);

		pause.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		pause.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);
		pause.transform.position = new Vector3 (Screen.width / 20, Screen.height - Screen.width / 20, 0);

		text1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 8);
		text1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);
		text1.fontSize = Screen.width / 20;
		text1.transform.position = new Vector3 (Screen.width - Screen.width / 16, Screen.height - Screen.width / 20, 0);

		CheckIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 18);
		CheckIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 18);
		CheckIm.transform.position = new Vector3 (Screen.width - Screen.width / 8 - Screen.width / 32, Screen.height - Screen.width / 32, 0);

		TimerIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 18);
		TimerIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 18);
		TimerIm.transform.position = new Vector3 (Screen.width / 8, Screen.height - Screen.width / 20, 0);

		Timer.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 3);
		Timer.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 15);
		Timer.fontSize = Screen.width / 18;
		Timer.transform.position = new Vector3 (TimerIm.transform.position.x + Screen.width/6, TimerIm.transform.position.y - Screen.width/100, 0);

		reload.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		reload.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);

		nextLevel.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		nextLevel.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);

		menu.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		menu.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);

		Star1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		Star1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);
		Star2.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		Star2.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);
		Star3.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		Star3.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);
		StarDummy1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		StarDummy1.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);
		StarDummy2.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 10);
		StarDummy2.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 10);

		winIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 2);
		winIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 12);

		loseIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 2);
		loseIm.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, Screen.width / 12);
		loseIm.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.5f, 0.7f);
		loseIm.GetComponent<RectTransform> ().anchorMax = new Vector2 (0.5f, 0.7f);

		// The inspector length of check sets the pickup count, and each slot is replaced by the
		// scene object named "star"+index. For a length of 3 that is star0, star1 and star2.
		maxnumber = check.Length;
		isCheck = new bool[maxnumber];
		for (int j = 0; j < isCheck.Length; j++) {
			check[j]=GameObject.Find("star"+j);
			isCheck[j] = false;
		}
		rb = GetComponent<Rigidbody> ();
		text1.text = "0/" + maxnumber;
		// Splits the limit into minutes and seconds for display; 95 becomes 1 and 35.
		maxTimeMin = maxTime / 60;
		maxTimeSec = maxTime - (60 * maxTimeMin);
	}
	void Update(){


		if (changedTime) {
			// While slow motion is on, timeScaled drains 7 times faster than it refills below, and
			// the button's alpha is timeScaled*24, held at 255 because star pick-ups can lift
			// timeScaled past 10.6.
			timeScaled-=7*Time.deltaTime;
			GoBackBFon.image.color=new Color32 (0, 255, 0,(byte)Mathf.Min(timeScaled*24,255));
			GoBackB.image.color=GoBackBFon.image.color;
			// Once the meter is empty, normal speed and the white button are restored.
			if (timeScaled<= 0) {
				Time.timeScale = 1;
				changedTime=false;
				GoBackB.image.color=new Color32 (255, 255, 255,255);
			}
		} else {
			// Refills only up to just past 10, which keeps the alpha near 240 to 255.
			if (timeScaled<=10) {
				timeScaled+=Time.deltaTime;
				GoBackBFon.image.color=new Color32 (255, 255, 255,(byte)(timeScaled*24));
			}
		}
		// Auto-move drains its meter at 2.8 per second, shown as alpha timeMoved*50, and MoveTo2
		// ends it at zero.
		if (isMove) {
			timeMoved-=2.8f*Time.deltaTime;
			MoveToB.image.color=new Color32 (0, 255, 0,(byte)(timeMoved*50));

			if (timeMoved<= 0) {
				MoveTo2();
			}
		} else {
			if (timeMoved<=5) {
				timeMoved+=Time.deltaTime;
				MoveToB.image.color=new Color32 (255, 255, 255,(byte)(timeMoved*50));
			} else {
				MoveToB.image.color=new Color32 (255, 255, 255,255);
			}
		}

		// Escape opens the pause menu through the Menu component on the camera, unless the game is
		// already paused.
		if (Input.GetKeyDown (KeyCode.Escape) && !Menu.isPaused) {
			cam.GetComponent<Menu>().PauseOn();
		}


		if (isShowed) {
			cam.transform.position = new Vector3 (rb.position.x + X, rb.position.y + Y, rb.position.z + Z);
			// The look target is shifted along z by a third of the camera's world x, so the view
			// tilts as X zooms.
			cam.transform.LookAt (new Vector3 (rb.position.x, rb.position.y, rb.position.z + (cam.transform.position.x) / 3));
			
		}

		// Both end conditions are checked every frame, and Update keeps running after Win or Lose
		// set timeScale to 0.
		if (rb.position.y < -1.18f)
			Lose ();
		
		if (rb.position.z > win) {
			Win ();
		}

		// triger sits 0.07 below the body's centre and triger2 sits on it.
		triger.transform.position = new Vector3 (rb.position.x, rb.position.y - 0.07f, rb.position.z);
		triger2.transform.position = new Vector3 (rb.position.x, rb.position.y, rb.position.z);
		// Counts only at normal speed, so time spent in slow motion (0.4), auto-move (0.7) or
		// pause is excluded. With timer 65.3 and maxTime 95 the text reads "1:05/1:35"; the four
		// branches zero-pad whichever seconds value is under 10.
		if (Time.timeScale == 1 && isShowed)
		{	
			timer += Time.deltaTime;
			intTimer = (int)timer;
			intTimerMin = intTimer / 60;
			intTimerSec = intTimer - (60 * intTimerMin);
			if (maxTimeSec < 10) {
				if (intTimerSec < 10) {
					Timer.text=intTimerMin.ToString()+":0"+intTimerSec.ToString()+"/"+maxTimeMin.ToString()+":0"+maxTimeSec.ToString();
				} else {
					Timer.text=intTimerMin.ToString()+":"+intTimerSec.ToString()+"/"+maxTimeMin.ToString()+":0"+maxTimeSec.ToString();
				}
			} else {
				if (intTimerSec < 10) {
					Timer.text=intTimerMin.ToString()+":0"+intTimerSec.ToString()+"/"+maxTimeMin.ToString()+":"+maxTimeSec.ToString();
				} else {
					Timer.text=intTimerMin.ToString()+":"+intTimerSec.ToString()+"/"+maxTimeMin.ToString()+":"+maxTimeSec.ToString();
				}
			}
			
			
		}
	}

	public void FixedUpdate(){
		if(dist){
			if(transform.localScale.x>0.0805f && dist)
				transform.localScale-=new Vector3(0.02f,0.02f,0.02f);
		} else if(!dist) {
			if(transform.localScale.x<0.4f)
				transform.localScale+=new Vector3(0.002f,0.002f,0.002f);
		}
			
			

		// Any backward motion clears the jump and charge state.
		if (rb.velocity.z < 0) {
			jump=false;

			inertion=false;
			i=1;
			force=1;
		}

		// Airborne: i below 120 gives force 1 and i from 120 to 150 gives 2; rising resets i to 1.
		if (!stay && !dist2) {
			jump=false;
			if(i<60)
				force=1;
			else
				force=i/60;
			if(rb.velocity.y>0)
				i=1;
			inertion=false;
		}
		// Soft speed caps: opposing forces when z velocity is above 10 or below -6, or when y
		// velocity is above 6.
		if(rb.velocity.z>10)
			rb.AddForce(new Vector3(0,0,-8000)*Time.deltaTime);
		if(rb.velocity.z<-6)
			rb.AddForce(new Vector3(0,0,9000)*Time.deltaTime );
		if(rb.velocity.y>6)
			rb.AddForce(new Vector3(0,-10000,0)*Time.deltaTime );
		
		// Before launch the body is put back to sleep each step; the first press while isShowed
		// wakes it. Nothing in this class resets launched.
		if (!launched) {
			rb.Sleep ();
			if (clicked && isShowed) {
				rb.WakeUp ();
				launched = true;
			}
		} else {
			if (clicked) {
				
				if (stay || dist2) {
					// Held on the ground and moving forward, velocity y selects the push. At 0.01
					// or below it pushes down and forward, builds force and i, and arms inertion
					// for Go2. Between 0.01 and 0.1 it pushes forward only. At 0.1 or above it
					// pushes slightly up and forward and lowers i.
					if (rb.velocity.z > 0) {
						// Holding zooms the camera in, with X easing toward 0.34 and Z easing up
						// toward -2.54.
						if(X>0.34f)
							X-=0.002f;
						if(Z<-2.54f)
							Z+=0.006f;
						if(rb.velocity.y<=0.01f){
							rb.AddForce (new Vector3(0,-3000,1000)*force*Time.deltaTime * koef);
							i++;
							force+=0.1f;
							if(!inertion)
								inertion=true;

						}
						if(rb.velocity.y>0.01){
							if(rb.velocity.y<0.1f){
								rb.AddForce (new Vector3(0,0,1000)*force*Time.deltaTime * koef);
								i++;
								force+=0.1f;
							}
						}
							if(rb.velocity.y>=0.1f){
								rb.AddForce (new Vector3(0,100,700)*force*Time.deltaTime * koef);
								i--;
							}
						

					} else  {
						// On the ground but not moving forward, a strong forward push is applied
						// only while rising.
						if(rb.velocity.y>0)
							rb.AddForce (new Vector3(0,-40000,90000)*Time.deltaTime * koef);
					}
				} else {
					// Held in the air: charge still builds while the body is pulled down and back.
					i++;
					rb.AddForce (new Vector3(0,-33000,-10000)*Time.deltaTime);
				}

			} else {
				if (!back) {
					if (stay || dist2) {
						// jump is set by Go2 on release. While rising, the push is proportional to
						// charge, so i=100 gives (0, 3000, 3000) scaled by deltaTime and koef.
						if(jump) {
							if(rb.velocity.y>0){
								if(X<2.13f)
									X+=0.003f;
								else
									X-=0.009f;
								rb.AddForce (new Vector3(0,30*i,30*i)*Time.deltaTime*koef);
							} else {
								rb.AddForce (new Vector3(0,-100,1000)*force* Time.deltaTime*koef);
							}
						}
						else {
							// X settles into the 0.925..0.935 band, rising by 0.002 or falling by
							// 0.007 per step.
							if(X>0.935f || X<0.925f)
								if(X<0.93f)
									X+=0.002f;
								else
									X-=0.007f;
							if(Z<-2.54f)
								Z+=0.005f;
							// Dividing by |vz|+0.2 fades the glide as speed grows: at vz 0 the
							// force is 5x, and at vz 9.8 it is a tenth.
							if (rb.velocity.z > 0){
								if(rb.velocity.y<=0)
									rb.AddForce (new Vector3(0,170,1000)*Time.deltaTime/(Mathf.Abs(rb.velocity.z)+0.2f));
								else {
									rb.AddForce (new Vector3(0,2000,1000)*Time.deltaTime/(Mathf.Abs(rb.velocity.z)+0.2f));
								}
							}else
								rb.AddForce (new Vector3(0,2000,1000)*Time.deltaTime);
					
						}


					} else {
						// Airborne after release, the camera pulls out toward X 10.53 and Z -9.37
						// while a gentle up-forward force applies.
						if(X<10.53f)
							X+=0.015f;
						rb.AddForce (new Vector3(0,400,1000)*Time.deltaTime);
					
						if(Z>-9.37f)
							Z-=0.005f;
					}

				} else {
					// Braking clears the charge and pushes backward. Once already reversing, the
					// force is divided by |vz|+0.1 so it eases off.
					i=1;
					jump=false;
					inertion=false;
					if (stay || dist2) {
						if(rb.velocity.z<0){
							if(rb.velocity.y<=0)
								rb.AddForce (new Vector3(0,170,-2000)*Time.deltaTime*koef/(Mathf.Abs(rb.velocity.z)+0.1f));
							else {
								rb.AddForce (new Vector3(0,4500,-2200)*Time.deltaTime*koef/(Mathf.Abs(rb.velocity.z)+0.1f));
							}
						}else if(rb.velocity.y<=0)
							rb.AddForce (new Vector3(0,2000,-10000)*Time.deltaTime*koef);
						else
							rb.AddForce (new Vector3(0,-1000,-10000)*Time.deltaTime*koef);
					}
				}
			}
		}



		if (isMove && !clicked) {
			// Auto-move moves the body toward the target pickup at 5 units per scaled second, only
			// while that pickup is still ahead in z and the button is not held.
			if(check[iMove].transform.position.z>rb.transform.position.z)
				rb.position = Vector3.MoveTowards (rb.position, check[iMove].transform.position, 5 * Time.deltaTime);
		}
		if(i>150)
			i=150;
		if(i<1)
			i=1;
	}
	void OnCollisionEnter(Collision col){
		// stay is set on entering any Track collider and cleared on leaving one.
		if (col.gameObject.tag == "Track") {
			stay = true;
		}
		
		
	}
	void OnCollisionExit(Collision col){
		if (col.gameObject.tag == "Track") {
			stay = false;
		}
		
		
	}

	void OnTriggerEnter(Collider col){
		// Pickups are matched by name, and isCheck stops a second hit from counting again.
		if (col.tag == "Check") {
			int k;
			for (int j = 0; j < check.Length; j++) {
				if (check [j].name == col.name && !isCheck [j]) {
					number++;
					timeScaled +=0.5f;
					isCheck[j]=true;
					text1.text = number + "/" + maxnumber;
					check [j].GetComponent<Renderer> ().enabled = false;
					if(isMove){
						// During auto-move, this picks the highest-index unchecked pickup within 2
						// units and ahead. If none is found, k ends at -1 and auto-move stops.
						for(k=check.Length-1;k>=0;k--){
							if((Vector3.Distance(rb.position,check[k].transform.position)<2)
							   &&(!isCheck[k]))
								if(rb.position.z<check[k].transform.position.z){
									iMove=k;
									break;
								}
						} if(k==-1)
							MoveTo2();
					}
					// The clip plays at the pickup's position, and only when sound is enabled in
					// Menu.
					if(Menu.isSound)
						AudioSource.PlayClipAtPoint(audio, check [j].transform.position);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Press handler; Go2 is the matching release.
	/// </summary>
	public void Go(){
		if (rb.velocity.y > 0) {
			jump = false;
		}
		clicked = true;
	}

	public void Go2(){
		clicked = false;
			// A jump fires on release only if the body is on the track, moving forward, and
			// inertion was armed by a held down-push. If it is rising at release, an immediate
			// 30*i push is added.
			if (stay || dist2) {
				if(rb.velocity.y<0){
					if(rb.velocity.z>0 && inertion){
						jump=true;
						inertion=false;
					}
				}
				if(rb.velocity.y>=0){
					if(rb.velocity.z>0 && inertion){
						jump=true;
						inertion=false;
						rb.AddForce (new Vector3(0,30*i,30*i)*Time.deltaTime*koef);
					}
				}
			}
	}



	/// <summary>
	/// In the air, or mid-jump above z speed 2, the button slows time to 0.4 and drains the meter;
	/// otherwise it brakes.
	/// </summary>
	public void GoBack(){
		if ((!stay&& !dist2) || (jump && rb.velocity.z>2)){
			changedTime = true;
			Time.timeScale=0.4f;
			GoBackB.image.color=new Color32 (0, 255, 0,(byte)Mathf.Min(timeScaled*24,255));
		} else {
			back=true;
			GoBackB.image.color=new Color32 (255, 0, 0,255);
		}
	}

	public void GoBack2(){
		back = false;
		changedTime = false;
		// Leaves timeScale alone while paused, so releasing the button does not unpause.
		if (!Menu.isPaused) {
			Time.timeScale = 1;
		}
		GoBackB.image.color=new Color32 (255, 255, 255,255);
	}

	/// <summary>
	/// Targets the first unchecked pickup within 2 units that is still ahead in z and slows time to
	/// 0.7. If none qualifies, nothing changes.
	/// </summary>
	public void MoveTo(){
		int j = 0;
		while (j < check.Length) {
			if (Vector3.Distance (transform.position, check [j].transform.position) < 2f && !isCheck [j]) {
				if (rb.position.z < check [j].transform.position.z) {
					iMove = j;
					isMove = true;
					Time.timeScale = 0.7f;
					break;
				}
			}
			j++;
		}
	}
	public void MoveTo2(){
		isMove = false;
		if (!Menu.isPaused) {
			Time.timeScale = 1;
		}
		MoveToB.image.color=new Color32 (255, 255, 255,255);
	}
	void Lose(){
		// Freezes play, dims the screen through im, hides the gameplay buttons and shows the lose
		// panel with reload and menu.
		cam.GetComponent<Menu> ().PauseOff ();
		Time.timeScale = 0;
		im.color = new Color32 (28, 28, 28, 210);

		GoBackB.image.enabled=false;
		GoBackBFon.image.enabled=false;
		pause.image.enabled=false;
		MoveToB.image.enabled=false;

		loseIm.enabled = true;

		reload.image.enabled=true;
		reload.transform.position = new Vector2 (Screen.width/3, Screen.height / 3);

		menu.image.enabled = true;
		menu.transform.position = new Vector2 (2 * Screen.width / 3, Screen.height / 3);
	}

	void Win(){
		cam.GetComponent<Menu> ().PauseOff ();
		Time.timeScale = 0;
		im.color = new Color32 (28, 28, 28, 210);

		GoBackB.image.enabled=false;
		GoBackBFon.image.enabled=false;
		pause.image.enabled=false;
		MoveToB.image.enabled=false;

		winIm.enabled = true;

		menu.image.enabled = true;
		menu.transform.position = new Vector2 (Screen.width / 3, Screen.height / 3.5f);

		reload.image.enabled=true;
		reload.transform.position = new Vector2 (Screen.width / 2, Screen.height / 3.5f);

		// The next-level button is offered only below level 10, matching the guard in NextLevel.
		if (level < 10) {
			nextLevel.image.enabled = true;
			nextLevel.transform.position = new Vector2 (2 * Screen.width / 3, (Screen.height / 3.5f));
		}
		// Finishing gives 1, all pickups gives 2, within time gives 3, and both give 4. For
		// example, 4 of 5 pickups at 80 s against 95 gives 3. intTimer is the last value Update
		// computed.
		int star = 1;
		Star1.enabled = true;
		Star1.transform.position = new Vector2 (Screen.width / 3, (Screen.height / 2));
		if (number == maxnumber) {
			star = 2;
			Star2.enabled = true;
			Star2.transform.position = new Vector2 (Screen.width / 2, (Screen.height / 2));
		} else {
			StarDummy1.enabled = true;
			StarDummy1.transform.position = new Vector2 (Screen.width / 2, (Screen.height / 2));
		}
		if (intTimer <= maxTime) {
			if (number == maxnumber) {
				star = 4;
			} else {
				star = 3;
			}
			Star3.enabled = true;
			Star3.transform.position = new Vector2 (2 * Screen.width / 3, (Screen.height / 2));
		} else {
			StarDummy2.enabled = true;
			StarDummy2.transform.position = new Vector2 (2 * Screen.width / 3, (Screen.height / 2));
		}
		if (PlayerPrefs.HasKey("starLevel"+level)) {
			// Saved rating codes: 1 finished only, 2 all stars, 3 within time, 4 both. A stored 1
			// is always replaced, a new 4 always replaces, and a stored 2 plus a new 3 (or 3 plus
			// 2) merges to 4, so the best of separate runs adds up.
			if (PlayerPrefs.GetInt("starLevel"+level)==star ||PlayerPrefs.GetInt("starLevel"+level)==1 || star==4) {
				PlayerPrefs.SetInt("starLevel"+level, star);	
			}
			if (PlayerPrefs.GetInt("starLevel"+level)==2 && star==3) {
				PlayerPrefs.SetInt("starLevel"+level, 4);	
			}
			if (PlayerPrefs.GetInt("starLevel"+level)==3 && star==2) {
				PlayerPrefs.SetInt("starLevel"+level, 4);	
			}
		} else {
			PlayerPrefs.SetInt("starLevel"+level, star);
		}

		// Unlocking advances only when the won level is the highest open one: with openLevel 3,
		// winning level 3 sets 4, while replaying level 2 changes nothing.
		if (PlayerPrefs.HasKey("openLevel")) {
			if (PlayerPrefs.GetInt ("openLevel") == level)
				PlayerPrefs.SetInt ("openLevel", level + 1);
		} else {
			PlayerPrefs.SetInt ("openLevel", level + 1);
		}

		

		// Writes the changed keys to storage now rather than on quit.
		PlayerPrefs.Save();

	}

	public void NextLevel(){
		if (level < 10) {
			isShowed = false;
			// Scene names are the number plus "level", so winning level 3 loads "4level". isShowed
			// is cleared first so the new scene starts idle.
			Application.LoadLevel (level + 1 + "level");
		}
	}


	public void ReloadLevel(){
		// Reloads the current scene by the same naming rule, for example "3level"; isShowed is not
		// reset here.
		reload.transform.rotation = Quaternion.Euler (0, 0, 90);
		Application.LoadLevel(level+"level");
	}




}
