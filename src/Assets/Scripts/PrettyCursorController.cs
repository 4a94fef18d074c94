/*
 * Sets the custom cursor's look: an open or closed hand sprite, an item-name label, and three
 * hints (drop, use, can't use). The hover methods show one hint at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrettyCursorController : MonoBehaviour {

	public Image hand;
	public Text itemName;
	public Text drop;
	public Text use;
	public Text cantUse;
	public Sprite closed;
	public Sprite opened;
	
	public void Close(string objectName)
	{
		hand.sprite = closed;
		itemName.gameObject.SetActive(true);
		itemName.text = objectName;
		HoverNormal();
	}

	public void EmptyHover(string objectName)
	{
		itemName.gameObject.SetActive(true);
		itemName.text = objectName;
	}

	public void NullHover()
	{
		itemName.gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns to the empty-handed state, with the hand open and the name and every hint hidden.
	/// </summary>
	public void Open()
	{
		itemName.gameObject.SetActive(false);
		hand.sprite = opened;
		drop.gameObject.SetActive(false);
		use.gameObject.SetActive(false);
		cantUse.gameObject.SetActive(false);
	}

	public void HoverGood()
	{
		drop.gameObject.SetActive(false);
		use.gameObject.SetActive(true);
		cantUse.gameObject.SetActive(false);
	}
	
	public void HoverNormal()
	{
		drop.gameObject.SetActive(true);
		use.gameObject.SetActive(false);
		cantUse.gameObject.SetActive(false);
	}

	public void HoverFail(string reason)
	{
		// An empty reason shows the generic text instead.
		if (reason.Length > 0)
		{
			cantUse.text = reason;
		}
		else
		{
			cantUse.text = "Won't work";
		}
		drop.gameObject.SetActive(false);
		use.gameObject.SetActive(false);
		cantUse.gameObject.SetActive(true);
	}
}
