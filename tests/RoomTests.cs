/*
 * Drives the tutorial room through Host by pointing, pressing, setting input and stepping frames,
 * then checks scene objects by name. Six tests load the room with Room.Load and step one frame
 * before acting, while one builds a minimal scene by hand. OpenBlockEditor and Editor let tests
 * open the block's editor and read its text. That text is compared with the Block.cs file under
 * streaming assets.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The example's tutorial room, played by frames and input.</summary>
public class RoomTests {
	/// <summary>
	/// Reads the file again on each access and serves as the text the editor is expected to show.
	/// </summary>
	private static string BlockScript => File.ReadAllText(Application.streamingAssetsPath + "/Tutorial/Block.cs");

	internal static InputField Editor() => Host.Find("InputField").GetComponent<InputField>();

	/// <summary>
	/// Steps one frame after the press so the editor exists before Editor() looks it up.
	/// </summary>
	internal static void OpenBlockEditor() {
		Host.Press(Host.Find("Block"));
		Host.Frame();
	}

	[Fact]
	public void MorphPromptShowsOnceUntilItIsClosed() {
		Room.Load();
		Host.Frame();
		Host.Press(Host.Find("MORPH"));
		Host.Frames(2);
		Assert.Equal("Select An Object To Morph", Host.Find("WindowText").GetComponent<Text>().text);
		// A second press while the prompt is still open must not add another window.
		Host.Press(Host.Find("MORPH"));
		Host.Frame();
		Assert.Equal(1, PlayTests.Count("PopUpWindow"));

		Host.Find("PopUpWindow").SendMessage("closeWindow");
		Host.Frame();
		Assert.Equal(0, PlayTests.Count("PopUpWindow"));
		Host.Press(Host.Find("MORPH"));
		Host.Frame();
		Assert.Equal(1, PlayTests.Count("PopUpWindow"));
	}

	[Fact]
	public void HoverHighlightsAndClickOpensOneEditorWithTheObjectsScript() {
		Room.Load();
		Host.Frame();
		Host.Point(Host.Find("Block"));
		Host.Frame();
		Assert.Equal(Color.green, Host.Find("RWhighlighter").GetComponent<SpriteRenderer>().color);
		Host.Point(null);
		Host.Frame();
		Assert.Null(Host.Find("highlighter"));

		OpenBlockEditor();
		Assert.Equal(BlockScript, Editor().text);
		OpenBlockEditor();
		Assert.Equal(1, PlayTests.Count("IDE"));
	}

	[Fact]
	public void ReadOnlyObjectOpensTheReadOnlyEditor() {
		// Builds the scene piece by piece instead of calling Room.Load.
		Host.NewScene("Tutorial");
		Room.Camera();
		Room.Morph(Room.PopUpWindow());
		GameObject block = Room.Make("Block", 4, 0);
		Room.Selectable(block, true);
		Host.Point(block);
		Host.Frame();
		Assert.NotNull(Host.Find("ROhighlighter"));
		Host.Press(block);
		Host.Frame();
		Assert.NotNull(Host.Find("IDE_RO(Clone)"));
		// The read-only editor has no compile button, yet it shows the same script text.
		Assert.Null(Host.Find("compile"));
		Assert.Equal(BlockScript, Editor().text);
	}

	[Fact]
	public void ResetBringsBackTheTextTheEditorOpenedWith() {
		Room.Load();
		Host.Frame();
		OpenBlockEditor();
		Host.Frame();
		// Overwrites the field directly, so reset must restore the text loaded when the editor
		// opened.
		Editor().text = "changed";
		Host.Press(Host.Find("reset"));
		Host.Frame();
		Assert.Equal(BlockScript, Editor().text);
	}

	[Fact]
	public void CloseShutsTheEditorAndSelectingWorksAgain() {
		Room.Load();
		Host.Frame();
		OpenBlockEditor();
		Host.Press(Host.Find("close"));
		Host.Frame();
		Assert.Equal(0, PlayTests.Count("IDE"));
		OpenBlockEditor();
		Assert.Equal(1, PlayTests.Count("IDE"));
	}

	[Fact]
	public void PlayerDoesNotWalkWhileTheEditorIsOpen() {
		Room.Load();
		Host.Frame();
		OpenBlockEditor();
		Host.Axis("Horizontal", 1);
		Host.Frames(5);
		// The assertion needs the player to start at x 0 and stay there through five frames of
		// full horizontal input.
		Assert.Equal(0, Host.Find("Player").transform.position.x);
	}

	[Fact]
	public void BlockOnThePillarUnlocksTheDoor() {
		Room.Load();
		Host.Frame();
		Host.Find("Block").transform.position = new Vector3(4, 3, 0);
		Host.Frame();
		Assert.True(Host.Find("DoorLock").activeSelf);
		Host.Find("Block").transform.position = new Vector3(7, 7, 0);
		Host.Frame();
		Assert.False(Host.Find("DoorLock").activeSelf);
	}
}
