/*
 * On click, copies this item's preview sprite into the target renderer, makes the buy panel
 * visible and sends the character name (parent), item name and price to CostumeBuy.
 */
using UnityEngine;

public class CostumePreview : MonoBehaviour {

	public CostumeBuy cosBuyBtn;
	public SpriteRenderer targetSprite;
	public int price;

	Sprite target;
	UIPanel status;

	// Use this for initialization
	void Start () {
		status = cosBuyBtn.transform.parent.GetComponent<UIPanel>();
	}
	
	void OnClick () {
		target = transform.Find("2D Sprite").GetComponent<UI2DSprite>().sprite2D;
		targetSprite.sprite = target;
		status.alpha = 1;
		// This object's name must be numeric, because CostumeBuy parses it as the item number.
		cosBuyBtn.UpdateLabel(transform.parent.name, gameObject.name, price);

	}
}
