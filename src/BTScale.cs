/*
 * Sizes this UI element to realwidth by realheight, scaled by the smaller of the parent's
 * width/1032 and height/600 ratios.
 */
using UnityEngine;

public class BTScale : MonoBehaviour
{
	public RectTransform parentsize;
	public float realwidth;
	public float realheight;

	void Start(){
		float sw = parentsize.rect.width / 1032;
		float sh = parentsize.rect.height / 600;

		float sm =0;
		if (sw < sh)
			sm = sw;
		else
			sm = sh;

		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2 ((realwidth*sm), (realheight*sm));
	}
}
