/*
 * Scales the GUIText font with screen height, e.g. size 24 at basicHeight 480 becomes 54 on a
 * 1080-pixel screen.
 */
using UnityEngine;

public class GUITextResize : MonoBehaviour {
	
	public int basicHeight = 480;

	// Use this for initialization
	void Awake () {
		if (guiText) {
			float fontRatio = (float)guiText.fontSize / (float)basicHeight;
			int currentFontSize = Mathf.RoundToInt(Screen.height * fontRatio);
			guiText.fontSize = currentFontSize;
		}
	}
}
