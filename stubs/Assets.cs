// Stand-ins for asset-store and sample scripts that no registry serves (character and camera
// controllers, flight and car AI, the NJG minimap, NGUI's sprite and tooltip): not their code.
// The project only switches these on and off, and reads or sets the few members declared here.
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
		public float alpha;
		public Vector3 onHoverScale;
		public bool isLooping;
		public Holoville.HOTween.TweenParms tweenParms = new Holoville.HOTween.TweenParms ();
		public Transform cachedTransform;

		protected virtual void Start ()
		{
			cachedTransform = transform;
		}
	}

	public class UIMapArrowBase : MonoBehaviour
	{
	}
}
