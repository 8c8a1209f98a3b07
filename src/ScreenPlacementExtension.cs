/*
 * Moves a transform to a point anchored to a screen edge, corner or centre, at its current depth
 * in front of a camera. Each public overload fills in the defaults, no pixel offset and
 * Camera.main, and forwards to DoScreenPlacement. That method picks a screen point for the anchor
 * and converts it to world space.
 */
using UnityEngine;

public static class ScreenPlacementExtension {
	

	public static void ScreenPlacement(this GameObject target, ScreenPosition position) {
		target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera) {
		target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge) {
		target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) {
		target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
	}
	
	
	
	
	
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position) {
		target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera) {
		target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge) {
		target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) {
		target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera);
	}
	
	
	
	
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) {
		Vector3 worldPosition = Vector3.zero;
		// Screen-to-world conversion needs the distance from the camera along z; a camera at z -10
		// and a target at z 0 give 10, which keeps the target on its own depth plane.
		float distance = -renderingCamera.transform.position.z + target.position.z;
		switch (position) {
		case ScreenPosition.UpperLeft:
				// Offsets point inward: x is measured from the left or right edge, and y down from
				// the top or up from the bottom.
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distance));
			break; 
		case ScreenPosition.UpperMiddle:
				// Middle anchors add x to the right of centre; Screen.width is an int, so 1081
				// halves to 540.
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 +  pixelsFromEdge.x, Screen.height- pixelsFromEdge.y, distance));
			break;
		case ScreenPosition.UpperRight:
				// On a 1080 by 1920 screen, an offset of (10, 20) gives screen point (1070, 1900).
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width- pixelsFromEdge.x, Screen.height- pixelsFromEdge.y, distance));
			break;
			
			
		case ScreenPosition.Left:
				// Vertical-middle anchors subtract y, so a positive offset moves the target below
				// centre.
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distance));
			break; 
		case ScreenPosition.Middle:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distance));
			break;
		case ScreenPosition.Right:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, distance));
			break;
			
			
		case ScreenPosition.LowerLeft:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, distance));
			break; 
		case ScreenPosition.LowerMiddle:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 +  pixelsFromEdge.x, pixelsFromEdge.y, distance));
			break;
		case ScreenPosition.LowerRight:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, distance));
			break;
				
			
		}
		
		// A position matched by no case leaves the target at the world origin.
		target.transform.position = worldPosition;
		
	}
}
