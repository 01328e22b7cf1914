using UnityEngine;

public class GUITextureScale : MonoBehaviour {
	//View port dimensions
	public float widthSize;
	public float heightSize;
	
	// Use this for initialization
	void
	Start ()
	{
		//Size of background in pixels
		float height = guiTexture.texture.height;
		float width = guiTexture.texture.width;
		
		//Aspect ratios
		float screenY = Screen.height;
		float screenX = Screen.width;
		float screenAspect = screenX / screenY;
		float imageAspect = width / height;
		float pixelHeight;
		float pixelWidth;
		
		//Calculate the percentage of the screen to cover
		if (imageAspect <= screenAspect)
		{
			pixelHeight = screenY / heightSize;
			pixelWidth = pixelHeight * imageAspect;
			
		} 
		else
		{
			pixelWidth = screenX / widthSize;
			pixelHeight = pixelWidth / imageAspect;
		}
		
		//Change the background size
		guiTexture.pixelInset = new Rect (0, 0, pixelWidth, pixelHeight);
	}
	void
	Update ()
	{
		
	}
}
