/*
 * Each frame resizes this element to match the width and height of parentsize.
 */
using UnityEngine;

public class BGScale : MonoBehaviour {

	public RectTransform parentsize;

	void Update () {
		transform.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width,parentsize.rect.height);
		
	}
}
