/*
 * Permission outcomes: granted is 0, declined is 1.
 */
using UnityEngine;

public enum FB_PermissionStatus {
	Granted 	= 0,
	Declined 	= 1
};
