using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {

	/// <summary>
	/// Looked up afresh each time, since a reload builds a new sphere.
	/// </summary>
	static Rigidbody Ball { get { return Get<Rigidbody>("Sphere"); } }

	// From the level select into a level, past the tutorial, with the intro skipped.
	static void Play(int level, bool skip = true) {
		// Marks the tutorial as seen; otherwise GoToLevel1 would open the Tutorial scene.
		PlayerPrefs.SetInt("Tutorial", 1);
		// Each "frames" lets a LoadLevel take effect, since a load only happens at the next frame.
		Do("call GoToSelectLevel", "frames", "call GoToLevel" + level, "frames");
		if (skip)
			Do("call Showed");
	}

	// Wakes the ball with a press and release, then lets it roll in the air, forward, past the win line.
	static void Finish() {
		Do("call Go", "call Go2");
		// Runs at most 500 frames, 10 s of play at scale 1, and ends early once time is stopped.
		for (int n = 0; n < 500 && Time.timeScale > 0; n++)
			Do("frames");
	}

	[Fact]
	public void Intro_glides_the_camera_to_the_ball_which_sleeps_until_the_first_press() {
		Play(1, false);
		Vector3 start = Get<Transform>("Main Camera").position;
		Do("send Sphere OnCollisionEnter Track", "call Go2", "frames 10");
		Assert.False(Rotate.isShowed);
		Assert.True(Vector3.Distance(Get<Transform>("Main Camera").position, Ball.position) < Vector3.Distance(start, Ball.position));
		Assert.Equal("", Get<Text>("Timer").text);
		// Fifty frames in all, 1 s, end the intro.
		Do("frames 40");
		Assert.True(Rotate.isShowed);
		// A release without a press leaves the ball asleep.
		Do("call Go2", "frames 5");
		Assert.Equal(new Vector3(0, 0, 0), Ball.position);
		Do("call Go", "call Go2", "frames 5");
		Assert.True(Ball.position.z > 0);
	}

	[Fact]
	public void Holding_on_the_track_pushes_down_and_forward_and_releasing_jumps() {
		Play(1);
		Do("send Sphere OnCollisionEnter Track", "call Go", "frames");
		// Velocity is set by hand because the stub has no gravity or track contact.
		Ball.velocity = new Vector3(0, 0, 2);
		Do("frames 3");
		Assert.True(Ball.velocity.y < 0 && Ball.velocity.z > 2);
		Do("call Go2");
		Ball.velocity = new Vector3(0, 0.5f, 3);
		Do("frames");
		Assert.True(Ball.velocity.y > 0.5f);
		// The jump adds the same amount to upward and forward speed, to 4 places.
		Assert.Equal(Ball.velocity.y - 0.5f, Ball.velocity.z - 3, 4);
	}

	[Fact]
	public void Air_control_slow_motion_brake_and_narrow_passages() {
		Play(1);
		Do("frames 140", "call GoBack");
		Assert.Equal(0.4f, Time.timeScale);
		Do("frames 30");
		Assert.Equal(0.4f, Time.timeScale);
		Assert.Equal("0:02/0:25", Get<Text>("Timer").text);
		Do("frames 30");
		Assert.Equal(1, Time.timeScale);
		Do("call Go", "call Go", "frames");
		Assert.True(Ball.velocity.y < 0 && Ball.velocity.z < 0);
		Do("call Go2");
		Ball.velocity = new Vector3(0, 0, 0);
		Do("frames");
		Assert.True(Ball.velocity.y > 0 && Ball.velocity.z > 0);
		Do("send Triger2 OnTriggerEnter Bullet2", "call GoBack");
		Assert.Equal(1, Time.timeScale);
		Ball.velocity = new Vector3(0, 0, 3);
		Do("frames");
		Assert.True(Ball.velocity.z < 3);
		Do("call GoBack2", "send Triger2 OnTriggerExit Bullet2", "send Triger OnTriggerEnter Bullet", "frames 20");
		Assert.Equal(0.08f, Get<Transform>("Sphere").localScale.x, 3);
		Do("send Triger OnTriggerExit Bullet", "frames 10");
		Assert.Equal(0.1f, Get<Transform>("Sphere").localScale.x, 3);
	}

	[Fact]
	public void Stars_count_once_and_steering_follows_near_stars() {
		Play(1);
		Do("frames 200", "call MoveTo");
		Assert.Equal(0.7f, Time.timeScale);
		Do("frames 30");
		Assert.Equal(1.5f, Ball.position.z);
		// A second enter on the same star must not count again.
		Do("send Sphere OnTriggerEnter star0", "send Sphere OnTriggerEnter star0");
		Assert.Equal("1/3", Get<Text>("Stars").text);
		Assert.False(Get<Renderer>("star0").enabled);
		// The sound plays at the star's own position.
		Assert.Contains("sound star at (0, 0, 1.5)", output.ToString());
		Do("frames 30");
		Assert.Equal(3, Ball.position.z);
		Do("send Sphere OnTriggerEnter star1");
		Assert.Equal("2/3", Get<Text>("Stars").text);
		Assert.Equal(1, Time.timeScale);
		Do("frames 30");
		Assert.Equal(3, Ball.position.z);
	}

	[Fact]
	public void Steering_needs_a_star_near_ahead_and_ends_when_its_meter_runs_out() {
		Play(1);
		Do("frames 5", "call MoveTo");
		Assert.Equal(0.7f, Time.timeScale);
		Do("frames 5");
		Assert.Equal(1, Time.timeScale);
		// The ball is now past the two near stars, and the next one is 5 ahead.
		Ball.position = new Vector3(0, 0, 5);
		Do("frames 100", "call MoveTo");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Star_sound_plays_only_with_sound_on() {
		// Sound is turned off on the menu before the level is entered.
		Do("call Sound");
		Play(1);
		Do("send Sphere OnTriggerEnter star0");
		Assert.Equal("1/3", Get<Text>("Stars").text);
		Assert.DoesNotContain("sound", output.ToString());
	}

	/// <summary>
	/// 60 frames of 0.02 s make 1.2 s, shown as 0:01, and 600 frames make 12 s. Limits are 20 + 5n:
	/// 25 s for level 1, 65 s (1:05) for level 9.
	/// </summary>
	[Theory]
	[InlineData(1, 60, "0:01/0:25")]
	[InlineData(1, 600, "0:12/0:25")]
	[InlineData(9, 60, "0:01/1:05")]
	public void Clock_shows_time_against_the_limit_with_zero_padding(int level, int frames, string text) {
		// A level has to be open before it can be entered.
		PlayerPrefs.SetInt("openLevel", level);
		Play(level);
		Do("frames " + frames);
		Assert.Equal(text, Get<Text>("Timer").text);
	}

	[Fact]
	public void Winning_shows_the_result_saves_the_rating_and_opens_the_next_level() {
		Play(1);
		Do("send Sphere OnTriggerEnter star0", "send Sphere OnTriggerEnter star1", "send Sphere OnTriggerEnter star2");
		Finish();
		Assert.True(Ball.position.z > 20);
		Assert.True(Get<Image>("Win").enabled && Get<Image>("NextLevel").enabled && Get<Image>("Star3").enabled);
		Assert.False(Get<Image>("GoBack").enabled);
		Assert.Equal(4, PlayerPrefs.GetInt("starLevel1"));
		Assert.Equal(2, PlayerPrefs.GetInt("openLevel"));
		// Qualified because Menu also has a ReloadLevel and Call takes the first match.
		Do("call Rotate.ReloadLevel", "frames");
		// One "scene 1level" comes from the first load and one from the reload.
		Assert.Equal(2, output.ToString().Split("scene 1level").Length - 1);
		Finish();
		Do("call NextLevel", "frames");
		Assert.Equal("2level", Application.loadedLevelName);
	}

	// Ratings: 1 finished, 2 all stars, 3 in time, 4 both; the best of separate runs adds up, and only
	// a win on the newest open level opens the next.
	[Theory]
	[InlineData(2, 3, false, 4, 1, 2)]
	[InlineData(3, 3, true, 4, 2, 2)]
	[InlineData(2, 0, false, 4, 3, 3)]
	[InlineData(3, 0, true, 3, 5, 5)]
	[InlineData(1, 3, true, 2, 1, 2)]
	public void Ratings_merge_and_unlocking_goes_from_the_newest_level(int stored, int stars, bool late, int rating, int open, int opened) {
		// Stored 3 (in time) plus a late all-star run (2) gives 4. Stored 3 plus a late run with
		// no stars (1) stays 3. Only open 1 moves on, to 2.
		PlayerPrefs.SetInt("starLevel1", stored);
		PlayerPrefs.SetInt("openLevel", open);
		Play(1);
		for (int j = 0; j < stars; j++)
			Do("send Sphere OnTriggerEnter star" + j);
		if (late)
			Do("frames 1300");
		Finish();
		Assert.Equal(rating, PlayerPrefs.GetInt("starLevel1"));
		Assert.Equal(opened, PlayerPrefs.GetInt("openLevel"));
	}

	[Fact]
	public void Falling_below_the_track_loses() {
		Play(1);
		Do("call Go", "call Go", "frames 5");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Ball.position.y < -1.18f);
		Assert.True(Get<Image>("Lose").enabled && Get<Image>("Reload").enabled && Get<Image>("Menu").enabled);
		Assert.False(Get<Image>("Win").enabled || Get<Image>("Pause").enabled);
	}

	[Fact]
	public void Pause_by_button_and_back_key_resume_reload_and_leave() {
		Play(1);
		Do("call PauseOn");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<Image>("PauseBack").enabled && Get<Image>("PauseReload").enabled && Get<Image>("PauseMenu").enabled);
		Assert.False(Get<Image>("GoBack").enabled || Get<Image>("Pause").enabled);
		// Dim alpha is 210 of 255 while paused.
		Assert.Equal(210, Colour("Dim").a);
		Application.internetReachability = NetworkReachability.NotReachable;
		Do("call PauseOff");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<Image>("GoBack").enabled && Get<Image>("Pause").enabled);
		Assert.False(Get<Image>("MoveTo").enabled || Get<Image>("PauseMenu").enabled);
		Assert.Equal(0, Colour("Dim").a);
		// Escape during play pauses, and the reload then starts the level at time scale 1.
		Do("key Escape", "frames", "call Menu.ReloadLevel", "frames");
		Assert.Equal(2, output.ToString().Split("scene 1level").Length - 1);
		Assert.Equal(1, Time.timeScale);
		Do("key Escape", "frames");
		Assert.Equal(0, Time.timeScale);
		Do("call GoToMainMenu", "frames");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Level_one_hints_slow_time_until_the_second_hint_removes_itself() {
		Play(1);
		Do("send Sphere OnTriggerEnter Tutor1");
		Assert.Equal(0.05f, Time.timeScale);
		Assert.True(Get<Image>("TouchOff").enabled);
		Do("send Sphere OnTriggerExit Tutor1");
		Assert.Equal(1, Time.timeScale);
		Do("send Sphere OnTriggerEnter Tutor2");
		Assert.True(Get<Image>("TouchOn").enabled && !Get<Image>("TouchOff").enabled);
		Do("frames 98");
		// Invoke counts scaled time, so at 0.05 each frame adds only 0.001 s to the clock.
		Assert.Equal(0.05f, Time.timeScale);
		Do("frames 3");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get<Image>("TouchOn").enabled);
		// The script removes itself, so a later hint trigger changes nothing.
		Assert.Null(Get<LevelTutor>("Sphere"));
		Do("send Sphere OnTriggerEnter Tutor1");
		Assert.Equal(1, Time.timeScale);
	}
}
