using UnityEngine;

/// <summary>
/// Stretches the header to the parent's full width and scales its height by the smaller of the two
/// canvas ratios against a 1032x600 reference.
/// </summary>
public class Header : MonoBehaviour {

	public RectTransform parentsize;
	public float realwidth;
	public float realheight;
	// Update is called once per frame
	void Update () {
		float x = parentsize.rect.width/(1032);
		float y = parentsize.rect.height/(600); //divide by the rect transform of the canvas 
		float result = 0;  
		// For example, a 2064x900 parent gives x=2 and y=1.5, so the height becomes
		// realheight*1.5.
		if(x < y) {
			result = x;
		} 
		else { 
			result = y; 
		}
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width, realheight * result); 	
	}
}
