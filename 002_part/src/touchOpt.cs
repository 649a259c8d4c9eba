/*
 * Drifts a numbered GUITexture to random screen spots, one glide after another, and reports clicks
 * to lookOn. A click only counts while LO.moving() is true: a matching option adds to LO.counC,
 * and LO.attack runs either way.
 */
using UnityEngine;

public class touchOpt : MonoBehaviour {
	private float x;
	private float y;
	private float w;
	private float h;
	private float newX;
	private float newY;
	private float StartTime;
	private bool move;
	private float initialX;
	private float initialY;
	private float v;
	public float dW;
	public float dH;
	public lookOn LO;
	public int option;
	// Use this for initialization
	void Start () {
		// With the object at the origin, pixelInset is measured from the screen's bottom-left
		// corner.
		transform.position = Vector3.zero;
		w = Screen.width/dW;
		h = Screen.height/dH;

		x = Random.Range (0, Screen.width - w);
		y = Random.Range (0, Screen.height - h);
		guiTexture.pixelInset = new Rect (x, y, w, h);


		// Integer Random.Range excludes the maximum, so each glide lasts 2 or 3 seconds.
		v = Random.Range (2, 4);
		nextMove ();
	}
	
	// Update is called once per frame
	void Update () {
		if(move){
			x = Mathf.Lerp(initialX, newX,(Time.time - StartTime) / v);
			y = Mathf.Lerp(initialY, newY,(Time.time - StartTime) / v);
			guiTexture.pixelInset = new Rect (x, y, w, h);
			// Only x is checked; x and y share the same t, so both end together, and a new glide
			// starts right away.
			if(Mathf.Approximately(x, newX)){
				move = false;
				nextMove();
			}
		}
	}
	void OnGUI(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.normal.textColor = Color.white;
		// Subtracting y turns the inset's upward y into GUI's downward y so the number follows the
		// texture.
		GUI.Label (new Rect (x/1.01f, Screen.height/1.175f - y, w, h), option+"");
	}

	void OnMouseDown(){
		if (LO.moving ()) {
						if (LO.solution == option)
								LO.counC++;
						LO.attack ();
				}
	}

	void nextMove(){
		move = true;
		StartTime = Time.time;
		v = Random.Range (2, 4);
		newX = Random.Range (0, Screen.width - w);
		newY = Random.Range (0, Screen.height - h);
		initialX = x;
		initialY = y;
	}
}
