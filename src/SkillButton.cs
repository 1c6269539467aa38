/*
 * Drives one skill button for the selected character. Start reads the character's cooldown, caches
 * its skill components and skins the button's sprites with the character's name. FixedUpdate polls
 * the virtual button named skil and, when it is pressed outside cooldown, activates every skill
 * component the character carries and plays that skill's clip. Update then counts the cooldown
 * down and shrinks the cd sprite's fill.
 */
using UnityEngine;

public class SkillButton : MonoBehaviour 
{
    public AudioClip cknight;
    public AudioClip cgolem;
    public AudioClip cprincess;
    public AudioClip cwizard;
    public AudioClip cninja;

    private Manager manager;
    private CharacterStatus player;
    private UISprite cd;
    private float cooldown;
    private float remaining;
    private Skill_Knight knight;
    private Skill_Golem golem;
    private Skill_Princess princess;
    private Skill_Wizard wizard;
    private Skill_Ninja ninja;

    private bool isCooldown = false;

    private VCButtonBase skill_btn;

    // Use this for initialization
    void Start () 
    {
        manager = GameObject.Find("Manager").GetComponent<Manager>();
        skill_btn = VCButtonBase.GetInstance("skil");

        cd = this.transform.Find("cd").GetComponent<UISprite>();
        player = manager.selected.GetComponent<CharacterStatus>();
        // ss is used as a 1-based index into cooldown, so it must be at least 1.
        cooldown = player.cooldown[player.ss-1];
        knight = player.GetComponent<Skill_Knight>();
        golem = player.GetComponent<Skill_Golem>();
        princess = player.GetComponent<Skill_Princess>();
        wizard = player.GetComponent<Skill_Wizard>();
        ninja = player.GetComponent<Skill_Ninja>();

        UISprite[] sprites = GetComponentsInChildren<UISprite>(); 
        foreach (UISprite s in sprites)
        {
            // Sprite names are expected to match the selected object's name in lower case.
            s.spriteName = manager.selected.name.ToLower(); 
        }
    }

    void FixedUpdate()
    {
        if (skill_btn == null)
        {
            Debug.LogWarning("instance not found. getting anew");
            skill_btn = VCButtonBase.GetInstance("skil");
        }
        if (skill_btn.Pressed && !isCooldown)
        {
            // A Unity object converts to true only when the component exists. If several exist,
            // each one activates.
            if(knight)
            {
                knight.Activate();
                AudioSource.PlayClipAtPoint(cknight, transform.position);
            }
            
            if(golem)
            {
                golem.Activate();
                AudioSource.PlayClipAtPoint(cgolem, transform.position);
            }

            if(princess)
            {
                princess.Activate();
                AudioSource.PlayClipAtPoint(cprincess, transform.position);
            }

            if(ninja)
            {
                ninja.Activate();
                AudioSource.PlayClipAtPoint(cninja, transform.position);
            }

            if(wizard)
            {
                wizard.Activate();
                AudioSource.PlayClipAtPoint(cwizard, transform.position);
            }

            isCooldown = true;
            remaining = cooldown;
        }
    }

    void Update()
    {
        if (isCooldown)
        {
            remaining -= Time.deltaTime;
            // Fill falls from 1 to 0 as the cooldown runs. With a cooldown of 8, after 2 seconds
            // remaining is 6 and fill is 0.75.
            cd.fillAmount = remaining / cooldown;

            if(remaining <= 0)
            {
                isCooldown = false;
            }
        }
    }
}
