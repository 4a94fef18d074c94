/*
 * Draws a name label with an outline made of up to eight offset copies of the lead text, which
 * Update keeps in sync with the lead text's text and font size each frame. While isFluctuating is
 * set, the whole label also pulses in scale along a sine wave. When it is turned off, the phase
 * and scale are reset once. It runs in edit mode too.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class GUIName : MonoBehaviour 
{
	public Text[] outlineText;
	public Text leadText;
	public int textSize;
	public float middlePush = 1.5f;
	public float outlineSize;
	public float outlineMod = 0.5f;
	public bool isFluctuating = true;
	public float fluctuatingSize = 0.5f;
	public float fluctuatingSpeed = 1f;
	/// <summary>
	/// Phase of the pulse in half-turns, kept within 0..2 so that Sin(theta * PI) covers one full
	/// cycle.
	/// </summary>
	float fluctuateTheta;
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		SetTextOutline(outlineSize);

		if (isFluctuating)
		{
			Fluctuate();
			// Scale swings between 1 - fluctuatingSize and 1 + fluctuatingSize; with the default
			// 0.5 that is 0.5 to 1.5.
			transform.localScale = Vector3.one + Vector3.one * Mathf.Sin(fluctuateTheta * Mathf.PI) * fluctuatingSize;
		}
		else if (fluctuateTheta != 0)
		{
			fluctuateTheta = 0;
			transform.localScale = Vector3.one;
		}
	}

	void Fluctuate()
	{
		fluctuateTheta += Time.deltaTime * fluctuatingSpeed;
		if (fluctuateTheta > 2) {fluctuateTheta -= 2;}
	}

	void SetTextOutline(float _outlineSize)
	{
		// An outlineSize of 0.1, textSize 40 and outlineMod 0.5 give an offset of 2. The
		// edge-centre copies use 2 × middlePush = 3.
		float outlineSizeHere = (_outlineSize * textSize) * outlineMod;
		leadText.fontSize = textSize;
		for (int i = 0; i < outlineText.Length; i ++)
		{
			switch(i)
			{
			case 0:
				outlineText[i].rectTransform.localPosition = new Vector3(-outlineSizeHere, outlineSizeHere,0)  + leadText.rectTransform.localPosition;
				break;
			case 1:
				outlineText[i].rectTransform.localPosition = new Vector3(0, outlineSizeHere * middlePush,0)  + leadText.rectTransform.localPosition;
				break;
			case 2:
				outlineText[i].rectTransform.localPosition = new Vector3(outlineSizeHere, outlineSizeHere,0)  + leadText.rectTransform.localPosition;
				break;
			case 3:
				outlineText[i].rectTransform.localPosition = new Vector3(-outlineSizeHere * middlePush, 0,0)  + leadText.rectTransform.localPosition;
				break;
			case 4:
				outlineText[i].rectTransform.localPosition = new Vector3(outlineSizeHere * middlePush, 0,0)  + leadText.rectTransform.localPosition;
				break;
			case 5:
				outlineText[i].rectTransform.localPosition = new Vector3(-outlineSizeHere, -outlineSizeHere,0)  + leadText.rectTransform.localPosition;
				break;
			case 6:
				outlineText[i].rectTransform.localPosition = new Vector3(0, -outlineSizeHere * middlePush,0)  + leadText.rectTransform.localPosition;
				break;
			case 7:
				outlineText[i].rectTransform.localPosition = new Vector3(outlineSizeHere, -outlineSizeHere,0)  + leadText.rectTransform.localPosition;
				break;
			}
			outlineText[i].text = leadText.text;
			outlineText[i].fontSize = leadText.fontSize;
		}
	}
}
