// Replacement for the EasyTouch plug-in (touch gestures): the host feeds the finger's position frame
// by frame, and each feed becomes On_TouchDown while the finger is down and On_TouchUp when it lifts,
// with the swipe direction from where the touch began to where it is now.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public Vector2 position;
		public EasyTouch.SwipeDirection swipe;
	}

	public class EasyTouch
	{
		public enum SwipeDirection { None, Left, Right, Up, Down }
		public delegate void TouchHandler(Gesture gesture);
		public static event TouchHandler On_TouchDown, On_TouchUp;
		static Vector2? start, last;

		/// <summary>The finger for this frame: its position while down, null once lifted.</summary>
		public static void Finger(Vector2? position)
		{
			if (position.HasValue)
			{
				if (!start.HasValue)
					start = position;
				last = position;
				if (On_TouchDown != null)
					On_TouchDown(Make(position.Value));
			}
			else if (last.HasValue)
			{
				Gesture up = Make(last.Value);
				start = last = null;
				if (On_TouchUp != null)
					On_TouchUp(up);
			}
		}

		static Gesture Make(Vector2 position)
		{
			Vector2 d = position - start.Value;
			SwipeDirection swipe = SwipeDirection.None;
			if (System.Math.Abs(d.x) >= System.Math.Abs(d.y) && d.x != 0)
				swipe = d.x < 0 ? SwipeDirection.Left : SwipeDirection.Right;
			else if (d.y != 0)
				swipe = d.y < 0 ? SwipeDirection.Down : SwipeDirection.Up;
			return new Gesture { position = position, swipe = swipe };
		}
	}
}
