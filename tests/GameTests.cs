using System.Linq;
using UnityEngine;
using Xunit;

// What the game does, played as the example loads and drives its scenes; then the rules they rest on.
// One class, so that the tests run one at a time; each starts from a fresh state.
public class GameTests {

	public GameTests () {
		PlayerPrefs.DeleteAll ();
		ControllPlayerTrai.time = ControllPlayerPhai.time = 0.5f;
		ControllPlayerTrai.timechet = ControllPlayerPhai.timechet = 0.6f;
		ControllPlayerTrai.grounded = ControllPlayerTrai.doubleJump = false;
		PauseGame.isPause = false;
		PauseGame.i = 0;
		Application.quit = false;
		// Every AndroidJavaClass hands out the same static activity, so calls recorded by an
		// earlier test would still be listed.
		Activity ().calls.Clear ();
	}

	static AndroidJavaObject Activity () {
		return new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
	}

	/// <summary>
	/// The word is the assertion message, so a word Program.Word rejects fails under its own name;
	/// a numeric word runs that many frames, any other runs one.
	/// </summary>
	static void Play (params string[] words) {
		foreach (string word in words) Assert.True (Program.Word (word), word);
	}

	static Vector3 Runner () {
		return Program.runner.transform.position;
	}

	static Vector2 Velocity () {
		return Program.runner.GetComponent<Rigidbody2D> ().velocity;
	}

	/// <summary>
	/// Null when nothing has played since the scene made this source; only Report clears it, and
	/// these tests never call Report.
	/// </summary>
	static string Played (string name) {
		AudioSource source = Program.Find (name).GetComponent<AudioSource> ();
		return source.played ? source.played.name : null;
	}

	static int[] Open () {
		return Enumerable.Range (1, 10).Where (k => !Program.Find ("level" + k).activeSelf).ToArray ();
	}

	/// <summary>
	/// Stars 3k-2 to 3k belong to level k; a star counts as lit once its renderer has a sprite.
	/// </summary>
	static int[] Lit () {
		return Enumerable.Range (1, 30).Where (k => Program.Find ("star" + k).GetComponent<SpriteRenderer> ().sprite).ToArray ();
	}

	/// <summary>
	/// A heart counts while an object tagged leftk is still in the object list; Destroy removes it
	/// from there.
	/// </summary>
	static int[] Hearts () {
		return Enumerable.Range (1, 5).Where (k => GameObject.FindGameObjectWithTag ("left" + k)).ToArray ();
	}

	[Fact]
	public void HelpGoesBackToMenuOrOnToLevel () {
		Play ("Help", "Escape");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Play ("Help", "next");
		Assert.Equal ("Level", Application.loadedLevelName);
		Assert.Equal ("button", Played ("next"));
		Play ("back");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ExitShowsTheAdsAndTheDialogNoHidesItYesQuits () {
		Play ("Menu", "exit");
		Assert.Equal (new[] { "showFullAdsWhenExit", "showQuangCao" }, Activity ().calls);
		Assert.Equal (new Vector3 (0, 0, 0), Program.Find ("dialog").transform.position);
		Play ("no");
		Assert.Equal (new Vector3 (0, 4, 0), Program.Find ("dialog").transform.position);
		Assert.False (Application.quit);
		Play ("yes");
		Assert.True (Application.quit);
	}

	[Fact]
	public void FaceSharesOnFacebook () {
		Play ("Menu", "face");
		Assert.Equal (new[] { "shareFaceBook" }, Activity ().calls);
	}

	[Fact]
	public void LevelSelectOpensTheSavedLevelsAndLightsTheirStars () {
		PlayerPrefs.SetInt ("level", 2);
		PlayerPrefs.SetInt ("somangcon_man1", 5);
		PlayerPrefs.SetInt ("somangcon_man2", 3);
		Play ("Level");
		Assert.Equal (1.66666666667f, Camera.main.aspect);
		// Saved level 2 opens levels 1 to 3; five lives light all three stars of level 1, and
		// three lives light two of level 2, stars 4 and 5.
		Assert.Equal (new[] { 1, 2, 3 }, Open ());
		Assert.Equal (new[] { 1, 2, 3, 4, 5 }, Lit ());
	}

	[Fact]
	public void TheRunnerRunsByItselfJumpsOnATapAndIsSteeredOnTheGround () {
		Play ("Man_1", "tap");
		// Loading runs one frame and the tap another; at 0.04 a frame the runner goes from -4 to
		// -3.92.
		Assert.Equal (-3.92f, Runner ().x, 4);
		Assert.Equal (500, Velocity ().y);
		// Word zeroes the axis after every frame, so it must be set just before the frame that
		// reads it.
		Input.horizontal = -1;
		Play ("1");
		Assert.Equal (-10, Velocity ().x);
	}

	[Theory]
	[InlineData ("Man_1")]
	[InlineData ("Man_2")]
	public void ACoinAddsFiveToTheScoreShownAndSaved (string man) {
		PlayerPrefs.SetInt ("score", 10);
		Play (man, "x1");
		Assert.Equal ("Score 15", Program.Find ("score").GetComponent<GUIText> ().text);
		Assert.Equal (15, PlayerPrefs.GetInt ("score"));
		Assert.Null (Program.Find ("x1"));
		Assert.Equal ("xu", Played ("player"));
	}

	[Theory]
	[InlineData ("Man_1", -4)]
	[InlineData ("Man_2", 4)]
	public void AnEnemyTakesALifeAndTheRunnerStandsAgainAtItsStart (string man, float start) {
		// Ten frames of running, then the enemy: five lives fall to four and the heart tagged
		// left5 goes.
		Play (man, "10", "nv");
		Vector3 dead = Runner ();
		Assert.Equal ("chet", Played ("player"));
		Assert.True (Program.runner.GetComponent<Animator> ().GetBool ("chet"));
		Assert.Equal (4, ControllPlayerTrai.life);
		Assert.Equal (new[] { 1, 2, 3, 4 }, Hearts ());
		// The collision word's own frame and these 30 keep the runner where it died; the next
		// frame puts it back at its start.
		Play ("30");
		Assert.Equal (dead, Runner ());
		Play ("1");
		Assert.False (Program.runner.GetComponent<Animator> ().GetBool ("chet"));
		Assert.Equal (new Vector3 (start, 1.278213f, 0), Runner ());
		Play ("1");
		Assert.NotEqual (start, Runner ().x);
	}

	[Theory]
	[InlineData ("Man_3", 3)]
	[InlineData ("Man_4", 4)]
	public void TheFinishSavesTheLivesLeftAndOpensTheNextLevel (string man, int n) {
		Play (man, "nv", "dich");
		Assert.Equal (4, PlayerPrefs.GetInt ("somangcon_man" + n));
		Assert.Equal (n, PlayerPrefs.GetInt ("level"));
		Play ("Level");
		Assert.Equal (Enumerable.Range (1, n + 1), Open ());
		// Four lives leave level n with two of its three stars; for n = 3 these are stars 7 and 8.
		Assert.Equal (new[] { 3 * n - 2, 3 * n - 1 }, Lit ());
	}

	[Fact]
	public void PauseHoldsTheRunnerUntilTheNextClick () {
		Play ("Man_1", "pause");
		Vector3 held = Runner ();
		Play ("tap", "10");
		Assert.Equal (held, Runner ());
		Assert.Equal (0, Velocity ().y);
		Play ("pause", "tap");
		Assert.True (Runner ().x > held.x);
		Assert.Equal (500, Velocity ().y);
		held = Runner ();
		// A nonzero i holds the runner as well, though isPause is false again after the second
		// click.
		PauseGame.i = 1;
		Play ("1");
		Assert.Equal (held, Runner ());
	}

	[Fact]
	public void StarsGoByTheLivesSaved () {
		PlayerPrefs.SetInt ("somangcon_man1", 4);
		PlayerPrefs.SetInt ("somangcon_man2", 2);
		PlayerPrefs.SetInt ("somangcon_man3", 1);
		PlayerPrefs.SetInt ("somangcon_man10", 5);
		Play ("Level");
		// Lives give stars as 5 to three, 4 and 3 to two, 2 and 1 to one, so man10's five light 28
		// to 30; with no saved level only level 1 is open.
		Assert.Equal (new[] { 1, 2, 4, 7, 28, 29, 30 }, Lit ());
		Assert.Equal (new[] { 1 }, Open ());
	}

	[Fact]
	public void TheSavedLevelNeverFallsAndMan10SavesItsLivesOnly () {
		PlayerPrefs.SetInt ("level", 5);
		Play ("Man_1", "dich");
		Assert.Equal (5, PlayerPrefs.GetInt ("somangcon_man1"));
		Assert.Equal (5, PlayerPrefs.GetInt ("level"));
		PlayerPrefs.SetInt ("level", 9);
		Play ("Man_10", "dich");
		Assert.Equal (5, PlayerPrefs.GetInt ("somangcon_man10"));
		Assert.Equal (9, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void HeartsGoFromLeft5DownAndADyingRunnerLosesNoMore () {
		// The second enemy arrives while the first death plays out, so it takes no life.
		Play ("Man_2", "nv1", "nv2");
		Assert.Equal (4, ControllPlayerTrai.life);
		Play ("40", "chet");
		Assert.Equal (3, ControllPlayerTrai.life);
		Assert.Equal (new[] { 1, 2, 3 }, Hearts ());
	}

	[Theory]
	[InlineData ("Man_1", 0.7f, -4, 1.278213f)]
	[InlineData ("Man_1", -0.9f, 5, -0.3295037f)]
	[InlineData ("Man_1", -2.1f, -5, -1.927171f)]
	[InlineData ("Man_2", 0.7f, 4, 1.278213f)]
	[InlineData ("Man_2", -0.9f, -5, -0.3295037f)]
	[InlineData ("Man_2", -2.1f, 5, -1.927171f)]
	public void TheRunnerStandsAgainAtTheStartOfTheFloorItDiedOn (string man, float y, float x, float floor) {
		Play (man, "chet");
		Program.runner.transform.position = new Vector3 (0, y, 0);
		Play ("31");
		// The runner is placed after dying and stands again at the start of the floor at that y;
		// Man_2's starts mirror Man_1's in x.
		Assert.Equal (new Vector3 (x, floor, 0), Runner ());
	}

	[Theory]
	[InlineData ("Man_1", 0.85f, 1)]
	[InlineData ("Man_1", -0.6f, -1)]
	[InlineData ("Man_1", -2.1f, 1)]
	[InlineData ("Man_2", 0.85f, -1)]
	[InlineData ("Man_2", -0.6f, 1)]
	[InlineData ("Man_2", -2.1f, -1)]
	public void TheRunnerRunsAndFacesItsFloorsWay (string man, float y, int way) {
		Play (man);
		Program.runner.transform.position = new Vector3 (0, y, 0);
		Play ("1");
		// One frame moves 0.04 in the floor's direction, and the sign of localScale.x turns to
		// match it.
		Assert.Equal (way * 0.04f, Runner ().x, 4);
		Assert.Equal (way * 0.15f, Program.runner.transform.localScale.x);
	}

	[Theory]
	[InlineData ("Man_1")]
	[InlineData ("Man_2")]
	public void TheJumpGrowsAfterHalfASecondAndASpringStopsTapsForAsLong (string man) {
		Play (man, "tap", "30", "tap");
		// Running totals: the first tap gives 500 and the tap 30 frames later 700 more; loxo and
		// the next tap add 1100 together, and the last tap 700.
		Assert.Equal (1200, Velocity ().y);
		Play ("loxo", "tap");
		Assert.Equal (2300, Velocity ().y);
		Assert.Equal ("nhay", Played ("player"));
		Play ("30", "tap");
		Assert.Equal (3000, Velocity ().y);
	}

	[Theory]
	[InlineData ("Man_1")]
	[InlineData ("Man_2")]
	public void InTheAirOneTapJumpsAndTheAxisDoesNotSteer (string man) {
		Play (man);
		// Moves groundCheck away from the ground object at the origin, which leaves the runner in
		// the air.
		Program.Find ("groundCheck").transform.position = new Vector3 (0, 5, 0);
		Input.horizontal = 1;
		Play ("1", "tap", "tap");
		Assert.Equal (new Vector2 (0, 500), Velocity ());
	}

	[Fact]
	public void ANameTheScriptsDoNotKnowIsIgnored () {
		// wall reaches the runner as a collision, yet leaves the lives, the dying flag, the
		// velocity and the run unchanged.
		Play ("Man_1", "wall");
		Assert.Equal (5, ControllPlayerTrai.life);
		Assert.False (Program.runner.GetComponent<Animator> ().GetBool ("chet"));
		Assert.Equal (0, Velocity ().y);
		Assert.Equal (-3.92f, Runner ().x, 4);
	}
}
