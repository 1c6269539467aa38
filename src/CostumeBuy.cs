/*
 * Buys and equips one costume, with ownership and the equipped choice kept in PlayerPrefs.
 * UpdateLabel receives the character and item names from a preview click and derives the keys, the
 * price and the item index. It then sets the button text and a buy-or-equip mode. OnClick acts on
 * that mode: it charges gold and marks the item owned, or it stores the item index as the
 * character's equipped item. After either action it refreshes the label through UpdateLabelBuy.
 */
using UnityEngine;

public class CostumeBuy : MonoBehaviour {

	public AudioClip buy_success;
	public AudioClip buy_failed;
	public AudioClip equip_clip;

	UILabel status;
	UIButton btn;
	bool buy;

	string itemID;
	string charEquip;
	int itemprice;
	int itemNum;


	// Use this for initialization
	void Start () {
		status = transform.Find("Label").GetComponent<UILabel>();
		btn = GetComponent<UIButton>();
	}

	void OnClick(){
		AntiCheat.CheckData();

		int gold = PlayerPrefs.GetInt("gold");
		if (buy) {
			// Gold exactly equal to the price is accepted and leaves 0; on too little gold nothing
			// is saved.
			if (gold-itemprice >= 0){ //transaction OK
				gold -= itemprice;
				PlayerPrefs.SetInt("gold",gold);
				PlayerPrefs.SetInt(itemID,1);
				UpdateLabelBuy();
				AudioSource.PlayClipAtPoint(buy_success, Vector3.zero);
			}else
				AudioSource.PlayClipAtPoint(buy_failed, Vector3.zero);
		} else {
			// Reached only after the item reads as owned, or after a purchase has just switched
			// buy off.
			PlayerPrefs.SetInt(charEquip,itemNum); //EQUIP
			UpdateLabelBuy();
			AudioSource.PlayClipAtPoint(equip_clip, Vector3.zero);
		}

	}

	public void UpdateLabelBuy(){
		status.text = "Equip";
		btn.isEnabled = true;
		buy = false;
		// An unset key reads 0, which equals itemNum for item "1", so that item shows as equipped
		// by default.
		if (PlayerPrefs.GetInt(charEquip) == itemNum){
			status.text = "Equipped";
			btn.isEnabled = false;
		}
	}

    public void UpdateLabel(string parent, string name, int price) {
		Debug.Log("sent: Parent = " + parent + " / Name = " + name);

		itemprice = price;
		// Example: parent "Ninja" and name "3" give itemID "ninja3", charEquip "ninja_equip" and
		// itemNum 2.
		itemID = parent.ToLower() + name;
		Debug.Log("item ID = " + itemID);
		// A missing key reads 0, meaning not bought; any stored value other than 0 or 1 leaves
		// text, button and mode as they were for the previous item.
		if (PlayerPrefs.GetInt(itemID) == 0) { //not purchased
			status.text = "buy (" + price + ")";
			btn.isEnabled = true;
			buy = true;
		} else if (PlayerPrefs.GetInt(itemID) == 1) { //purchased but not equip
			status.text = "Equip";
			btn.isEnabled = true;
			buy = false;
		}
		charEquip = parent.ToLower() + "_equip";
		// Item names must be numbers, or int.Parse throws FormatException; the index is
		// zero-based.
		itemNum = int.Parse(name)-1;
		if (PlayerPrefs.GetInt(charEquip) == itemNum){
			status.text = "Equipped";
			btn.isEnabled = false;
		}
	}
}
