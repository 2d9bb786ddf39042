/*
 * Sizes a GUITexture as a percentage of screen width or height while keeping the texture's pixel
 * aspect ratio; Start derives a base scale from the texture, then SetScale corrects it for the
 * screen's shape.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {

	public SizeBy sizeBy = SizeBy.Width;
	public float sizePercent = 0;
	private Vector2 scaleOnRatio1 = new Vector3(0.1f,0.1f,1);

	// Use this for initialization
	void Start () {
		// Without a texture that has a name, the base scale stays at 0.1 by 0.1.
		if (GUITextureExist()){
			Texture2D myTexture = (Texture2D)GetComponent<GUITexture>().texture;
			float scalePercent = sizePercent * 0.01f;
	
			if (sizeBy == SizeBy.Width){
				// E.g. sizePercent 20 on a 200x100 texture gives (0.2, 0.1); on a 1600x900 screen
				// SetScale makes y about 0.178, which is about 320x160 pixels.
				scaleOnRatio1 = new Vector3(scalePercent, scalePercent * ((float)myTexture.height/(float)myTexture.width), 1);
			}
			else if (sizeBy == SizeBy.Height){
				scaleOnRatio1 = new Vector3(scalePercent * ((float)myTexture.width/(float)myTexture.height), scalePercent, 1);
			}	
		}
		
		SetScale();	
	}
	
	void SetScale (){
		if (sizeBy == SizeBy.Width){
			float scaleRatio = (float)Screen.width / (float)Screen.height;
			transform.localScale = new Vector3(scaleOnRatio1.x, scaleRatio * scaleOnRatio1.y, 1);
		}
		else if (sizeBy == SizeBy.Height){
			float scaleRatio = (float)Screen.height / (float)Screen.width;
			transform.localScale = new Vector3(scaleRatio * scaleOnRatio1.x, scaleOnRatio1.y, 1);
		}			
	}
	
	bool  GUITextureExist (){
		bool retVal = false;
		if (guiTexture && guiTexture.texture != null && !guiTexture.texture.name.Equals(string.Empty))
			retVal = true;
		return retVal;
	}
}

public enum SizeBy { Width, Height }
