/*
 * Exercises the game's behaviour scripts in small hand-built scenes: each test starts with
 * Host.NewScene or Room.Load, places objects through Room.Make and the helpers here, drives input
 * with Host.Key, Axis, Press, Click and Drag, steps frames, and asserts on transforms, bodies,
 * sounds, UI text and loaded scenes. A destroyed object is checked with == null, which Unity's
 * overloaded equality makes true. Objects are often moved onto or off each other between frames so
 * the stub physics turns each new overlap into an Enter message and each ended one into an Exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayTests {
	/// <summary>
	/// Compares each axis to three decimal places, because positions built from rotations and
	/// fractional steps, such as a move along an axis turned by 90 degrees, rarely land on exact
	/// floats.
	/// </summary>
	internal static void Near(Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	/// <summary>
	/// Matches by substring, so PopUpWindow(Clone) counts as PopUpWindow; tests use it to check how
	/// many copies of a window exist.
	/// </summary>
	internal static int Count(string namePart) =>
		GameObject.FindObjectsOfType(typeof(GameObject)).Count(o => o.name.Contains(namePart));

	/// <summary>
	/// Prepends BoxCollider2D so every caller's object has one to mark as a trigger; the object is
	/// placed at height 0.
	/// </summary>
	private static GameObject Trigger(string name, float x, params Type[] components) {
		GameObject made = Room.Make(name, x, 0, components.Prepend(typeof(BoxCollider2D)).ToArray());
		made.GetComponent<BoxCollider2D>().isTrigger = true;
		return made;
	}

	[Fact]
	public void PlayerJumpsOnlyWhenGroundedWalksWithFlipAndClampAndAttacks() {
		Host.NewScene("Test");
		AudioManager audio = Room.Audio("Attack");
		GameObject player = Room.Player(Room.PopUpWindow());
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		// Space before any ground exists must leave the vertical velocity at 0.
		Host.Key(KeyCode.Space);
		Host.Frame();
		Assert.Equal(0, body.velocity.y);

		Room.Make("Ground", 0, -1, typeof(BoxCollider2D)).layer = Room.GroundLayer;
		Host.Frame();
		Host.Key(KeyCode.Space);
		Host.Frame();
		Assert.Equal(6, body.velocity.y, 3);
		Assert.Contains(player.GetComponent<AudioSource>().lastOneShot.name, new[] { "jump1", "jump2" });

		Host.Axis("Horizontal", 1);
		Host.Frame();
		// Walking speeds up from 1.6/1.2 (about 1.33) on the first frame to a cap of 7.5/1.2
		// (6.25) after ten more, and a left input then flips localScale.x to -1.
		Assert.Equal(1.6f / 1.2f, body.velocity.x, 3);
		Host.Frames(10);
		Assert.Equal(7.5f / 1.2f, body.velocity.x, 3);
		Host.Axis("Horizontal", -1);
		Host.Frame();
		Assert.Equal(-1, player.transform.localScale.x);

		Host.Key(KeyCode.F);
		Host.Frame();
		Assert.True(audio.sounds[0].source.isPlaying);
	}

	[Fact]
	public void CameraFollowsThePlayerAndZoomsWithinItsLimits() {
		Host.NewScene("Test");
		GameObject camera = Room.Camera();
		GameObject player = Room.Make("Player", 3, 2);
		Host.Frame();
		// The camera takes the player's x and y with z at -10; with verticalMove off, only x
		// follows the player's move to (5, 9).
		Assert.Equal(new Vector3(3, 2, -10), camera.transform.position);
		camera.GetComponent<cameraTracking>().verticalMove = false;
		player.transform.position = new Vector3(5, 9, 0);
		Host.Frame();
		Assert.Equal(new Vector3(5, 2, -10), camera.transform.position);

		// The field of view changes over frames: 65 after one frame of a 0.5 scroll, held at 90
		// after ten more, and a -10 scroll drops it to the lower limit of 15.
		Host.Axis("Mouse ScrollWheel", 0.5f);
		Host.Frame();
		Assert.Equal(65, Camera.main.fieldOfView);
		Host.Frames(10);
		Assert.Equal(90, Camera.main.fieldOfView);
		Host.Axis("Mouse ScrollWheel", -10);
		Host.Frame();
		Assert.Equal(15, Camera.main.fieldOfView);
	}

	[Fact]
	public void TutorialMessagesStepAndWrapAtBothEnds() {
		Room.Load();
		Host.Frame();
		GameObject panel = Host.Find("TutorialPanel");
		Text message = panel.GetComponentInChildren<Text>();
		Assert.Equal("Welcome to the world of PolyMorpher!", message.text);
		// Back from the first message wraps to the last; two Nexts from there wrap to the first
		// and then reach the second.
		panel.SendMessage("onClickBack");
		Assert.Equal("Good luck on your adventures!", message.text);
		panel.SendMessage("onClickNext");
		panel.SendMessage("onClickNext");
		Assert.StartsWith("You have been trapped", message.text);
	}

	[Fact]
	public void SignShowsItsMessageAndASecondPopUpIsRefused() {
		Room.Load();
		Host.Frame();
		Host.Press(Host.Find("Sign"));
		Host.Frames(2);
		Host.Press(Host.Find("Sign"));
		Host.Find("Player").GetComponent<PlayerController>().createWindow("other", "error");
		Host.Frames(2);
		Assert.Equal(1, Count("PopUpWindow"));
		Assert.Equal(Host.Find("Sign").GetComponent<signScript>().message, Host.Find("WindowText").GetComponent<Text>().text);
	}

	[Fact]
	public void ScenesChangeByButtonResetF1SelfDestructAndArrowOnPlayer() {
		var loaded = new List<string>();
		// sceneLoaded is a static event, so the handler is removed in finally to keep later tests
		// from adding to this list.
		UnityAction<Scene, LoadSceneMode> record = (scene, mode) => loaded.Add(scene.name);
		SceneManager.sceneLoaded += record;
		try {
			Host.NewScene("Start");
			GameObject manager = Room.Make("Manager", 0, 0, typeof(changeScene));
			manager.GetComponent<changeScene>().sceneName = "Abstraction";
			manager.SendMessage("OnClickSceneChange");
			Host.Frame();
			Assert.Equal("Abstraction", SceneManager.GetActiveScene().name);
			Assert.True(manager == null);

			manager = Room.Make("Manager", 0, 0, typeof(ResetLevel));
			Host.Frame();
			manager.SendMessage("Reset");
			Host.Frame();
			Room.Make("Manager", 0, 0, typeof(SpellController));
			Host.Frame();
			Host.Key(KeyCode.F1);
			Host.Frame();
			Host.Press(Room.Make("Manager", 0, 0, typeof(selfDestruct)));
			Host.Frame();

			Room.Make("block", 30, 0, typeof(BoxCollider2D));
			Room.Make("Player", -1, 0, typeof(BoxCollider2D)).tag = "Player";
			Room.Make("Arrow", 0.5f, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(MoveArrow));
			Host.Frames(3);
			// Five loads are expected from the five actions above; the first three name
			// Abstraction and the last two Inheritance.
			Assert.Equal(new[] { "Abstraction", "Abstraction", "Abstraction", "Inheritance", "Inheritance" }, loaded);
		} finally {
			SceneManager.sceneLoaded -= record;
		}
	}

	[Fact]
	public void DoorsMoveThePlayerAndWarpWaitsForTheEnemy() {
		Host.NewScene("Test");
		GameObject player = Room.Make("Player", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
		GameObject blue1 = Room.Make("blue1", 1, 0, typeof(door_warp)), blue2 = Room.Make("blue2", 5, 0, typeof(door_warp));
		GameObject enemy = Room.Make("Enemy", 20, 0);
		Room.Make("DoorToRoom", -8, 0);
		Room.Make("InDoor", 12, 3);
		GameObject warp = Room.Make("Warp", 2, 0, typeof(BoxCollider2D), typeof(Warp));
		GameObject abstraction = Room.Make("Abstraction", 3, 0, typeof(BoxCollider2D), typeof(AbstractionDoorsRooms));
		Host.Press(blue1);
		Host.Frame();
		Assert.Equal(new Vector3(5, 0, 0), player.transform.position);
		Host.Press(blue2);
		Host.Frame();
		Assert.Equal(new Vector3(1, 0, 0), player.transform.position);

		// While an object named Enemy exists the warp leaves the player in place; once it is
		// destroyed the warp sends the player to DoorToRoom at x = -8.
		Host.Press(warp);
		Host.Frame();
		Assert.Equal(new Vector3(1, 0, 0), player.transform.position);
		Object.Destroy(enemy);
		Host.Frame();
		Host.Press(warp);
		Host.Frame();
		Assert.Equal(new Vector3(-8, 0, 0), player.transform.position);
		Host.Press(abstraction);
		Host.Frame();
		Assert.Equal(new Vector3(12, 3, 0), player.transform.position);
		// GetIgnoreCollision looks up the ordered pair (door, player); IgnoreCollision stores both
		// orders, so either order passes.
		foreach (GameObject door in new[] { warp, abstraction })
			Assert.True(Physics2D.GetIgnoreCollision(door.GetComponent<BoxCollider2D>(), player.GetComponent<BoxCollider2D>()));
	}

	[Fact]
	public void FireBurnsAndIceFreezesBoxesAndAFrozenMetalBoxStaysStatic() {
		Host.NewScene("Test");
		Type[] box = { typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D) };
		GameObject wood = Room.Make("Wood", 0, 0, box.Append(typeof(WoodBox)).ToArray());
		GameObject metal = Room.Make("Metal", 5, 0, box.Append(typeof(MetalBox)).ToArray());
		// Fire and ice start clear of both boxes, at -3 and 10, and are moved onto them after a
		// frame, so each overlap begins in a later step.
		GameObject fire = Trigger("Fire", -3, typeof(FireAnim)), ice = Trigger("Ice", 10, typeof(IceAnim));
		Host.Frame();
		ice.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		// Frozen wood turns blue but stays dynamic, and fire then destroys it; frozen metal
		// instead becomes static, and fire afterwards only turns it red.
		Assert.Equal(Color.blue, wood.GetComponent<SpriteRenderer>().color);
		Assert.Equal(RigidbodyType2D.Dynamic, wood.GetComponent<Rigidbody2D>().bodyType);
		fire.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.True(wood == null);

		ice.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Equal(RigidbodyType2D.Static, metal.GetComponent<Rigidbody2D>().bodyType);
		fire.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Equal(Color.red, metal.GetComponent<SpriteRenderer>().color);
		Assert.Equal(RigidbodyType2D.Static, metal.GetComponent<Rigidbody2D>().bodyType);
	}

	[Fact]
	public void SpellsMoveAlongTheObjectsAxesRotateAndScale() {
		Host.NewScene("Test");
		GameObject target = Room.Make("Target", 0, 0, typeof(Rigidbody2D));
		Spells.MoveTo(1, 2, 0, target);
		Spells.RotateZ(90, target);
		// After a 90 degree turn the object's X axis points along world +y, so MoveX(2) takes (1,
		// 2) to (1, 4); its Y axis points along world -x, so MoveY(1) then gives (0, 4).
		Spells.MoveX(2, target);
		Near(new Vector3(1, 4, 0), target.transform.position);
		Spells.MoveY(1, target);
		Near(new Vector3(0, 4, 0), target.transform.position);
		Assert.Equal(0, target.GetComponent<Rigidbody2D>().gravityScale);
		Spells.RotateTo(30, target);
		Assert.Equal(30, target.transform.localEulerAngles.z, 3);
		Spells.Scale2D(1, target);
		Spells.ScaleXTo(3, target);
		Assert.Equal(new Vector3(3, 2, 0), target.transform.localScale);
	}

	[Fact]
	public void FloorButtonHoldsItsTargetWhileSomethingIsOnIt() {
		Host.NewScene("Test");
		GameObject top = Room.Make("ButtonTop", 0, 0.2f), bridge = Room.Make("Bridge", 5, 0);
		bridge.SetActive(false);
		FloorButton button = Trigger("FloorButton", 0, typeof(FloorButton)).GetComponent<FloorButton>();
		button.ButtonTop = top;
		button.ButtonTarget = bridge;
		GameObject crate = Room.Make("Crate", 3, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
		GameObject box = Room.Make("Box", -3, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
		Host.Frame();
		// Crate and box both stand on the button; removing the crate keeps the bridge up because
		// the box remains, and only when the box leaves does the bridge hide and the top return.
		crate.transform.position = new Vector3(0, 0, 0);
		box.transform.position = new Vector3(0, 0, 0);
		Host.Frames(2);
		Assert.True(bridge.activeSelf);
		Assert.False(top.activeSelf);
		crate.transform.position = new Vector3(3, 0, 0);
		Host.Frame();
		Assert.True(bridge.activeSelf);
		box.transform.position = new Vector3(-3, 0, 0);
		Host.Frame();
		Assert.False(bridge.activeSelf);
		Assert.True(top.activeSelf);
	}

	[Fact]
	public void ArrowFliesLeftAndRespawnsAtItsStartOnArrowHit() {
		Host.NewScene("Test");
		Room.Make("block", 30, 0, typeof(BoxCollider2D));
		Room.Make("Wall", -3, 0, typeof(BoxCollider2D)).tag = "ArrowHit";
		GameObject arrow = Room.Make("Arrow", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(MoveArrow));
		arrow.GetComponent<MoveArrow>().Projectile = arrow;
		Host.Frame();
		Near(new Vector3(-0.4f, 0, 0), arrow.transform.position);
		Host.Frames(6);
		// Hitting the ArrowHit wall destroys the arrow and puts a copy at the start; that copy's
		// own hit yields Arrow(Clone)(Clone), so each respawn copies the previous arrow.
		Assert.True(arrow == null);
		GameObject clone = GameObject.Find("Arrow(Clone)");
		Assert.Equal(new Vector3(0, 0, 0), clone.transform.position);
		Host.Frames(8);
		Assert.True(clone == null);
		Assert.NotNull(GameObject.Find("Arrow(Clone)(Clone)"));
	}

	/// <summary>
	/// Builds an enemy tagged Enemy at x = 20, a block at x = 30 and an audio manager with the
	/// Enemy Death sound; the Animator's die events call playDeathSound and destroyOrc.
	/// </summary>
	private static GameObject Orc() {
		Room.Audio("Enemy Death");
		Room.Make("block", 30, 0, typeof(BoxCollider2D));
		GameObject orc = Room.Make("Orc", 20, 0, typeof(BoxCollider2D), typeof(Animator), typeof(EnemyController));
		orc.tag = "Enemy";
		orc.GetComponent<Animator>().AddEvent("die", "playDeathSound");
		orc.GetComponent<Animator>().AddEvent("die", "destroyOrc");
		return orc;
	}

	[Fact]
	public void ArrowStoppedKillsTheOrcAndClearsArrowAndBlock() {
		Host.NewScene("Test");
		GameObject orc = Orc();
		GameObject arrow = Room.Make("Arrow", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(MoveArrow));
		arrow.tag = "Arrow";
		arrow.GetComponent<MoveArrow>().Projectile = arrow;
		Host.Frame();
		// The orc is 20 away and never touched: stopping the arrow alone must, within two frames,
		// destroy orc, arrow and block and start the death sound.
		arrow.GetComponent<MoveArrow>().speed = 0;
		Host.Frames(2);
		Assert.True(orc == null);
		Assert.True(arrow == null);
		Assert.Null(GameObject.Find("block"));
		Assert.True(Object.FindObjectOfType<AudioManager>().sounds[0].source.isPlaying);
	}

	[Fact]
	public void SolverKillsTheOrcWhenTheArrowIsStopped() {
		Host.NewScene("Test");
		Room.Make("Solver", 0, 5, typeof(Solver));
		GameObject orc = Orc();
		GameObject arrow = Room.Make("Arrow", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(MoveArrow));
		arrow.tag = "Arrow";
		Host.Frames(2);
		// With the Solver present the orc survives while the arrow moves; one frame after the
		// arrow stops, orc, arrow and block must be gone.
		Assert.True(orc != null);
		arrow.GetComponent<MoveArrow>().speed = 0;
		Host.Frame();
		Assert.True(orc == null);
		Assert.True(arrow == null);
		Assert.Null(GameObject.Find("block"));
	}

	[Fact]
	public void EnemyIsDestroyedOnlyByFAsThePlayerTouchesIt() {
		Host.NewScene("Test");
		GameObject orc = Orc();
		GameObject player = Room.Make("Player", 17, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
		player.tag = "Player";
		Host.Frame();
		player.transform.position = new Vector3(19.5f, 0, 0);
		Host.Frame();
		Assert.True(orc != null);
		// At 19.5 the player overlaps the orc without killing it; moving away and back makes the
		// overlap begin again, so the stub physics sends a fresh Enter in the frame where F is
		// held.
		player.transform.position = new Vector3(17, 0, 0);
		Host.Frame();
		player.transform.position = new Vector3(19.5f, 0, 0);
		Host.Key(KeyCode.F);
		Host.Frame();
		Assert.True(orc == null);
	}

	[Fact]
	public void ChaserStopsOnArrowHitWhichDestroysWhatItTouches() {
		Host.NewScene("Test");
		GameObject chasing = Room.Make("Chaser", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Test));
		Test chaser = chasing.GetComponent<Test>();
		chaser.target = Room.Make("Goal", 10, 0).transform;
		chaser.speed = 10;
		Room.Make("Spike", 4, 0, typeof(BoxCollider2D)).tag = "ArrowHit";
		Host.Frames(10);
		Near(new Vector3(2, 0, 0), chasing.transform.position);
		Host.Frames(20);
		Assert.True(chaser == null);
		// Stopping between 3 and 3.5, short of the spike at x = 4, together with chaser == null,
		// shows the Test component was destroyed at the ArrowHit contact instead of running on to
		// the goal.
		Assert.InRange(chasing.transform.position.x, 3, 3.5f);

		// This part uses 3D BoxColliders, which in the stub physics meet only each other; moving
		// the victim to within 0.5 of the trap destroys the victim and leaves the trap.
		Room.Make("Trap", 0, 8, typeof(BoxCollider), typeof(ArrowHit));
		GameObject victim = Room.Make("Victim", 3, 8, typeof(BoxCollider));
		Host.Frame();
		victim.transform.position = new Vector3(0.5f, 8, 0);
		Host.Frame();
		Assert.True(victim == null);
		Assert.NotNull(GameObject.Find("Trap"));
	}

	[Fact]
	public void EyeballTurnsTowardThePlayer() {
		Host.NewScene("Test");
		Room.Make("Player", 5, 0).tag = "Player";
		GameObject eye = Room.Make("Eye", 0, 0, typeof(EyeballFollow));
		Host.Frames(2);
		float early = eye.transform.localEulerAngles.z;
		Host.Frames(200);
		// Two frames in, the angle lies between 271 and 359, so the eye is still turning; after
		// 200 more it settles at 270 to one decimal.
		Assert.InRange(early, 271, 359);
		Assert.Equal(270, eye.transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void AudioManagerPlaysDelaysAndWarnsOnAnUnknownName() {
		Host.NewScene("Test");
		AudioManager audio = Room.Audio("BGM", "Door");
		// Each sound's clip is assigned to its source, and the first, BGM, loops and is playing
		// after one frame; a sound delayed by 0.1 seconds is silent right after the call but
		// playing six frames later.
		Assert.All(audio.sounds, s => Assert.Same(s.clip, s.source.clip));
		Assert.True(audio.sounds[0].source.loop);
		Host.Frame();
		Assert.True(audio.sounds[0].source.isPlaying);
		audio.PlayDelayed("Door", 0.1f);
		Assert.False(audio.sounds[1].source.isPlaying);
		Host.Frames(6);
		Assert.True(audio.sounds[1].source.isPlaying);

		// Console output is captured to read the warning for an unknown name and restored in
		// finally so later tests write to the real console.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			audio.Play("Nope");
		} finally {
			Console.SetOut(console);
		}
		Assert.Equal("Warning: Sound: Nope not found!", log.ToString().Trim());
	}

	[Fact]
	public void DraggedObjectFollowsTheMouse() {
		Host.NewScene("Test");
		GameObject panel = Room.Make("Panel", 0, 0, typeof(dragObject));
		Host.Drag(panel, new Vector3(100, 200, 0));
		Assert.Equal(new Vector3(100, 200, 0), panel.transform.position);
		// The static itemBeingDragged is back to null once the drag ends.
		Assert.Null(dragObject.itemBeingDragged);
	}

	[Fact]
	public void TextManagerShowsOneAtStart() {
		Host.NewScene("Test");
		GameObject counter = Room.Make("Counter", 0, 0, typeof(Text), typeof(TextManager));
		counter.GetComponent<TextManager>().gameText = counter.GetComponent<Text>();
		Host.Frame();
		Assert.Equal("1", counter.GetComponent<Text>().text);
	}
}
