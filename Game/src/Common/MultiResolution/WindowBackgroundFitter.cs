/*
 * On Start, sizes this RectTransform to a square with the parent rect's larger side; for example,
 * an 800x600 parent gives 800x800.
 */
using UnityEngine;

namespace Common.MultiResolution
{
    public class WindowBackgroundFitter : MonoBehaviour 
	{
        private Rect parentRect;
        private float resizeValue;

		void Start () 
		{
            parentRect = transform.parent.GetComponent<RectTransform>().rect;
            resizeValue = parentRect.width >= parentRect.height ? parentRect.width : parentRect.height;
            GetComponent<RectTransform>().sizeDelta = new Vector2(resizeValue, resizeValue);
		}
	}
}
