/*
 * Gender values, numbered from 1; zero is no member.
 */
using UnityEngine;

public enum FB_Gender {
	Male 	= 1, 
	Female 	= 2
}
