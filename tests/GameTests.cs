/*
 * Plays the built level through the stub engine frame by frame and checks the game from outside,
 * through the objects Level keeps. Each test builds a fresh level after the constructor clears the
 * engine, then sets Input and steps Engine.Frame at 30 frames a second. Mouse positions are screen
 * points, which the downward camera turns into floor coordinates while the rig stays at the
 * origin. Input keeps static fields, so the tests run one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's jobs, run through the example's level where they live in it, frame by frame.
public class GameTests
{
	/// <summary>
	/// Seconds in the tests convert to frames at 30 per second.
	/// </summary>
	const float Dt = 1f / 30;

	public GameTests()
	{
		// xUnit makes a new instance for every test, so each one starts from a cleared engine.
		Engine.Clear();
	}

	static void Run(float seconds)
	{
		// Steps until the summed time reaches seconds, so Run(0.5f) takes about 15 frames; float
		// rounding of the sum can add one more.
		for (float run = 0; run < seconds; run += Dt)
		{
			Engine.Frame(Dt);
		}
	}

	static void Point(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Frame(Dt);
	}

	static void Click(float x, float y)
	{
		// The press is taken up by the frame that Point runs, so a click costs one frame.
		Input.PressLeftButton();
		Point(x, y);
	}

	static bool Shown(Component part)
	{
		return part.gameObject.activeInHierarchy;
	}

	static Level Start()
	{
		Level level = Level.Build();
		// One frame runs before any test reads the level, so the name texts and problem states are
		// checked after the scripts have had a frame.
		Engine.Frame(Dt);
		return level;
	}

	[Fact]
	public void LevelStartsNamedCalmAndWithEveryProblemOff()
	{
		Level level = Start();
		foreach (Worrier worrier in level.worriers)
		{
			GUIName name = worrier.myWorrier.name;
			Assert.Equal(worrier.NAME, name.leadText.text);
			Assert.All(name.outlineText, outline => Assert.Equal(worrier.NAME, outline.text));
			Assert.Equal(0, worrier.myWorrier.healthBar.currentHealth);
		}
		Assert.All(level.problems, problem => Assert.True(problem.problemOff.activeInHierarchy && !problem.problemOn.activeInHierarchy && !problem.isActive));
	}

	[Fact]
	public void CameraPansWithTheAxesAndStopsAtItsBounds()
	{
		Level level = Start();
		Input.SetAxis("Horizontal", 1);
		Input.SetAxis("Vertical", -1);
		Run(0.5f);
		Vector3 panned = level.cameraRig.transform.position;
		Assert.True(panned.x < -1 && panned.z > 1);
		Run(5);
		Assert.Equal(-5, level.cameraRig.transform.position.x, 2);
		Assert.Equal(5, level.cameraRig.transform.position.z, 2);
	}

	[Fact]
	public void ProblemsSwitchOnOneAtATime()
	{
		Level level = Start();
		// At about 4.8 seconds nothing is on, and by 5.1 the sink is. The light stays off for 10
		// more seconds while the sink is unsolved, then comes on about 5 seconds after it is
		// solved.
		Run(4.8f);
		Assert.False(level.problems[0].isActive);
		Run(0.3f);
		Assert.True(level.problems[0].isActive && level.problems[0].myWorryNode.isActive);
		Run(10);
		Assert.False(level.problems[1].isActive);
		level.problems[0].GetSolved(level.items[0]);
		Run(4.8f);
		Assert.False(level.problems[1].isActive);
		Run(0.3f);
		Assert.True(level.problems[1].problemOn.activeInHierarchy);
	}

	[Fact]
	public void WorrierWalksTheGraphToATarget()
	{
		Level level = Start();
		// Worrier 2 starts at (1, 0, -1). Each change of target counts as one reached, and the
		// worrier must then be within 0.5 of the old target; the loop allows up to 600 frames, 20
		// seconds.
		Worrier worrier = level.worriers[2];
		Node target = worrier.currentTargetNode;
		int reached = 0;
		for (int frame = 0; frame < 600 && reached < 3; frame++)
		{
			Engine.Frame(Dt);
			if (worrier.currentTargetNode != target)
			{
				Assert.True(Vector3.Distance(target.transform.position, worrier.transform.position) < 0.5f);
				target = worrier.currentTargetNode;
				reached++;
			}
		}
		Assert.Equal(3, reached);
	}

	[Fact]
	public void WorrierPanicsAtAnActiveProblemUntilItIsSolved()
	{
		Level level = Start();
		Worrier worrier = null;
		// Waits up to 900 frames, 30 seconds, for any bubble. Only the sink can be on in that
		// time, so the text must be its response at that worrier's myTextIndex.
		for (int frame = 0; frame < 900 && worrier == null; frame++)
		{
			Engine.Frame(Dt);
			worrier = System.Array.Find(level.worriers, w => Shown(w.myWorrier.speechBubble));
		}
		Assert.NotNull(worrier);
		Assert.Equal(level.problems[0].responses[worrier.myTextIndex], worrier.myWorrier.speechBubble.speechText.text);
		float worry = worrier.myWorrier.healthBar.currentHealth;
		Run(1);
		Assert.True(worrier.myWorrier.healthBar.currentHealth > worry + 0.05f);
		// Once the sink is solved, worry must hold still and the worrier must walk more than 1
		// unit away within 3 seconds.
		level.problems[0].GetSolved(level.items[0]);
		Run(0.1f);
		worry = worrier.myWorrier.healthBar.currentHealth;
		Vector3 panicked = worrier.transform.position;
		Run(3);
		Assert.False(Shown(worrier.myWorrier.speechBubble));
		Assert.Equal(worry, worrier.myWorrier.healthBar.currentHealth);
		Assert.True(Vector3.Distance(panicked, worrier.transform.position) > 1);
	}

	[Fact]
	public void WorriersDieOfFullWorryAndTheLastDeathEndsTheGame()
	{
		Level level = Start();
		// Waits up to 1800 frames, 60 seconds, for the first death; the end screen must stay
		// hidden while others live.
		for (int frame = 0; frame < 1800 && !System.Array.Exists(level.worriers, w => w.isDead); frame++)
		{
			Engine.Frame(Dt);
		}
		Assert.False(Shown(level.endScreen));
		Assert.Contains(level.worriers, w => w.isDead);
		Run(60);
		Assert.All(level.worriers, w => Assert.True(w.isDead && w.myWorrier.healthBar.currentHealth == 1));
		Assert.True(Shown(level.endScreen));
		Assert.Equal("DECEASED", level.endScreen.charD.text);
	}

	[Fact]
	public void ClickingAnItemPicksItUp()
	{
		Level level = Start();
		// Screen (0, 3) lies over the cheese at (0, 0, 3), whose box top is met at distance 19.5,
		// ahead of the floor at 20.
		Point(0, 3);
		Assert.Equal("Cheese", level.cursor.itemName.text);
		Click(0, 3);
		Assert.Same(level.cursor.closed, level.cursor.hand.sprite);
		Assert.True(Shown(level.cursor.itemName) && Shown(level.cursor.drop));
		Assert.Same(level.holder.transform, level.items[2].transform.parent);
	}

	[Fact]
	public void ClickingTheFloorDropsTheHeldItemThere()
	{
		Level level = Start();
		// Picks up the lamp at (3, 0, -3), then clicks the floor at (2, 2); a second later the
		// lamp must rest at (2, 0, 2) with no parent.
		Click(3, -3);
		Click(2, 2);
		Run(1);
		Vector3 lamp = level.items[1].transform.position;
		Assert.Equal(new Vector3(2, 0, 2).ToString(), lamp.ToString());
		Assert.Null(level.items[1].transform.parent);
		Assert.Same(level.cursor.opened, level.cursor.hand.sprite);
		Assert.False(level.holder.isHolding);
	}

	[Fact]
	public void OnlyTheRightItemSolvesAnActiveProblem()
	{
		Level level = Start();
		Problem sink = level.problems[0];
		Run(5.1f);
		// Holding the lamp over the lit sink shows its reason. The lamp is then dropped at (1, -3)
		// and the cheese picked up, which shows "Won't work". The cheese is dropped, and only the
		// sponge solves the sink.
		Click(3, -3);
		Point(8, 8);
		Assert.True(Shown(level.cursor.cantUse) && !Shown(level.cursor.use));
		Assert.Equal("A lamp won't stop a leak.", level.cursor.cantUse.text);
		Click(8, 8);
		Assert.False(sink.isSolved);
		Click(1, -3);
		Click(0, 3);
		Point(8, 8);
		Assert.Equal("Won't work", level.cursor.cantUse.text);
		Click(-1, 3);
		Click(-3, -3);
		Point(8, 8);
		Assert.True(Shown(level.cursor.use) && !Shown(level.cursor.cantUse));
		Click(8, 8);
		Assert.True(sink.isSolved && Shown(sink.mySolvedItems[0]) && sink.problemSolved.activeInHierarchy && !sink.problemOn.activeInHierarchy);
		Assert.False(sink.myWorryNode.isActive || Shown(level.items[0]) || level.holder.isHolding);
	}

	[Fact]
	public void ClickingASolvedProblemTakesTheItemBack()
	{
		Level level = Start();
		Problem sink = level.problems[0];
		Run(5.1f);
		// Sponge picked up, sink solved, then the same spot clicked again.
		Click(-3, -3);
		Click(8, 8);
		Click(8, 8);
		Assert.True(level.holder.isHolding && Shown(level.items[0]));
		Assert.Equal("Sponge", level.cursor.itemName.text);
		Assert.True(sink.problemOn.activeInHierarchy && sink.isActive && sink.myWorryNode.isActive);
		Assert.False(sink.isSolved || sink.problemSolved.activeInHierarchy || Shown(sink.mySolvedItems[0]));
	}

	[Fact]
	public void SolvingEveryProblemEndsTheGameWithTherapyOrDeceased()
	{
		Level level = Start();
		// Worrier 0 at full worry must read DECEASED, and worrier 1 at 0.25 must read 2.5 years,
		// 0.25 times the multiplier 10; untouched worrier 2 stays at 0.
		level.worriers[0].myWorrier.SetHealth(1);
		level.worriers[1].myWorrier.SetHealth(0.25f);
		level.problems[0].GetSolved(level.items[0]);
		Run(0.1f);
		Assert.False(Shown(level.endScreen));
		level.problems[1].GetSolved(level.items[1]);
		Run(0.1f);
		Assert.Equal("DECEASED", level.endScreen.charA.text);
		Assert.Equal("2.5 years of therapy.", level.endScreen.charB.text);
		Assert.Equal("0 years of therapy.", level.endScreen.charC.text);
	}
}
