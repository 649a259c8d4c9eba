// Stand-in for the HOTween tweening library (not served by any registry): not its code. A tween
// moves the named Vector3 property of its target to the end value over its duration, eased out
// exponentially, advanced each frame by a runner object.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseOutExpo
	}

	public class TweenParms
	{
		internal Dictionary<string, object> props = new Dictionary<string, object> ();

		public TweenParms Prop (string p_propName, object p_endVal)
		{
			props [p_propName] = p_endVal;
			return this;
		}

		public TweenParms Ease (EaseType p_easeType)
		{
			return this;
		}
	}

	public class Tweener
	{
		internal object target;
		internal PropertyInfo property;
		internal Vector3 from, to;
		internal float duration, elapsed;
	}

	public class HOTween
	{
		static readonly List<Tweener> running = new List<Tweener> ();

		public static Tweener To (object p_target, float p_duration, TweenParms p_parms)
		{
			if (GameObject.Find ("HOTween") == null)
				new GameObject ("HOTween").AddComponent<Runner> ();
			Tweener last = null;
			foreach (KeyValuePair<string, object> p in p_parms.props) {
				PropertyInfo property = p_target.GetType ().GetProperty (p.Key);
				running.RemoveAll (t => t.target == p_target && t.property == property);
				last = new Tweener { target = p_target, property = property, from = (Vector3)property.GetValue (p_target), to = (Vector3)p.Value, duration = p_duration };
				running.Add (last);
			}
			return last;
		}

		class Runner : MonoBehaviour
		{
			void Update ()
			{
				foreach (Tweener t in running.ToArray ()) {
					t.elapsed += Time.deltaTime;
					float k = t.elapsed >= t.duration ? 1f : 1f - (float)System.Math.Pow (2, -10 * t.elapsed / t.duration);
					t.property.SetValue (t.target, Vector3.Lerp (t.from, t.to, k));
					if (t.elapsed >= t.duration)
						running.Remove (t);
				}
			}
		}
	}
}
