using UnityEngine;

/// <summary>
/// Keeps this GUITexture in a fixed screen-relative box. It is re-applied every frame so resizes
/// are followed.
/// </summary>
public class control : MonoBehaviour{
public void Start () {
		// pixelInset returns a copy, so each change must be written back before it takes effect.
		Rect inset=guiTexture.pixelInset;
		inset.x=Screen.width/5.9f;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.y=Screen.height/6;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.width=Screen.width/1.4f;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.height=Screen.height/1.7f;
		guiTexture.pixelInset=inset;
}
public void Update () {
		Rect inset=guiTexture.pixelInset;
		inset.x=Screen.width/5.9f;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.y=Screen.height/6;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.width=Screen.width/1.4f;
		guiTexture.pixelInset=inset;
		inset=guiTexture.pixelInset;
		inset.height=Screen.height/1.7f;
		guiTexture.pixelInset=inset;
}
}
