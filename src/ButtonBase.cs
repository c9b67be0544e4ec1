/*
 * When the button is enabled, moves it horizontally to the left or right screen edge and keeps its
 * other local coordinates.
 */
using UnityEngine;

public class ButtonBase : MonoBehaviour
{
	#region enum
	public enum SIDE
	{
		LEFT,
		RIGHT,
		NONE
	}
	#endregion
					
	#region public vars
	//Should we anchor the button to somewhere?
	public SIDE 			side 	= SIDE.NONE;
	#endregion
	
	#region private vars
	private Vector2 		screenSize;
	#endregion

	#region MonoBehaviour
	void Awake()
	{
		// Half the screen size, using integer division. At width 800 the button's local x becomes
		// -395 on the left or 395 on the right.
		screenSize = new Vector2(Screen.width / 2, Screen.height / 2);
	}
	
	void OnEnable()
	{
		if(side == SIDE.NONE)
			return;
	
		//We need to reposition this 
		Vector3 newPosition 		= transform.localPosition;
		
		
		if(side == SIDE.LEFT)
			newPosition.x 	= -screenSize.x + 5;
		else if(side == SIDE.RIGHT)
			newPosition.x 	= screenSize.x - 5;
		
		transform.localPosition = newPosition;
	}
	#endregion
}
