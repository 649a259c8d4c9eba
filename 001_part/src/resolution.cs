/*
 * Keeps the background GUITexture covering the whole screen, finding "background" by name when
 * unassigned and resizing it every frame.
 */
using UnityEngine;

public class resolution : MonoBehaviour{
public GameObject back;
private float sw;
private float sh;

public void Start () {
	sw=Screen.width;
	sh=Screen.height;
	if(!back) back=GameObject.Find("background");
	back.guiTexture.pixelInset=new Rect(0,0,sw,sh);
}
public void Update () {
	sw=Screen.width;
	sh=Screen.height;
	back.guiTexture.pixelInset=new Rect(0,0,sw,sh);
}
}
