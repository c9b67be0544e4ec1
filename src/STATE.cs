/*
 * Declares four named states; FIRSTLAUNCH is listed first, so it is the default value.
 */
using UnityEngine;

public enum STATE
{
	FIRSTLAUNCH,
	DEMO,
	GAME,
	GAMEOVER
};
