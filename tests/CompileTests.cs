/*
 * Drives the in-game script editor end to end: each test builds a room, puts C# source into the
 * editor's field, presses the compile button and steps frames, then checks what the resulting
 * component did to the scene. Compile bundles the open, type, press and wait sequence, and
 * Compiled finds the results on a given object by class name. The tests cover a working script,
 * the error pop-up, replacement of an earlier compiled component, the API reference window, and
 * scripts built on MoveableAffector and VehicleClass.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scripts typed into the editor and compiled while the game runs.</summary>
public class CompileTests {
	/// <summary>
	/// A script whose first Update moves its object once to (7, 7); the check flag keeps later
	/// frames from setting it again. Tests make broken and alternate versions by replacing the text
	/// "7, 7".
	/// </summary>
	private const string Lands = "using UnityEngine;\npublic class Block : MonoBehaviour {\n\tbool check = false;\n\tvoid Update () {\n"
		+ "\t\tif(!check) {\n\t\t\ttransform.position = new Vector2(7, 7);\n\t\t\tcheck = true;\n\t\t}\n\t}\n}";

	private static void Compile(string script) {
		RoomTests.OpenBlockEditor();
		RoomTests.Editor().text = script;
		Host.Press(Host.Find("compile"));
		Host.Frames(4);
	}

	/// <summary>
	/// The compiled class exists only at run time, so it is matched by type name instead of a type
	/// reference; only classes named Block are found.
	/// </summary>
	private static MonoBehaviour[] Compiled(GameObject target) => target.GetComponents<MonoBehaviour>().Where(c => c.GetType().Name == "Block").ToArray();

	[Fact]
	public void TutorialScriptLandsTheBlockOnThePillarAndUnlocksTheDoor() {
		Room.Load();
		Host.Frame();
		Compile(Lands);
		Assert.Equal(new Vector3(7, 7, 0), Host.Find("Block").transform.position);
		Assert.False(Host.Find("DoorLock").activeSelf);
		Assert.Equal(0, PlayTests.Count("IDE"));
		Assert.True(selectableObject.morphInProcess);
	}

	[Fact]
	public void ErrorsShowInAPopUpAndASecondCompileReplacesTheFirst() {
		Room.Load();
		Host.Frame();
		GameObject block = Host.Find("Block");
		// "int x, int y" as constructor arguments is not valid C#, so the pop-up must show
		// compiler output with an "error CS" code and no Block is attached; the pop-up is then
		// closed, since another pop-up is refused while one is open.
		Compile(Lands.Replace("7, 7", "int x, int y"));
		Assert.Contains("error CS", Host.Find("WindowText").GetComponent<Text>().text);
		Assert.Empty(Compiled(block));
		Host.Find("PopUpWindow").SendMessage("closeWindow");

		Compile(Lands.Replace("7, 7", "0, 3"));
		MonoBehaviour first = Compiled(block).Single();
		Compile(Lands);
		// Unity's overloaded equality makes a destroyed component equal null, so this shows the
		// second compile removed the first; the (7, 7, 0) position then shows the one left is the
		// new script.
		Assert.True(first == null);
		Assert.Single(Compiled(block));
		Assert.Equal(new Vector3(7, 7, 0), block.transform.position);
	}

	[Fact]
	public void ApiWindowListsShowsAnEntryAndInsertsItsSampleOnce() {
		Room.Load();
		Host.Frame();
		RoomTests.OpenBlockEditor();
		Host.Press(Host.Find("API"));
		Host.Frames(2);
		Host.Press(Host.Find("API"));
		Host.Frame();
		Assert.Equal(1, PlayTests.Count("API_Window"));
		GameObject window = Host.Find("API_Window");
		window.SendMessage("createSugList");
		Host.Frame();
		// The suggested list holds only transformMover, while the full list adds OnTriggerEnter2D
		// ahead of it; names are compared in order.
		Assert.Equal(new[] { "transformMover" }, GameObject.FindGameObjectsWithTag("indexListItem").Select(i => i.name));
		window.SendMessage("createFullList");
		Host.Frame();
		Assert.Equal(new[] { "OnTriggerEnter2D", "transformMover" }, GameObject.FindGameObjectsWithTag("indexListItem").Select(i => i.name));

		Host.Click(Host.Find("transformMover").GetComponent<Button>());
		Host.Frame();
		Assert.Equal("transformMover", Host.Find("apiTitle").GetComponent<Text>().text);
		string sample = Polymorpher_API.pulltransformMover();
		Assert.Equal(sample, Host.Find("apiTextField").GetComponent<Text>().text);
		Assert.Equal(Polymorpher_API.pulltransformMoverDesc(), Host.Find("apiDesc").GetComponent<Text>().text);

		window.SendMessage("useSample");
		window.SendMessage("useSample");
		// Splitting on the sample giving two pieces means it occurs exactly once, so the second
		// useSample call inserts nothing, and the text must end with the sample and a closing
		// brace.
		Assert.EndsWith(sample + "\n}", RoomTests.Editor().text);
		Assert.Equal(2, RoomTests.Editor().text.Split(sample).Length);
		RoomTests.Editor().text = "";
		window.SendMessage("useSample");
		Assert.Equal(sample + "\n}", RoomTests.Editor().text);
		window.SendMessage("closeMenu");
		Host.Frame();
		Assert.Null(Host.Find("API_Window"));
	}

	[Fact]
	public void PlayersMoveableAffectorMovesEachFrameAndAffectsABoxItTouches() {
		Room.Load();
		GameObject crate = Room.Make("Crate", 6, 0, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(WoodBox));
		crate.GetComponent<BoxCollider2D>().isTrigger = true;
		Host.Frame();
		// The compiled Block moves its object 0.5 along its own X on each Move and burns any Box
		// passed to Affect; after the waits the crate, a trigger at x = 6, must be gone and the
		// block at x = 7.
		Compile("using UnityEngine;\npublic class Block : MoveableAffector {\n"
			+ "\tpublic override void Move () { Spells.MoveX (0.5f, This); }\n"
			+ "\tpublic override void Affect (GameObject other) { other.GetComponent<Box> ().Burn (); }\n}");
		Host.Frames(4);
		Assert.True(crate == null);
		Assert.Equal(7, Host.Find("Block").transform.position.x, 3);
	}

	[Fact]
	public void VehicleSeatsThePlayerAndRunsOnThePartsItsScriptAdds() {
		// This scene is assembled by hand instead of Room.Load: pop-up, camera, player, morph
		// object, the parts prefabs the vehicle script draws on, and a vehicle whose prompt holds
		// a getIn button and a selfDestruct prefab.
		Host.NewScene("Inheritance");
		GameObject popUp = Room.PopUpWindow();
		GameObject camera = Room.Camera();
		GameObject player = Room.Player(popUp);
		Room.Morph(popUp);
		partsReference parts = Room.Make("partsReference", 0, -20, typeof(partsReference)).GetComponent<partsReference>();
		parts.wheel = Host.Prefab("wheel", typeof(wheelScript));
		parts.engineSmall = Host.Prefab("engine");
		GameObject vehicle = Room.Make("Vehicle", 3, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(vehicleControlScript), typeof(getInScript));
		Room.Selectable(vehicle, false);
		GameObject prompt = Host.Prefab("vehiclePrompt", typeof(vehiclePromptScript));
		Host.Prefab("getIn", typeof(Button)).transform.parent = prompt.transform;
		prompt.GetComponent<vehiclePromptScript>().selfDestruct = Host.Prefab("selfDestruct", typeof(selfDestruct));
		vehicle.GetComponent<getInScript>().getInWindow = prompt;
		Host.Frame();

		Host.Press(vehicle);
		Host.Frames(2);
		Host.Click(Host.Find("getIn").GetComponent<Button>());
		Host.Frame();
		Assert.Same(vehicle.transform, player.transform.parent);
		Assert.False(player.GetComponent<PlayerController>().enabled);
		Assert.Equal(new Vector3(0, 0.5f, -10), camera.GetComponent<cameraTracking>().offset);
		Assert.NotNull(Host.Find("selfDestruct(Clone)"));
		Assert.Null(Host.Find("vehiclePrompt"));

		RoomTests.Editor().text = "using UnityEngine;\npublic class Vehicle : VehicleClass {\n\tvoid Start () {\n"
			+ "\t\taddWheel (gameObject, \"large\");\n\t\taddEngine (gameObject, \"small\");\n\t\tsetFuel (2);\n\t}\n}";
		Host.Press(Host.Find("compile"));
		Host.Frames(5);
		Assert.Equal(new Vector3(3, 3, 1), Host.Find("wheel(Clone)").transform.localScale);
		Assert.Equal(new Vector3(3, 3, 0), vehicle.transform.position);
		Assert.Equal(new Vector3(3, 3.5f, 0), player.transform.position);

		Host.Axis("Horizontal", 1);
		Host.Frame();
		Assert.True(vehicle.transform.position.x > 3);
		float[] turns = new float[3];
		foreach (int i in new[] { 0, 1, 2 }) {
			// Even indexes give -1 and odd ones +1, so the inputs run -1, +1, -1 while the
			// expected scales are -1, 1, 1: the last left input leaves the vehicle facing right.
			Host.Axis("Horizontal", i % 2 == 0 ? -1 : 1);
			Host.Frame();
			turns[i] = vehicle.transform.localScale.x;
		}
		Assert.Equal(new float[] { -1, 1, 1 }, turns);

		// A trigger of spikes at the vehicle's x and height 3 must destroy the vehicle and the
		// player seated on it within one frame.
		GameObject spikes = Room.Make("Spikes", vehicle.transform.position.x, 3, typeof(BoxCollider2D), typeof(spikes));
		spikes.GetComponent<BoxCollider2D>().isTrigger = true;
		Host.Frame();
		Assert.True(vehicle == null);
		Assert.True(player == null);
	}
}
