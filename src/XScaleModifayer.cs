/*
 * Rescales the object so its bounds width becomes XMaxSize hundredths of Screen.width, in Awake
 * and, unless calulateStartOnly is set, in every FixedUpdate.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour {

	public bool scaleDownOnly;
	public bool calulateStartOnly;
	public float XMaxSize = 10f;
	


	void Awake() {
		Calculate();
	}
	
	
	
	void FixedUpdate()   {
		if(!calulateStartOnly) {
			Calculate();	
		} 	
	}
	
	
	public void Calculate() {
		Rect realSize = PreviewScreenUtil.getObjectBounds(gameObject);
		
		float realTargetSize = (Screen.width / 100f) * XMaxSize;
		
		if(realSize.width < realTargetSize && scaleDownOnly) {
			return;
		}
		
		// Width 800 and XMaxSize 10 give a target of 80; bounds 160 wide then give factor 0.5.
		float factor = realTargetSize / realSize.width;

		transform.localScale = transform.localScale * factor;
	}
	
}
