/*
 * Declares three enumerations of named values: game mode, projectile kind and zone.
 */
using UnityEngine;

public enum GAMEMODE
{
	WORLDTOUR,
	TIMEATTACK
};

public enum GAMEPROJECTILE
{
	BALL,
	CAN,
	SHOE
};

public enum GAMEZONE
{
	ZONE1,
	ZONE2,
	ZONE3
};
