/*
 * Checks the display scripts one at a time, either on bare objects given just the fields they read
 * or inside the built level, stepping the stub engine at 30 frames a second. Frame counts convert
 * to time: 15 frames is half a second and 45 is one and a half. The constructor clears the engine,
 * so each test starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The parts that move the screen, each run with the fewest objects of its own scripts, or in the level where it lives.
public class PartTests
{
	const float Dt = 1f / 30;

	public PartTests()
	{
		Engine.Clear();
	}

	/// <summary>
	/// Takes a frame count rather than seconds, so it never picks up an extra frame from rounding.
	/// </summary>
	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame(Dt);
		}
	}

	[Fact]
	public void WorryBarFollowsTheWorryAndItsIconJigglesOrBobs()
	{
		Level level = Level.Build();
		GUIWorrier gui = level.worriers[0].myWorrier;
		GUIHealthBar bar = gui.healthBar;
		Run(1);
		// At 0.1 the bar's width follows the worry and uses the first colour and icon; the icon
		// turns but does not shift. At 0.35 the red channel is 0.3 and the movement speed 0. At
		// 0.9 it uses the third colour and icon and jiggles sideways.
		gui.SetHealth(0.1f);
		Run(2);
		Assert.Equal(0.1f, bar.healthBar.rectTransform.localScale.x);
		Assert.Equal(bar.colourGradient[0], bar.healthBar.color);
		Assert.Same(bar.icons[0], bar.healthIcon.sprite);
		Vector3 bob = bar.healthRotate.transform.localEulerAngles;
		Run(1);
		Assert.NotEqual(bob.z, bar.healthRotate.transform.localEulerAngles.z);
		Assert.Equal(0, bar.healthRotate.individualMovementMagnitudes.x);

		gui.SetHealth(0.35f);
		Run(1);
		Assert.Equal(0.3f, bar.healthBar.color.r, 3);
		Assert.Equal(0, bar.healthRotate.movementSpeed);

		gui.SetHealth(0.9f);
		Run(1);
		Assert.Equal(bar.colourGradient[2], bar.healthBar.color);
		Assert.Same(bar.icons[2], bar.healthIcon.sprite);
		Vector3 jiggle = bar.healthRotate.transform.localPosition;
		Run(1);
		Assert.True(bar.healthRotate.individualMovementMagnitudes.x > 0);
		Assert.NotEqual(jiggle.x, bar.healthRotate.transform.localPosition.x);
	}

	[Fact]
	public void RotateScriptTurnsAndMovesWithAndWithoutSine()
	{
		RotateScript steady = new GameObject("Steady").AddComponent<RotateScript>();
		steady.rotationOn = steady.movementOn = true;
		steady.individualRotationMagnitudes = new Vector3(0, 90, 0);
		steady.individualMovementMagnitudes = new Vector3(3, 0, 0);
		RotateScript wave = new GameObject("Wave").AddComponent<RotateScript>();
		wave.rotationOn = wave.rotationSin = wave.movementOn = wave.movementSin = wave.yPingPong = true;
		wave.movementTheta = new Vector3(0, 1, 0);
		// 45 frames are 1.5 seconds, so 90 degrees a second gives 135 and 3 units a second gives
		// 4.5.
		Run(45);
		Assert.Equal(135, steady.transform.localEulerAngles.y, 2);
		Assert.Equal(4.5f, steady.transform.localPosition.x, 2);
		Assert.Equal(Mathf.Sin(1.5f * Mathf.PI), wave.transform.localEulerAngles.y, 3);
		Assert.Equal(1, wave.transform.localPosition.y, 3);
		Assert.Equal(1, wave.transform.localPosition.x, 3);
	}

	[Fact]
	public void NameOutlineFollowsTheLeadTextAndFluctuates()
	{
		GUIName name = new GameObject("Name").AddComponent<GUIName>();
		name.leadText = new GameObject("Lead").AddComponent<Text>();
		name.leadText.text = "Cleo";
		name.leadText.rectTransform.localPosition = new Vector3(10, 5, 0);
		name.outlineText = new Text[8];
		for (int i = 0; i < 8; i++)
		{
			name.outlineText[i] = new GameObject("Outline").AddComponent<Text>();
		}
		name.textSize = 20;
		name.outlineSize = 0.1f;
		// After 15 frames the outlines sit around the lead at (10, 5), 1 unit off on the diagonals
		// and 1.5 units off on the sides. The name's scale is 1.5 while fluctuating and returns to
		// 1 a frame after fluctuation stops.
		Run(15);
		Assert.Equal(new Vector3(9, 6, 0).ToString(), name.outlineText[0].rectTransform.localPosition.ToString());
		Assert.Equal(new Vector3(10, 3.5f, 0).ToString(), name.outlineText[6].rectTransform.localPosition.ToString());
		Assert.Equal(new Vector3(11.5f, 5, 0).ToString(), name.outlineText[4].rectTransform.localPosition.ToString());
		Assert.All(name.outlineText, outline => Assert.True(outline.text == "Cleo" && outline.fontSize == 20));
		Assert.Equal(1.5f, name.transform.localScale.x, 3);
		name.isFluctuating = false;
		Run(1);
		Assert.Equal(1, name.transform.localScale.x);
	}

	[Fact]
	public void TelevisionChangesPictureAndSlidesIt()
	{
		Level level = Level.Build();
		Material screen = level.tv.GetComponent<MeshRenderer>().material;
		// 60 frames are 2 seconds, 160 about 5.3 seconds and 460 about 15.3 seconds.
		Run(60);
		Assert.Same(level.tv.myImages[0], screen.mainTexture);
		float slid = screen.mainTextureOffset.x;
		Assert.True(slid > 0.03f);
		Run(100);
		Assert.Same(level.tv.myImages[1], screen.mainTexture);
		Assert.True(screen.mainTextureOffset.x < slid);
		Run(300);
		Assert.Same(level.tv.myImages[0], screen.mainTexture);
	}

	[Fact]
	public void ParticleEffectIsDestroyedOnceItHasPlayed()
	{
		ParticleSystem puff = new GameObject("Puff").AddComponent<ParticleSystem>();
		puff.gameObject.AddComponent<DestroyAfterPlay>();
		// At the default duration of 1 second, the puff is alive after 25 frames, about 0.83
		// seconds, and gone after 35, about 1.17. The object's bool conversion reads false once it
		// is destroyed.
		Run(25);
		Assert.True(puff.gameObject);
		Run(10);
		Assert.False(puff.gameObject);
	}

	[Fact]
	public void ForcePushPushesABodyAwayFromItsCentre()
	{
		Collider fan = new GameObject("Fan").AddComponent<ForcePush>().gameObject.AddComponent<Collider>();
		fan.isTrigger = true;
		// The trigger is 4 wide at the origin and spans -2 to 2, so both bodies at x ±1 start
		// inside it; after 3 frames, 0.1 seconds, each must be past ±1.1.
		fan.size = new Vector3(4, 4, 4);
		Rigidbody left = new GameObject("Left").AddComponent<Collider>().gameObject.AddComponent<Rigidbody>();
		left.transform.position = new Vector3(-1, 0, 0);
		Rigidbody right = new GameObject("Right").AddComponent<Collider>().gameObject.AddComponent<Rigidbody>();
		right.transform.position = new Vector3(1, 0, 0);
		Run(3);
		Assert.True(left.transform.position.x < -1.1f && right.transform.position.x > 1.1f);
	}
}
