using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs in edit mode too, so bar, colour and icon follow currentHealth while it is edited in the
/// inspector.
/// </summary>
[ExecuteInEditMode]
public class GUIHealthBar : MonoBehaviour 
{
	public Image healthBar;
	[Range(0,1)]
	public float currentHealth;
	public Image healthIcon;
	public Sprite[] icons;
	public Color[] colourGradient;
	public float[] changePoints;
	public RotateScript healthRotate;
	public Vector2 jiggleMinMax;
	public Vector2 jiggleSpeedMinMax;
	public Vector2 jiggleRangeMinMax;
	public Vector2 bobbingMinMax; //first is when bob starts, second is when fully blown out
	public Vector2 bobbingSpeedMinMax; //first is when bob starts, second is when fully blown out
	public Vector2 bobbingRangeMinMax; //first is when bob starts, second is when fully blown out
	public Vector2 bobbingRotateSpeedMinMax; //first is when bob starts, second is when fully blown out
	public Vector2 bobbingRotateRangeMinMax; //first is when bob starts, second is when fully blown out
	public float output;
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		SetHealthVisuals();
	}

	void SetHealthVisuals()
	{
		// Clamped so the bar width stays within 0 to 1 even if currentHealth is set outside its
		// range.
		healthBar.rectTransform.localScale = new Vector3(Mathf.Clamp(currentHealth,0,1), 1, 1);

		// Bands are below 0.2, 0.2 to 0.5, 0.5 to 0.8 and above. colourGradient needs at least
		// three entries.
		if (currentHealth < 0.2f)
		{
			healthBar.color = colourGradient[0];
		}
		else if (currentHealth < 0.5f)
		{
			// At health 0.45 the blend factor is (0.45 - 0.2) / 0.5 = 0.5.
			healthBar.color = Color.Lerp(colourGradient[0], colourGradient[1], (currentHealth - 0.2f)/0.5f);
		}
		else if (currentHealth < 0.8f)
		{
			healthBar.color = Color.Lerp(colourGradient[1], colourGradient[2], (currentHealth - 0.5f)/0.8f);
		}
		else 
		{
			healthBar.color = colourGradient[2];
		}

		// Health times icon count is truncated and clamped. With 5 icons, 0.6 gives index 3, and 1
		// gives 5, clamped to 4. icons must not be empty.
		output = Mathf.Clamp(((int)(currentHealth*icons.Length)),0,icons.Length -1);

		DoJiggle();
		healthIcon.sprite = icons[Mathf.Clamp(((int)(currentHealth*icons.Length)),0,icons.Length -1)];
	}

	/// <summary>
	/// Below bobbingMinMax.y the icon bobs harder as health falls. Up to jiggleMinMax.x it is held
	/// still. Up to jiggleMinMax.y it jiggles harder as health rises. Above that, nothing is set
	/// and the last values stay.
	/// </summary>
	void DoJiggle()
	{
		if (currentHealth < bobbingMinMax.y)
		{
			// The factor is 0 at bobbingMinMax.y and 1 at health 0. With y at 0.4 and health 0.1
			// it is 0.75.
			healthRotate.movementSpeed = Mathf.Lerp(bobbingSpeedMinMax.x, bobbingSpeedMinMax.y, (bobbingMinMax.y - currentHealth)/bobbingMinMax.y);
			healthRotate.rotationSpeed = Mathf.Lerp(bobbingRotateSpeedMinMax.x, bobbingRotateSpeedMinMax.y, (bobbingMinMax.y - currentHealth)/bobbingMinMax.y);
			healthRotate.individualMovementMagnitudes.x = 0;
			healthRotate.individualMovementMagnitudes.y = 0;
			healthRotate.individualRotationMagnitudes.z = Mathf.Lerp(bobbingRotateRangeMinMax.x, bobbingRotateRangeMinMax.y, (bobbingMinMax.y - currentHealth)/bobbingMinMax.y);
		}

		else if (currentHealth < jiggleMinMax.x)
		{
			healthRotate.movementSpeed = 0;
			healthRotate.rotationSpeed = 0;
			healthRotate.individualMovementMagnitudes.x = 0;
			healthRotate.individualMovementMagnitudes.y = 0;
			healthRotate.individualRotationMagnitudes.y = 0;
		}

		else if (currentHealth <= jiggleMinMax.y)
		{
			// With jiggleMinMax at 0.6 and 1, health 0.8 gives a factor of 0.5.
			healthRotate.movementSpeed = Mathf.Lerp(jiggleSpeedMinMax.x, jiggleSpeedMinMax.y, (currentHealth - jiggleMinMax.x)/(jiggleMinMax.y - jiggleMinMax.x));
			healthRotate.individualMovementMagnitudes.x = Mathf.Lerp(jiggleRangeMinMax.x, jiggleRangeMinMax.y, (currentHealth - jiggleMinMax.x)/(jiggleMinMax.y - jiggleMinMax.x));
			healthRotate.individualMovementMagnitudes.y = 0;
			healthRotate.individualRotationMagnitudes.y = 0;
		}
	}
}
