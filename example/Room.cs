// The host's part of the tutorial scene, which Unity would load from its scene file: builds the room
// that OnClickTutorial's messages describe from the game's scripts, with the prefabs they instantiate.
using System;
using System.Linq;
using CSharpCompiler;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Room {
	/// <summary>
	/// Player's whatIsGround mask is 1 &lt;&lt; 8 = 256, which selects only this layer, the one
	/// Ground is put on.
	/// </summary>
	public const int GroundLayer = 8;
	/// <summary>
	/// Keeps the sceneLoaded handler from being added again on a later Load, which would build the
	/// room twice per reload.
	/// </summary>
	private static bool reloads;

	/// <summary>Starts scene "Tutorial"; loading it again (F1, ResetLevel) builds it again.</summary>
	public static void Load() {
		// A reload through SceneManager.LoadScene empties the scene at the end of a frame and then
		// raises sceneLoaded. NewScene raises nothing, so the first build is called directly
		// below.
		if (!reloads) SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Tutorial") Build(); };
		reloads = true;
		Host.NewScene("Tutorial");
		Build();
	}

	public static void Build() {
		// The pop-up prefab comes first because the player, the sign and MORPH all hold a
		// reference to it.
		GameObject popUp = PopUpWindow();
		Camera();
		Player(popUp);
		GameObject ground = Make("Ground", 0, -1, typeof(BoxCollider2D));
		ground.layer = GroundLayer;
		ground.GetComponent<BoxCollider2D>().size = new Vector2(40, 1);

		GameObject panel = Make("TutorialPanel", 0, 4, typeof(OnClickTutorial), typeof(dragObject));
		Text message = Make("TutorialText", 0, 4, typeof(Text)).GetComponent<Text>();
		// Parenting keeps the world position, so the text stays at (0, 4) with a zero offset from
		// the panel.
		message.transform.parent = panel.transform;
		panel.GetComponent<OnClickTutorial>().message = message;

		signScript sign = Make("Sign", -3, 0, typeof(BoxCollider2D), typeof(signScript)).GetComponent<signScript>();
		sign.popUpWindow = popUp;
		sign.message = "The door is locked. Put the green block on the pillar to open it.";
		Morph(popUp);

		GameObject doorLock = Make("DoorLock", 10, 0, typeof(SpriteRenderer));
		GameObject block = Make("Block", 4, 0, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(moverTest));
		block.GetComponent<SpriteRenderer>().color = Color.green;
		block.GetComponent<moverTest>().doorLock = doorLock;
		Selectable(block, false);
		GameObject pillarTop = Make("PillarTop", 7, 6.25f, typeof(BoxCollider2D));
		pillarTop.tag = "TempTrigger";
		pillarTop.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);

		// apiIndex holds the window prefab, which stays outside the scene.
		Make("API", 8, 5, typeof(SpriteRenderer), typeof(APIbutton)).GetComponent<APIbutton>().apiIndex = ApiWindow();
		Audio("BGM", "Attack");
	}

	/// <summary>
	/// Components are added in the listed order. Each script on a new, active scene object gets
	/// Awake at once, so fields set after Make are not yet set in Awake; Start on the first frame
	/// sees them.
	/// </summary>
	public static GameObject Make(string name, float x, float y, params Type[] components) {
		var made = new GameObject(name, components);
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	public static GameObject Camera() {
		// The MainCamera tag is what Camera.main searches for.
		GameObject camera = Make("Main Camera", 0, 0, typeof(Camera), typeof(cameraTracking), typeof(CameraZoom), typeof(ResetLevel));
		camera.tag = "MainCamera";
		camera.GetComponent<cameraTracking>().offset = new Vector3(0, 0, -10);
		return camera;
	}

	public static GameObject Player(GameObject popUp) {
		GameObject player = Make("Player", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CircleCollider2D),
			typeof(Animator), typeof(AudioSource), typeof(PlayerController), typeof(SpellController));
		player.tag = "Player";
		// Whenever the Animator's Attack bool turns from false to true, playAttackSound is sent to
		// the player's scripts.
		player.GetComponent<Animator>().AddEvent("Attack", "playAttackSound");
		// Made at world (0, -0.6) and parented with the world position kept; with the player at
		// the origin, the local offset is also (0, -0.6).
		GameObject groundCheck = Make("GroundCheck", 0, -0.6f);
		groundCheck.transform.parent = player.transform;
		PlayerController controller = player.GetComponent<PlayerController>();
		controller.GroundCheck = groundCheck.transform;
		controller.whatIsGround = 1 << GroundLayer;
		controller.jump1 = new AudioClip { name = "jump1" };
		controller.jump2 = new AudioClip { name = "jump2" };
		controller.popUpWindow = popUp;
		return player;
	}

	/// <summary>The sounds are set before Awake, as the scene file would hold them.</summary>
	public static AudioManager Audio(params string[] names) {
		var holder = new GameObject("AudioManager");
		// While the holder is inactive, AddComponent runs no Awake; SetActive(true) below wakes
		// the manager once the sounds are in place.
		holder.SetActive(false);
		AudioManager manager = holder.AddComponent<AudioManager>();
		// Each name gives a sound with a clip of the same name; only "BGM" loops.
		manager.sounds = names.Select(n => new Sound { name = n, clip = new AudioClip { name = n }, loop = n == "BGM" }).ToArray();
		holder.SetActive(true);
		return manager;
	}

	public static MORPH Morph(GameObject popUp) {
		MORPH morph = Make("MORPH", -6, 3, typeof(BoxCollider2D), typeof(MORPH)).GetComponent<MORPH>();
		morph.popUpWindow = popUp;
		// Only the editable editor gets the runtime prefab, which its compile button holds. The
		// read-only one passes null and so has no compile or reset button.
		morph.codingInterface = Editor("IDE", Host.Prefab("runtime", typeof(Runtime)));
		morph.ROInterface = Editor("IDE_RO", null);
		return morph;
	}

	public static void Selectable(GameObject target, bool readOnly) {
		selectableObject selectable = target.AddComponent<selectableObject>();
		selectable.readOnly = readOnly;
		// Both highlighters are prefabs kept outside the scene.
		selectable.RWhighlighter = Host.Prefab("RWhighlighter", typeof(SpriteRenderer));
		selectable.RWhighlighter.GetComponent<SpriteRenderer>().color = Color.green;
		selectable.ROhighlighter = Host.Prefab("ROhighlighter", typeof(SpriteRenderer));
		selectable.ROhighlighter.GetComponent<SpriteRenderer>().color = Color.red;
	}

	public static GameObject PopUpWindow() {
		GameObject window = Host.Prefab("PopUpWindow", typeof(PopUpWindowScript));
		Child(window, "WindowText", typeof(Text));
		return window;
	}

	private static GameObject Editor(string name, GameObject runtime) {
		GameObject editor = Host.Prefab(name);
		Child(editor, "Interface");
		Child(editor, "InputField", typeof(InputField));
		if (runtime != null) {
			Child(editor, "compile", typeof(SpriteRenderer), typeof(COMPILEbutton)).GetComponent<COMPILEbutton>().runtime = runtime;
			Child(editor, "reset", typeof(SpriteRenderer), typeof(RESETbutton));
		}
		Child(editor, "close", typeof(SpriteRenderer), typeof(CLOSEbutton));
		return editor;
	}

	private static GameObject ApiWindow() {
		GameObject item = Host.Prefab("ListItem", typeof(Button));
		item.tag = "indexListItem";
		Child(item, "Label", typeof(Text));
		GameObject window = Host.Prefab("API_Window", typeof(APIIndex), typeof(interactAPI));
		window.GetComponent<APIIndex>().listPrefab = item;
		Child(window, "IndexContent_List");
		Child(window, "apiBook");
		foreach (string name in new[] { "apiTitle", "apiTextField", "apiDesc" }) Child(window, name, typeof(Text));
		return window;
	}

	/// <summary>
	/// The child is made as a prefab too, so a window built from these parts stays outside the
	/// scene until it is instantiated, and Instantiate copies the children along.
	/// </summary>
	private static GameObject Child(GameObject parent, string name, params Type[] components) {
		GameObject child = Host.Prefab(name, components);
		child.transform.parent = parent.transform;
		return child;
	}
}
