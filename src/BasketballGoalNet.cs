using UnityEngine;

public class BasketballGoalNet : MonoBehaviour
{
	#region public vars
	public Animation				netAnimation;
	#endregion
	
	#region private vars
	//the static instance of the goal net
	private static BasketballGoalNet 		_instance;
	#endregion
	
	#region Properties
	/// <summary>
	/// Searches the scene when no net has enabled itself. Callers such as Ball.GoalPoint get null,
	/// with only a log, if none exists.
	/// </summary>
	public static BasketballGoalNet instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BasketballGoalNet)) as BasketballGoalNet;
				
				if(_instance == null)
				{
					Debug.Log("Error: Only one BasketballGoalNet should be in the scene.");	
				}
			}
			return _instance;
		}
	}
	#endregion
	
	#region MonoBehaviour
	//On script initialization
	void OnEnable()
	{
		//set the static variable reference
		_instance 	= this;
	}
	
	//On script destruction
	void OnDisable()
	{
		//set the static variable to null
		_instance 	= null;
	}
	#endregion
	
	#region Public
	
	//This is called when the ball enter the goal.
	public void PlayNetAnimation()
	{
		// Runs the default clip on the assigned Animation.
		netAnimation.Play();
	}
	
	#endregion
}
