/*
 * Passes a click on this object to the HUD's game-over main-menu handler.
 */
using UnityEngine;

public class ButtonGameOverMainMenu : MonoBehaviour
{
	private void OnClick()
	{
		HudController.instance.ClickGameOverButtonMainMenu();	
	}
}
