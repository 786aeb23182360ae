// STAND-IN for the Unity player's Java side: UnitySendMessage delivers a native callback to the
// named active object as a message with one string, as Unity does.
using UnityEngine;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static void UnitySendMessage (string gameObject, string methodName, string message)
		{
			GameObject receiver = GameObject.Find (gameObject);
			if (receiver == null)
				Debug.Log ("UnitySendMessage: no object " + gameObject);
			else
				receiver.SendMessage (methodName, message, SendMessageOptions.RequireReceiver);
		}
	}
}
