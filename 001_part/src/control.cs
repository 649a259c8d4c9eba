using UnityEngine;

/// <summary>
/// Keeps this GUITexture in a fixed screen-relative box. It is re-applied every frame so resizes
/// are followed.
/// </summary>
public class control : MonoBehaviour{
public void Start () {
		// pixelInset returns a copy, so the changed copy is written back.
		Rect inset=guiTexture.pixelInset;
		inset.x=Screen.width/5.9f;
		inset.y=Screen.height/6;
		inset.width=Screen.width/1.4f;
		inset.height=Screen.height/1.7f;
		guiTexture.pixelInset=inset;
}
public void Update () {
		Rect inset=guiTexture.pixelInset;
		inset.x=Screen.width/5.9f;
		inset.y=Screen.height/6;
		inset.width=Screen.width/1.4f;
		inset.height=Screen.height/1.7f;
		guiTexture.pixelInset=inset;
}
}
