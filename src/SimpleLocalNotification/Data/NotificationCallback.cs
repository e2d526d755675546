/*
 * Plain holder pairing an integer Id with a Data string.
 */
using UnityEngine;


namespace SimpleLocalNotification.Data
{
	public class NotificationCallback
	{
		public int Id;
		public string Data;


	}
}
