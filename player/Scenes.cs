// The player's scenes, built by name as Unity builds a scene from its file: the objects, names, tags
// and field values that the scripts use. Art is blank placeholders; level values are plain choices.
using UnityEngine;
using UnityEngine.UI;

static class Scenes {

	/// <summary>
	/// Any other name is a level, so "3level" gives 3. A name with no number makes int.Parse throw.
	/// </summary>
	public static void Build(string name) {
		if (name == "Menu")
			MainMenu();
		else if (name == "SelectLevel")
			LevelSelect();
		else if (name == "About")
			About();
		else if (name == "Tutorial")
			TutorialPages();
		else
			Level(int.Parse(name.Replace("level", "")));
	}

	static void MainMenu() {
		GameObject cam = Place("Main Camera", 0, 0, -10);
		Menu menu = cam.AddComponent<Menu>();
		NewMenu layout = cam.AddComponent<NewMenu>();
		layout.backGround = Img("Background", true);
		layout.Play = Btn("Play", true);
		// Both scripts share the Sound button.
		layout.Sound = menu.sound = Btn("Sound", true);
		layout.Vk = Btn("Vk", true);
		layout.About = Btn("About", true);
		layout.SS = Btn("SS", true);
		menu.soudnOn = Art("soundOn");
		menu.soudnOff = Art("soundOff");
		layout.Play.gameObject.AddComponent<playButton>().b = layout.Play;
	}

	// Level buttons call Menu.GoToLevel1 ... 10, Back calls GoToMainMenu.
	static void LevelSelect() {
		GameObject cam = Place("Main Camera", 0, 0, -10);
		cam.AddComponent<Menu>();
		SelectLevelMenu select = cam.AddComponent<SelectLevelMenu>();
		for (int n = 0; n < 10; n++)
			Btn("Level" + (n + 1), true).transform.position = new Vector3(Screen.width * (n % 5 + 1) / 6, Screen.height * (2 - n / 5) / 3, 0);
		// Back sits at (108, 1728).
		Btn("Back", true).transform.position = new Vector3(Screen.width / 10, Screen.height * 9 / 10, 0);
		// The loading overlay starts hidden and covers the whole 1080 x 1920 screen. The spinner
		// sits at its centre, (540, 960).
		select.LoadBack = Img("LoadBack", false);
		select.LoadBack.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
		select.LoadBack.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		select.loading = Img("Loading", false);
		select.loading.transform.position = select.LoadBack.transform.position;
	}

	static void About() {
		Place("Main Camera", 0, 0, -10).AddComponent<Menu>();
		Img("AboutText", true).transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Btn("Back", true).transform.position = new Vector3(Screen.width / 10, Screen.height * 9 / 10, 0);
	}

	static void TutorialPages() {
		Tutorial tutorial = Place("Main Camera", 0, 0, -10).AddComponent<Tutorial>();
		tutorial.im = Img("Page", true);
		tutorial.text = UI<Text>("Text", true);
		tutorial.text.text = "When the ball rolls down, you have to click on the screen, then the ball will get an impuls.";
		tutorial.NextB = Btn("Next", true);
		tutorial.PrevB = Btn("Prev", true);
		// Next and Prev start fully transparent, with alpha 0.
		tutorial.NextB.image.color = tutorial.PrevB.image.color = new Color(1, 1, 1, 0);
		// Six pages, tutor0 to tutor5.
		tutorial.tutor = new Sprite[6];
		for (int n = 0; n < 6; n++)
			tutorial.tutor[n] = Art("tutor" + n);
	}

	// Stars ahead on the track at z 1.5, 3 and 10; the win line and the time limit grow with the level.
	static void Level(int n) {
		GameObject sphere = Place("Sphere", 0, 0, 0);
		sphere.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		sphere.AddComponent<Rigidbody>();
		sphere.AddComponent<Collider>();
		Rotate ball = sphere.AddComponent<Rotate>();
		ball.level = (byte)n;
		// Level 1 gives win 20 and a limit of 25 s. Level 9 gives 60 and 65 s, shown as 1:05.
		ball.win = 15 + 5 * n;
		ball.maxTime = 20 + 5 * n;
		ball.koef = 1;
		ball.check = new GameObject[3];
		float[] stars = { 1.5f, 3, 10 };
		for (int j = 0; j < stars.Length; j++)
			Solid("star" + j, "Check", stars[j]).AddComponent<Renderer>();
		ball.triger = Solid("Triger", "Untagged", 0);
		ball.triger.AddComponent<Triger>();
		ball.triger2 = Solid("Triger2", "Untagged", 0);
		ball.triger2.AddComponent<Triger>();
		Solid("Track", "Track", 0);
		Solid("Bullet", "Bullet", 5);
		Solid("Bullet2", "Bullet2", 7);
		// The clip is named "star", which is what the star sound prints.
		ball.audio = new AudioClip { name = "star" };

		ball.cam = Place("Main Camera", 5, 3, -10);
		Menu menu = ball.cam.AddComponent<Menu>();
		Show show = ball.cam.AddComponent<Show>();
		show.sphere = sphere;
		show.cam = ball.cam;
		menu.im = ball.im = Img("Dim", true);
		// With alpha 0 the dim layer is enabled but clear until a pause.
		ball.im.color = new Color32(28, 28, 28, 0);
		menu.GoBack = ball.GoBackB = Btn("GoBack", true);
		menu.GoBackFon = ball.GoBackBFon = Btn("GoBackFon", true);
		menu.MoveTo = ball.MoveToB = Btn("MoveTo", true);
		menu.pause = ball.pause = Btn("Pause", true);
		// The pause menu buttons start hidden.
		menu.back = Btn("PauseBack", false);
		menu.reload = Btn("PauseReload", false);
		menu.menu = Btn("PauseMenu", false);
		ball.text1 = UI<Text>("Stars", true);
		ball.Timer = UI<Text>("Timer", true);
		ball.CheckIm = Img("StarIcon", true);
		ball.TimerIm = Img("TimerIcon", true);
		ball.winIm = Img("Win", false);
		ball.loseIm = Img("Lose", false);
		ball.Star1 = Img("Star1", false);
		ball.Star2 = Img("Star2", false);
		ball.Star3 = Img("Star3", false);
		ball.StarDummy1 = Img("StarDummy1", false);
		ball.StarDummy2 = Img("StarDummy2", false);
		ball.reload = Btn("Reload", false);
		ball.menu = Btn("Menu", false);
		ball.nextLevel = Btn("NextLevel", false);
		// Only level 1 has the touch hints, at z 2 and 4.
		if (n == 1) {
			LevelTutor tutor = sphere.AddComponent<LevelTutor>();
			tutor.touchOn = Img("TouchOn", true);
			tutor.touchOff = Img("TouchOff", true);
			Solid("Tutor1", "Untagged", 2);
			Solid("Tutor2", "Untagged", 4);
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to the loaded scene. Creation order is therefore
	/// scene order, which decides GameObject.Find, Call's first match and the order of messages.
	/// </summary>
	static GameObject Place(string name, float x, float y, float z) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// An object on the track with a collider, for contacts and trigger zones.
	static GameObject Solid(string name, string tag, float z) {
		GameObject g = Place(name, 0, 0, z);
		g.tag = tag;
		g.AddComponent<Collider>();
		return g;
	}

	static T UI<T>(string name, bool on) where T : Behaviour, new() {
		GameObject g = new GameObject(name);
		// The RectTransform replaces the plain Transform, which gives the object the size that
		// Show prints.
		g.AddComponent<RectTransform>();
		T c = g.AddComponent<T>();
		c.enabled = on;
		return c;
	}

	static Image Img(string name, bool on) {
		Image im = UI<Image>(name, on);
		// Each sprite takes its object's name, so Show and the tests can tell images apart.
		im.sprite = Art(name);
		return im;
	}

	static Button Btn(string name, bool on) {
		// The Button sits on the same object as its Image, where Button.image looks it up.
		return Img(name, on).gameObject.AddComponent<Button>();
	}

	static Sprite Art(string name) {
		return new Sprite { name = name };
	}
}
