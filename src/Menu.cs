/*
 * Handles button callbacks for the menu, level select and pause screens, loading scenes by name
 * and keeping choices in PlayerPrefs. Start restores the sound setting only in the scene named
 * Menu. When all three pause buttons are assigned, Start also sizes and places them from the
 * screen size. Each level button writes the static level and clears Rotate.isShowed before
 * checking the unlock key, so those values change even when the load is refused. PauseOn and
 * PauseOff swap which buttons show, dim or clear an overlay, and stop or restart time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the menu, level select and pause screens; static level and isSound outlive scene loads,
/// so other scenes read them; static isPaused is read by Rotate and cleared when a scene starts.
/// </summary>
public class Menu : MonoBehaviour 
{
 public Image im;
 public static int level;
 public Button GoBack;
 public Button GoBackFon;
 public Button MoveTo;
 public Button reload;
 public Button back;
 public Button menu;
 public Button pause;
 public Button sound;
 public Sprite soudnOff;
 public Sprite soudnOn;
 public static bool isSound;
 public static bool isPaused;
 private void Start() 
 {
 // Resets the clock and the pause flag because PauseOn sets them and a scene loaded from pause
 // would otherwise start frozen and count as paused.
 Time.timeScale=1; 
 isPaused=false;
 // Only the main menu reads the saved sound state; because isSound is static, later scenes keep
 // the value set here.
 if (Application.loadedLevelName=="Menu")
 {
 if (PlayerPrefs.HasKey("Sound"))
 {
 if (PlayerPrefs.GetInt("Sound")==1)
 {
 sound.image.sprite=soudnOn; 
 isSound=true;
 }
 else 
 {
 sound.image.sprite=soudnOff; 
 isSound=false;
 }
 
 }
 else {
 
 // With no saved key yet, sound starts on without writing the key; the first Sound press creates
 // it.
 sound.image.sprite=soudnOn;
 isSound=true;
 }
 }
 // Unity's bool conversion on objects makes this false when any of the three buttons is unassigned
 // or destroyed, so scenes without pause buttons skip this layout.
 if ((back)&&(menu)&&(reload))
 {
 // Each button is a square one tenth of the screen width on both axes, e.g. 1080/10 = 108 pixels
 // per side on a 1080-wide screen.
 back.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width/10);
 back.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width/10);
 back.GetComponent<RectTransform>().anchorMin=new Vector2(0.05f,1);
 back.GetComponent<RectTransform>().anchorMax=new Vector2(0.05f,1);
 
 back.GetComponent<RectTransform>().position=new Vector3(Screen.width/22,Screen.height-Screen.height/10,0);
 // A negative x scale mirrors the back button horizontally.
 back.transform.localScale=new Vector3(-1,1,1);
 reload.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width/10);
 reload.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width/10);
 reload.GetComponent<RectTransform>().anchorMin=new Vector2(0.05f,0.7f);
 reload.GetComponent<RectTransform>().anchorMax=new Vector2(0.05f,0.7f);
 // Reload sits halfway between back and menu: on a 1920-high screen, back is at 1920-192=1728,
 // menu at 768, so reload lands at (1728+768)/2=1248.
 reload.GetComponent<RectTransform>().position=new Vector3(Screen.width/22,((Screen.height-Screen.height/10)+2*Screen.height/5)/2 ,0);
 menu.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width/10);
 menu.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.width/10); 
 menu.GetComponent<RectTransform>().anchorMin=new Vector2(0.05f,0.5f);
 menu.GetComponent<RectTransform>().anchorMax=new Vector2(0.05f,0.5f);
 
 menu.GetComponent<RectTransform>().position=new Vector3(Screen.width/22,2*Screen.height/5 ,0);
 }
 }
 private void Update() 
 {
 
 // On Android the Escape key quits the app, but only from the main menu; in other scenes this code
 // does nothing with it.
 if (Application.platform == RuntimePlatform.Android)
 {	if(Input.GetKey(KeyCode.Escape)&&Application.loadedLevelName=="Menu")
 {
 Application.Quit();
 
 }
 }
 
 }
 public void Sound()
 {
 // The stored value is the state after the toggle, so 0 is written when sound was on.
 if (isSound)
 { PlayerPrefs.SetInt("Sound",0);
 sound.image.sprite=soudnOff; } 
 else 
 { PlayerPrefs.SetInt("Sound",1);
 sound.image.sprite=soudnOn; }
 isSound=!isSound;
 // Save writes the preference out so the choice persists after the app closes.
 PlayerPrefs.Save(); 
 }
 public void GoToSelectLevel()
 {
 Application.LoadLevel("SelectLevel");
 }
 public void GoToMainMenu()
 {
 Application.LoadLevel("Menu");
 }
 public void GoToAbout()
 {
 Application.LoadLevel("About");
 }
 public void GoToLevel1()
 {
 level=1;
 Rotate.isShowed=false;
 // Level 1 opens the tutorial scene until the Tutorial key exists, and only the direct load sets
 // SelectLevelMenu.isLoading.
 if (PlayerPrefs.HasKey("Tutorial"))
 { Application.LoadLevel("1level"); SelectLevelMenu.isLoading=true; }
 else Application.LoadLevel("Tutorial");
 }
 public void GoToLevel2()
 {
 level=2;
 Rotate.isShowed=false;
 // The level loads only if the saved openLevel is at least its number, otherwise nothing happens;
 // the scene name is the number plus "level", e.g. 3 gives "3level".
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel3()
 {
 level=3; 
 Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel4()
 {
 level=4;Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel5()
 {
 level=5; Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel6()
 {
 level=6;Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel7()
 {
 level=7;Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel8()
 {
 level=8; Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel9()
 {
 level=9;Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void GoToLevel10()
 {
 level=10; Rotate.isShowed=false;
 if (PlayerPrefs.HasKey("openLevel") && PlayerPrefs.GetInt("openLevel")>=level){
 SelectLevelMenu.isLoading=true;
 Application.LoadLevel(level+"level"); }
 }
 public void ReloadLevel()
 { 
 
 reload.transform.rotation=Quaternion.Euler(0,0,90);
 // Reloads using the level held by the Rotate component on the object named Sphere, not the static
 // level, so that object must exist in the current scene.
 Application.LoadLevel(GameObject.Find("Sphere").GetComponent<Rotate>().level+"level");
 }
 public void GoVK()
 {
 Application.OpenURL("http://vk.com/example_developer");
 }
 public void GoToSS()
 {
 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.puzzle");
 }
 public void PauseOn()
 {
 // Shows the pause buttons over a dark overlay at alpha 210; timeScale 0 freezes time-scaled
 // updates until PauseOff or the next scene's Start.
 isPaused=true;
 GoBack.image.enabled=false;
 GoBackFon.image.enabled=false;
 pause.image.enabled=false;
 MoveTo.image.enabled=false;
 back.image.enabled=true; 
 reload.image.enabled=true; 
 menu.image.enabled=true; 
 im.color=new Color32(28,28,28,210);
 Time.timeScale=0;
 }
 public void PauseOff()
 {
 GoBack.image.enabled=true;
 GoBackFon.image.enabled=true;
 pause.image.enabled=true;
 // MoveTo reappears only while a network is reachable, so unpausing offline leaves it hidden.
 if (Application.internetReachability!=NetworkReachability.NotReachable)
 MoveTo.image.enabled=true;
 back.image.enabled=false; 
 reload.image.enabled=false; 
 menu.image.enabled=false; 
 Time.timeScale=1;
 isPaused=false;
 // Alpha 0 makes the overlay fully transparent again.
 im.color=new Color32(28,28,28,0);
 }
}
