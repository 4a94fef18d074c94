// Builds the house level in code, the way the Unity scene would hold it, with every script wired as the game uses
// it. Art is a blank placeholder: named, empty sprites and textures.
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Holds the objects the tests drive. Build creates the whole house in one call, sets each script's
/// fields and returns the filled instance. Any object made with a null parent is a root object.
/// </summary>
public class Level
{
	/// <summary>
	/// One name per worrier. Build reads indices 0 to 3 for the worrier objects, their on-screen
	/// names and the end-screen labels charA to charD, so the worriers array must also hold four.
	/// </summary>
	public static readonly string[] Names = { "Agnes", "Barry", "Cleo", "Dev" };

	public CameraController cameraRig;
	public ObjectHolder holder;
	public PrettyCursorController cursor;
	public Problem[] problems;
	public PickupableObject[] items;
	public Worrier[] worriers = new Worrier[4];
	public EndScreenController endScreen;
	public TVImage tv;

	/// <summary>
	/// Sets the local position, so x, y and z are offsets from parent; with a null parent they are
	/// world coordinates.
	/// </summary>
	static GameObject Child(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	static T Make<T>(string name, Transform parent, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Child(name, parent, x, y, z).AddComponent<T>();
	}

	/// <summary>
	/// The label's object starts active or inactive as shown says; the cursor's four labels all
	/// start hidden.
	/// </summary>
	static Text Label(string name, Transform parent, string text, bool shown)
	{
		Text label = Make<Text>(name, parent);
		label.text = text;
		label.gameObject.SetActive(shown);
		return label;
	}

	/// <summary>
	/// Nodes lie on the floor plane at (x, 0, z). Both arrays start empty rather than null because
	/// Node.PathFind loops over connectedNodes, and a foreach over a null array throws; the worry
	/// nodes from MakeProblem are never linked and keep the empty array.
	/// </summary>
	static Node MakeNode(string name, Transform parent, float x, float z)
	{
		Node node = Make<Node>(name, parent, x, 0, z);
		node.connectedNodes = new Node[0];
		node.problemNodes = new Node[0];
		return node;
	}

	public static Level Build()
	{
		Level level = new Level();
		// A box 40 wide and deep and 1 high, centred at y -0.5, so its top face is at y 0 and
		// spans -20 to 20 on x and z; a downward ray from the camera at y 20 meets it at distance
		// 20.
		Collider floor = Make<Collider>("Floor", null, 0, -0.5f, 0);
		floor.tag = "Floor";
		floor.size = new Vector3(40, 1, 40);

		level.cameraRig = Make<CameraController>("Camera Rig", null);
		level.cameraRig.cameraSpeed = 0.5f;
		level.cameraRig.cameraLerpSpeed = 5;
		// The camera test holds both axes and sees the rig stop at x -5 and z 5, which are these
		// limits.
		level.cameraRig.horizontalMinMax = new Vector2(-5, 5);
		level.cameraRig.verticalMinMax = new Vector2(-5, 5);
		// The camera sits 20 above the rig, and the stub camera maps screen point (x, y) to a
		// downward ray from (x, 20, y) plus the rig's position; with the rig at the origin, screen
		// and floor coordinates match.
		Camera camera = Make<Camera>("Main Camera", level.cameraRig.transform, 0, 20, 0);

		Transform canvas = Make<GuiHandler>("Canvas", null).transform;
		PrettyCursorController cursor = level.cursor = Make<PrettyCursorController>("Cursor", canvas);
		cursor.opened = new Sprite { name = "open hand" };
		cursor.closed = new Sprite { name = "closed hand" };
		cursor.hand = Make<Image>("Hand", cursor.transform);
		cursor.hand.sprite = cursor.opened;
		cursor.itemName = Label("Item Name", cursor.transform, "", false);
		cursor.drop = Label("Drop", cursor.transform, "Drop", false);
		cursor.use = Label("Use", cursor.transform, "Use", false);
		cursor.cantUse = Label("Can't Use", cursor.transform, "", false);

		// Placed at (100, 0, 100), outside the floor; picked-up items become children of this
		// object, as the pickup test checks.
		level.holder = Make<ObjectHolder>("Object Holder", null, 100, 0, 100);
		level.holder.mainCam = camera;
		level.holder.myCursor = cursor;
		level.holder.howFarAboveThingsDrop = new Vector3(0, 1, 0);

		NodeHandler nodes = Make<NodeHandler>("Nodes", null);
		nodes.nodeRadius = 0.5f;
		Node hall = MakeNode("Hall", nodes.transform, 0, 0);
		Node east = MakeNode("East Hall", nodes.transform, 6, 0);
		Node west = MakeNode("West Hall", nodes.transform, -6, 0);
		Node kitchen = MakeNode("Kitchen", nodes.transform, 6, 6);
		Node bathroom = MakeNode("Bathroom", nodes.transform, -6, 6);
		Node lounge = MakeNode("Lounge", nodes.transform, 0, -6);
		// The links form a tree and each is listed at both ends: Hall joins East, West and Lounge,
		// East leads to Kitchen and West to Bathroom. A path from Kitchen to Bathroom runs
		// Kitchen, East Hall, Hall, West Hall, Bathroom, and PathFind skips nodes already on its
		// path.
		hall.connectedNodes = new Node[] { east, west, lounge };
		east.connectedNodes = new Node[] { hall, kitchen };
		west.connectedNodes = new Node[] { hall, bathroom };
		kitchen.connectedNodes = new Node[] { east };
		bathroom.connectedNodes = new Node[] { west };
		lounge.connectedNodes = new Node[] { hall };
		// The three rooms are the target list and the halls are the movement list; Lounge gets no
		// problem, so its problemNodes stay empty.
		nodes.movementNodes = new List<Node> { hall, east, west };
		nodes.targetNodes = new List<Node> { kitchen, bathroom, lounge };

		ProblemController problemController = Make<ProblemController>("Problems", null);
		// The tests see the sink switch on between 4.8 and 5.1 seconds in, and the light only
		// about 5 seconds after the sink is solved.
		problemController.timeBetweenProblems = 5;
		level.problems = new Problem[]
		{
			MakeProblem("Leaking Sink", problemController.transform, kitchen, 8, ProblemController.soloution.sponge, ProblemController.soloution.lamp, "A lamp won't stop a leak.", "The sink! The sink!", "Is that water on the floor?", "We'll be flooded!", "Someone fix the sink..."),
			MakeProblem("Broken Light", problemController.transform, bathroom, -8, ProblemController.soloution.lamp, ProblemController.soloution.sponge, "You can't mop up the dark.", "Who turned the lights off?", "I can't see a thing!", "There's something in the dark!", "Not the dark again...")
		};

		level.items = new PickupableObject[]
		{
			MakeItem("Sponge", -3.5f, -3, ProblemController.soloution.sponge),
			MakeItem("Lamp", 3, -3, ProblemController.soloution.lamp),
			MakeItem("Cheese", 0, 3, ProblemController.soloution.cheese)
		};
		// The fan's box is a trigger, and the stub raycast passes over triggers, so clicks reach
		// whatever lies beneath it.
		Collider fan = Make<ForcePush>("Fan", null, -5, 0, -3).gameObject.AddComponent<Collider>();
		fan.isTrigger = true;
		fan.size = new Vector3(3, 2, 3);

		// A single array of three sprites is shared by every worrier's bar; the worry-bar test
		// sees the first at low worry and the third at high worry.
		Sprite[] icons = { new Sprite { name = "calm" }, new Sprite { name = "worried" }, new Sprite { name = "panicked" } };
		for (int i = 0; i < 4; i++)
		{
			// Worriers start at the corners: index 0 at (1, 0, 1), 1 at (-1, 0, 1), 2 at (1, 0,
			// -1), 3 at (-1, 0, -1).
			Worrier worrier = level.worriers[i] = Make<Worrier>(Names[i], null, i % 2 == 0 ? 1 : -1, 0, i < 2 ? 1 : -1);
			worrier.gameObject.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
			worrier.worrierAnimation = worrier.gameObject.AddComponent<Animation>();
			worrier.NAME = Names[i];
			// Picks this worrier's line from each problem's four responses, so it must stay within
			// 0 to 3.
			worrier.myTextIndex = i;
			worrier.reduceHealthSpeed = 0.1f;
			worrier.myWorrier = MakeWorrierGUI(Names[i], canvas, icons);
		}
		WorrierController worrierController = Make<WorrierController>("Worriers", null);
		worrierController.worriers = level.worriers;
		worrierController.worrierMoveSpeed = 3;
		worrierController.worrierTurnSpeed = 6;
		worrierController.worrierLookSpeed = 6;
		worrierController.worrierLookTime = 1;

		level.endScreen = Make<EndScreenController>("End Screen", canvas);
		level.endScreen.charA = Label(Names[0], level.endScreen.transform, "", true);
		level.endScreen.charB = Label(Names[1], level.endScreen.transform, "", true);
		level.endScreen.charC = Label(Names[2], level.endScreen.transform, "", true);
		level.endScreen.charD = Label(Names[3], level.endScreen.transform, "", true);
		// The end-screen test reads worry 0.25 as "2.5 years of therapy.", which is 0.25 times 10.
		level.endScreen.therapyMultiplier = 10;
		// The labels are active but their parent is not, so nothing shows until the end screen's
		// object is switched on.
		level.endScreen.gameObject.SetActive(false);
		Make<GameController>("Game", null).endScreen = level.endScreen.gameObject;

		level.tv = Make<TVImage>("TV", null, 0, 1, 9);
		level.tv.gameObject.AddComponent<MeshRenderer>();
		// The television test sees the second picture at about 5.3 seconds and the first again at
		// about 15.3 seconds, across these three textures.
		level.tv.myImages = new Texture2D[] { new Texture2D { name = "news" }, new Texture2D { name = "weather" }, new Texture2D { name = "cartoons" } };
		level.tv.speed = 5;
		level.tv.slideSpeed = 0.02f;
		level.tv.slideMax = 0.05f;

		ParticleSystem puff = Make<ParticleSystem>("Dust Puff", null, 0, 1, 0);
		// Twice the stub's default of 1 second, so DestroyAfterPlay removes this puff later than
		// the bare one in the part test.
		puff.duration = 2;
		puff.gameObject.AddComponent<DestroyAfterPlay>();
		return level;
	}

	static Problem MakeProblem(string name, Transform parent, Node target, float x, ProblemController.soloution fix, ProblemController.soloution wrong, string reason, params string[] responses)
	{
		// Problems sit at (x, 0.5, 8) in a 2 by 1 by 2 box with its top at y 1. A click at screen
		// (8, 8) meets the sink's box at distance 19, before the floor at 20.
		Problem problem = Make<Problem>(name, parent, x, 0.5f, 8);
		problem.gameObject.AddComponent<Collider>().size = new Vector3(2, 1, 2);
		problem.problemOff = Child(name + " (fine)", problem.transform);
		problem.problemOn = Child(name + " (broken)", problem.transform);
		problem.problemSolved = Child(name + " (mended)", problem.transform);
		// An enum value prints by its name, so the sink's child is called "sponge in place".
		Make<SolvedItem>(fix + " in place", problem.transform).mySoloution = fix;
		problem.responses = responses;
		// Two rejected items per problem: the other tool with its own reason, and cheese with an
		// empty reason, which the item test sees shown as "Won't work".
		problem.failReasons = new Problem.reasonsWhyItWontWork[]
		{
			new Problem.reasonsWhyItWontWork { item = wrong, reason = reason },
			new Problem.reasonsWhyItWontWork { item = ProblemController.soloution.cheese, reason = "" }
		};
		// The worry node lies beside the problem at (x, 0, 8) in the node container rather than
		// under the room, and is linked to the problem both ways. The room's problemNodes is
		// replaced outright, which holds here because each problem gets a different room.
		Node worryNode = MakeNode(name + " Worry", target.transform.parent, x, 8);
		worryNode.myProblem = problem;
		problem.myWorryNode = worryNode;
		target.problemNodes = new Node[] { worryNode };
		return problem;
	}

	static PickupableObject MakeItem(string name, float x, float z, ProblemController.soloution soloution)
	{
		// With the default 1-unit box at y 0, the item's top is at y 0.5, so a click over it meets
		// it at distance 19.5, ahead of the floor. The sponge at x -3.5 spans -4 to -3, so a click
		// at x -3 lands on its edge and still counts.
		PickupableObject item = Make<PickupableObject>(name, null, x, 0, z);
		// Items carry the same tag as the Floor collider.
		item.tag = "Floor";
		item.soloution = soloution;
		item.gameObject.AddComponent<Collider>();
		item.gameObject.AddComponent<Rigidbody>();
		return item;
	}

	static GUIWorrier MakeWorrierGUI(string name, Transform canvas, Sprite[] icons)
	{
		GUIWorrier gui = Make<GUIWorrier>(name + " GUI", canvas);
		GUIHealthBar bar = gui.healthBar = Make<GUIHealthBar>("Worry Bar", gui.transform);
		bar.healthBar = Make<Image>("Bar", bar.transform);
		bar.healthRotate = Make<RotateScript>("Icon", bar.transform);
		bar.healthRotate.rotationOn = bar.healthRotate.rotationSin = true;
		bar.healthRotate.movementOn = bar.healthRotate.movementSin = true;
		bar.healthIcon = bar.healthRotate.gameObject.AddComponent<Image>();
		bar.icons = icons;
		bar.colourGradient = new Color[] { new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0, 0) };
		bar.bobbingMinMax = new Vector2(0, 0.2f);
		bar.bobbingSpeedMinMax = new Vector2(0.5f, 1);
		bar.bobbingRotateSpeedMinMax = new Vector2(0.5f, 1);
		bar.bobbingRotateRangeMinMax = new Vector2(5, 10);
		bar.jiggleMinMax = new Vector2(0.5f, 1);
		bar.jiggleSpeedMinMax = new Vector2(2, 6);
		bar.jiggleRangeMinMax = new Vector2(2, 6);

		gui.name = Make<GUIName>("Name", gui.transform);
		gui.name.leadText = Make<Text>("Lead", gui.name.transform);
		// Eight outline copies; the name test checks that each takes the lead's text and font
		// size.
		gui.name.outlineText = new Text[8];
		for (int i = 0; i < 8; i++)
		{
			gui.name.outlineText[i] = Make<Text>("Outline " + i, gui.name.transform);
		}
		gui.name.textSize = 20;
		gui.name.outlineSize = 0.1f;

		gui.speechBubble = Make<SpeechBubble>("Speech Bubble", gui.transform);
		gui.speechBubble.speechText = gui.speechBubble.gameObject.AddComponent<Text>();
		// Hidden until SpeechBubble.Appear sets its text and turns the object on.
		gui.speechBubble.gameObject.SetActive(false);
		return gui;
	}
}
