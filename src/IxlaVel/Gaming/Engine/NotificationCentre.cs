using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
	/// <summary>
	/// A notification: who sent it, the function it names and the data it carries.
	/// </summary>
	public class Notification
	{
		public Component sender;
		public string name;
		public object data;

		public Notification(Component sender, string name, object data)
		{
			this.sender = sender;
			this.name = name;
			this.data = data;
		}
	}

	/// <summary>
	/// No code registers listeners: a notification calls the function it names, with the
	/// notification, on every active object of the scene that has it.
	/// </summary>
	public static class NotificationCentre
	{
		public static void PostNotification(Notification notification)
		{
			foreach (GameObject listener in Object.FindObjectsOfType<GameObject>())
			{
				listener.SendMessage(notification.name, notification, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
