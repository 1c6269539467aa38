/*
 * Fills an info panel for the character selected in Manager: its name, three stat bars (HP, DEF,
 * SPD), skill level, description and cooldowns, and upgrade prices. Awake caches the child widgets
 * by fixed hierarchy paths, so renaming or moving those children breaks the lookups. RefreshInfo
 * reads the current selection and runs the setters in a fixed order. Each bar segment's game
 * object name is parsed as the stat level that segment stands for.
 */
using UnityEngine;

public class InfoPanel : MonoBehaviour {
    public CharacterStatus target;
	public PriceDataTable price_hp;
	public PriceDataTable price_def;
	public PriceDataTable price_spd;
	public PriceDataTable price_skill;

	private UISprite[] hp;
	private UISprite[] def;
	private UISprite[] spd;
	
	private UILabel name;
    private UILabel hp_price;
    private UILabel def_price;
    private UILabel spd_price;
    private UILabel ss_price;
	
    private UILabel ss_lv;
    private UILabel ss_desc;
    private UILabel current_cd;
	private UILabel next_cd;
	
	Manager manager;

	void Awake(){
		// Needs an object named "Manager" in the scene carrying a Manager component.
		manager = GameObject.Find("Manager").GetComponent<Manager>();

		name = transform.Find("Name/Label").GetComponent<UILabel>();

		// Collects every UISprite under HP, including nested ones such as the button's. Names that
		// are not numbers parse as 0.
		hp = transform.Find("HP").GetComponentsInChildren<UISprite>();
		hp_price = transform.Find("HP/btn_Add/Price").GetComponent<UILabel>();

		def = transform.Find("DEF").GetComponentsInChildren<UISprite>();
		def_price = transform.Find("DEF/btn_Add/Price").GetComponent<UILabel>();

		spd = transform.Find("SPD").GetComponentsInChildren<UISprite>();
		spd_price = transform.Find("SPD/btn_Add/Price").GetComponent<UILabel>();

		ss_lv = transform.Find("Skill/Level").GetComponent<UILabel>();
		ss_desc = transform.Find("Skill/Desc").GetComponent<UILabel>();
		current_cd = transform.Find("Skill/Cooldown/current").GetComponent<UILabel>();
		next_cd = transform.Find("Skill/Cooldown/next").GetComponent<UILabel>();
		ss_price = transform.Find("Skill/Cooldown/btn_Add/Price").GetComponent<UILabel>();
	}
	
	public void BroadCastOnChangeSelect()
	{
		BroadcastMessage("ChangeSelect", SendMessageOptions.DontRequireReceiver);
	}
	
	public void RefreshInfo()
	{
		// Requires manager.selected to be set before this is called.
		target = manager.selected.GetComponent<CharacterStatus>();

		SetName();
        // InitStatusBar must run before SetStatusBar. It greys every segment up to 20, then
        // SetStatusBar whitens those at or below the stat. For example, hp 3 leaves segments 1–3
        // white and 4–20 grey.
        InitStatusBar();
        SetStatusBar();
        SetSkillInfo();
        SetPrices();
	}
	
	void SetName()
	{
		name.text = target.gameObject.name;
	}

	void InitStatusBar(){
		int val;

		for(int i = 0; i < hp.Length; i++){
			// On a failed parse, TryParse sets val to 0, so such sprites are greyed here and
			// turned white again in SetStatusBar.
			int.TryParse(hp[i].gameObject.name, out val);
			if(val <= 20)
				hp[i].color = new Color(.5f, .5f, .5f);
		}
        for(int j = 0; j < def.Length; j++){
        	int.TryParse(def[j].gameObject.name, out val);
        	if(val <= 20)
        		def[j].color = new Color(.5f, .5f, .5f);
        }
        for(int k = 0; k < spd.Length; k++){
        	int.TryParse(spd[k].gameObject.name, out val);
        	if(val <= 20)
        		spd[k].color = new Color(.5f, .5f, .5f);
        }
	}
    void SetStatusBar()
    {
		int val;

		for(int i = 0; i < hp.Length; i++){
			int.TryParse(hp[i].gameObject.name, out val);
			if(val <= target.hp)
				hp[i].color = new Color(1f, 1f, 1f);
			// Segments above the character's maximum for that stat are hidden by setting alpha to
			// 0.
			if(val > target.max_HP)
				hp[i].alpha = 0;
		}
        for(int j = 0; j < def.Length; j++){
        	int.TryParse(def[j].gameObject.name, out val);
        	if(val <= target.def)
        		def[j].color = new Color(1f, 1f, 1f);
			if(val > target.max_DEF)
				def[j].alpha = 0;
        }
        for(int k = 0; k < spd.Length; k++){
        	int.TryParse(spd[k].gameObject.name, out val);
        	if(val <= target.spd)
        		spd[k].color = new Color(1f, 1f, 1f);
			if(val > target.max_SPD)
				spd[k].alpha = 0;
        }
    }
    void SetSkillInfo()
    {
		// Below level 5, the next-level cooldown is read from cooldown[ss] because the arrays are
		// indexed by level minus one. At level 5 the level label shows MAX. The code expects ss to
		// be at least 1.
		if(target.ss < 5)
		{
			ss_lv.text = "Lv " + target.ss;
			next_cd.text = ">   " + target.cooldown[target.ss].ToString();
		}
		else
		{
			ss_lv.text = "Lv MAX";
			next_cd.text = string.Empty;
		}
		// The bracket codes are NGUI colour tags: the skill name is shown in yellow and "[-]" ends
		// the colour.
		ss_desc.text = "[FFFF00]" + target.skill_name + "[-]" + ": " + target.desc;
		
        // Princess gets the duration shown as points and Ninja and Golem get no duration; every
        // other character gets seconds.
        if(target.name == "Princess")
        	ss_desc.text += "[00FF00]" + target.duration[target.ss-1] + " point" + "[-]";
        else if(target.name == "Ninja" || target.name == "Golem")
        	ss_desc.text += string.Empty;
        else
        	ss_desc.text += "[00FF00]" + target.duration[target.ss-1] + " sec" + "[-]";
        
        current_cd.text = target.cooldown[target.ss-1].ToString();
    }	
    void SetPrices()
    {
        // Prices are indexed by the current level minus one. For example, hp 2 with max_HP 5 shows
        // price_hp.price[1]; a stat at its maximum shows MAX.
        if(target.ss < 5)
			ss_price.text = price_skill.price[target.ss-1].ToString();
        else
        	ss_price.text = "MAX";
        
        if(target.hp < target.max_HP)
			hp_price.text = price_hp.price[target.hp-1].ToString();
        else
			hp_price.text = "MAX";
        
        
        if(target.def < target.max_DEF)
			def_price.text = price_def.price[target.def-1].ToString();
        else
			def_price.text = "MAX";
        
        if(target.spd < target.max_SPD)
			spd_price.text = price_spd.price[target.spd-1].ToString();
        else
			spd_price.text = "MAX";
    }
}
