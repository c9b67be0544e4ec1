/*
 * Passes a click on this object to the HUD's game-over replay handler.
 */
using UnityEngine;

public class ButtonGameOverReplay : MonoBehaviour
{
	private void OnClick()
	{
		HudController.instance.ClickGameOverButtonReplay();	
	}
}
