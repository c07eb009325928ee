/*
 * Sizes this element to realwidth × realheight scaled uniformly by the smaller of parent width /
 * 1032 and height / 600; a 2064 × 900 parent gives 1.5.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {

	public RectTransform parentsize;
	public float realwidth;
	public float realheight;

	void Update () {
		
		float xscale = parentsize.rect.width/1032;
		float yscale = parentsize.rect.height/600;
		float scale = 0;
		if (xscale < yscale) {
			scale = xscale;
		} else {
			scale = yscale;
		}
		GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth*scale,realheight*scale);
		
	}
}
