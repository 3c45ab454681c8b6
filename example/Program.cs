// The start: builds the tutorial room and plays it from commands on standard input, one a line,
// with a frame after each; what the game logs is printed. The commands are listed in the README.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Builds the scene before the first command is read, so every name the commands use already
// exists.
Room.Load();
string line;
while ((line = Console.ReadLine()) != null) {
	// The limit of three keeps spaces in the last word, so "drag Block 7 7" gives the point "7 7".
	string[] words = line.Trim().Split(' ', 3);
	// Each input line is one frame, and a blank line still advances one; the command runs after
	// that frame's pending Starts and before FixedUpdate and Update.
	Host.Frame(() => {
		try {
			Run(words);
		} catch (Exception e) {
			Console.WriteLine(e.Message);
		}
	});
}

static void Run(string[] words) {
	switch (words[0]) {
		case "":
			break;
		case "frames":
			// These frames run inside this line's own frame, so "frames 5" advances six frames in
			// all.
			Host.Frames(int.Parse(words[1]));
			break;
		case "axis":
			Host.Axis(words[1], Number(words[2]));
			break;
		case "key":
			Host.Key(Enum.Parse<KeyCode>(words[1], true));
			break;
		case "hover":
			Host.Point(Find(words[1]));
			break;
		case "click":
			GameObject target = Find(words[1]);
			Button button = target.GetComponent<Button>();
			// A Button gets a UI click. Anything else is pressed, which sends OnMouseDown later in
			// this frame and leaves the pointer on the object.
			if (button != null) Host.Click(button);
			else Host.Press(target);
			break;
		case "text":
			InputField field = Find(words[1]).GetComponent<InputField>() ?? throw new ArgumentException(words[1] + " has no InputField");
			// A backslash followed by n becomes a newline; without a third word the field is
			// emptied.
			field.text = words.Length > 2 ? words[2].Replace("\\n", "\n") : "";
			break;
		case "send":
			Find(words[1]).SendMessage(words[2]);
			break;
		case "drag":
			string[] point = words[2].Split(' ');
			Host.Drag(Find(words[1]), new Vector3(Number(point[0]), Number(point[1]), 0));
			break;
		case "show":
			Show(Find(words[1]));
			break;
		default:
			Console.WriteLine("unknown command " + words[0]);
			break;
	}
}

// The invariant culture reads "0.5" the same whatever the machine's locale.
static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static GameObject Find(string name) => Host.Find(name) ?? throw new ArgumentException("no object named " + name);

static void Show(GameObject target) {
	Transform t = target.transform;
	string text = target.GetComponent<InputField>()?.text ?? target.GetComponentInChildren<Text>()?.text;
	SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
	Console.WriteLine(target.name + ": position " + t.position + " rotation " + t.localEulerAngles + " scale " + t.localScale
		+ " active " + target.activeInHierarchy + (text != null ? " text \"" + text + "\"" : "")
		+ (sprite != null ? " sprite " + (sprite.sprite != null ? sprite.sprite.name : "none") + " colour " + sprite.color : ""));
}
