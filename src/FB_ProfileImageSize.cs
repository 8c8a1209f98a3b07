/*
 * Profile image size names, numbered 0 to 3 from large.
 */
using UnityEngine;

public enum FB_ProfileImageSize  {
	large 	= 0,
	normal 	= 1,
	small 	= 2,
	square 	= 3
};
