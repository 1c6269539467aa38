/*
 * Handles NGUI's OnClick message in one of three ways chosen by option: it loads the level named
 * by val, hides the assigned panel by zeroing its alpha, or quits the application.
 */
using UnityEngine;

public class OnClickDoSomething : MonoBehaviour {
	public enum OnClickOptions{
		load_level,
		deactivate_panel,
		exit_app
	}
	public OnClickOptions option;
	public string val;
	public UIPanel panel;
	
	void OnClick()
	{
		switch(option)
		{
		case OnClickOptions.load_level:
			LoadLevel();
			break;
		case OnClickOptions.deactivate_panel:
			DePanel();
			break;
		case OnClickOptions.exit_app:
			Exit();
			break;
		}
	}
	void LoadLevel()
	{
		Application.LoadLevel(val);
	}
	
	void DePanel()
	{
		panel.alpha = 0;
	}
	
	void Exit()
	{
		Application.Quit();
	}
}
