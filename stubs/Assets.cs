// Stand-ins for asset-store and sample scripts that no registry serves (character and camera
// controllers, flight and car AI, the NJG minimap, NGUI's sprite and tooltip): not their code.
// The project only switches these on and off, and reads or sets the few members declared here;
// the car driver drives its body forward, and a map icon fades out after its item's delay.
using System.Collections;
using UnityEngine;

public class BotControlScript : MonoBehaviour
{
}

public class ThirdPersonCamera : MonoBehaviour
{
}

public class ThirdPersonCameraP : MonoBehaviour
{
}

public class CameraCollision : MonoBehaviour
{
}

public class CarCameras : MonoBehaviour
{
}

public class FlightSim : MonoBehaviour
{
}

public class AIDriverController : MonoBehaviour
{
	public float topSpeed = 5f;

	void FixedUpdate ()
	{
		if (!rigidbody.isKinematic)
			rigidbody.velocity = transform.forward * topSpeed;
	}
}

public class AIRespawnController : MonoBehaviour
{
}

public class NJGMapItem : MonoBehaviour
{
	public float fadeOutAfterDelay;
	public string content;
}

public class UISprite : MonoBehaviour
{
	public float alpha { get; set; }
}

public static class UICustomTooltip
{
	internal static string shown;

	public static void Show (string text)
	{
		shown = text;
	}

	public static void Hide ()
	{
		shown = null;
	}
}

namespace NJG
{
	public class UIMapIconBase : MonoBehaviour
	{
		public NJGMapItem item;
		public float alpha = 1f;
		public Vector3 onHoverScale = new Vector3 (1.2f, 1.2f, 1.2f);
		public bool isLooping;
		public Holoville.HOTween.TweenParms tweenParms = new Holoville.HOTween.TweenParms ();
		public Transform cachedTransform;

		protected virtual void Start ()
		{
			cachedTransform = transform;
			if (item.fadeOutAfterDelay > 0f)
				StartCoroutine (FadeOut ());
		}

		IEnumerator FadeOut ()
		{
			yield return new WaitForSeconds (item.fadeOutAfterDelay);
			while (alpha > 0f) {
				alpha = Mathf.Clamp (alpha - Time.deltaTime, 0f, 1f);
				yield return null;
			}
		}
	}

	public class UIMapArrowBase : MonoBehaviour
	{
	}
}
