/*
 * Blends the skybox material's _Blend value from 0 to 1, or from 1 back to 0, over 40 seconds.
 * fade and fadeBack start the blends, and other code reaches them through the static FS instance.
 */
using UnityEngine;

public class fadeSky : MonoBehaviour {


		public static fadeSky FS;

		public Material skyBox;

		private float blend;

		private float StartTime;

		private bool StartBlend = false;
		private bool EndBlend = false;


	void Awake(){
	FS = this;
}

	// Use this for initialization
	void Start () {
		skyBox.SetFloat("_Blend", 0f);
	}
	
	// Update is called once per frame
	void Update () {
	 
		// linear blend
	if(StartBlend == true)
	{
			// Mathf.Lerp clamps its fraction, so 20 seconds after fade() blend is 0.5, and from 40
			// seconds on it is exactly 1, which stops this blend.
			blend =	Mathf.Lerp(0f, 1f, (Time.time - StartTime)/40f);
		skyBox.SetFloat("_Blend", blend);
			if(blend==1){
				
				StartBlend = false;
			}
	}
		if(EndBlend == true)
	{
			blend =	Mathf.Lerp(1f, 0f, (Time.time - StartTime)/40f);
			skyBox.SetFloat("_Blend", blend);
			if(blend==0){
				EndBlend = false;
			}
	}
	}
	
	public void fade()
	{
		StartTime = Time.time;
		StartBlend = true;
		
	}
	
	public void fadeBack()
	{
		StartTime = Time.time;
		EndBlend = true;
		
	}
}
