// Stand-in for the Android runtime (Mono.Android): notifications (Notification, its Builder, NotificationManager keeping the posted ones) and PendingIntent.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Service.Notification;

namespace Android.App
{
	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16,
	}

	public class Notification : Java.Lang.Object
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";

		public PendingIntent ContentIntent;
		public Bundle Extras = new Bundle ();
		public NotificationFlags Flags;
		public int Icon;

		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification ();

			public Builder (Context context) { }

			public Builder SetSmallIcon (int icon) { n.Icon = icon; return this; }
			public Builder SetContentTitle (string title) { n.Extras.PutString (ExtraTitle, title); return this; }
			public Builder SetContentText (string text) { n.Extras.PutString (ExtraText, text); return this; }
			public Builder SetContentIntent (PendingIntent intent) { n.ContentIntent = intent; return this; }
			/// <summary>
			/// The light settings are dropped here, whereas Android stores the colour and on/off
			/// times in the notification for the device LED.
			/// </summary>
			public Builder SetLights (int argb, int onMs, int offMs) => this;

			public Builder SetAutoCancel (bool autoCancel)
			{
				n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel;
				return this;
			}

			public Notification Build ()
			{
				var copy = (Notification) n.MemberwiseClone ();
				copy.Extras = new Bundle (n.Extras);
				return copy;
			}
		}
	}

	/// <summary>The status bar: keeps the posted notifications, one per (tag, id).</summary>
	public class NotificationManager : Java.Lang.Object
	{
		readonly List<StatusBarNotification> active = new List<StatusBarNotification> ();

		public void Notify (int id, Notification notification) => Notify (null, id, notification);

		public void Notify (string tag, int id, Notification notification)
		{
			lock (active) {
				active.RemoveAll (s => s.Id == id && s.Tag == tag);
				active.Add (new StatusBarNotification (tag, id, notification));
			}
		}

		public void Cancel (int id) => Cancel (null, id);

		public void Cancel (string tag, int id)
		{
			lock (active)
				active.RemoveAll (s => s.Id == id && s.Tag == tag);
		}

		public void CancelAll ()
		{
			lock (active)
				active.Clear ();
		}

		public StatusBarNotification[] GetActiveNotifications ()
		{
			lock (active)
				return active.ToArray ();
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 0x40000000,
		NoCreate = 0x20000000,
		CancelCurrent = 0x10000000,
		UpdateCurrent = 0x08000000,
	}

	/// <summary>An intent kept for later (a notification's tap): one per (component, action, data, request code), as Android keeps them.</summary>
	public class PendingIntent : Java.Lang.Object
	{
		static readonly Dictionary<string, PendingIntent> kept = new Dictionary<string, PendingIntent> ();

		readonly Context context;
		bool canceled;
		readonly PendingIntentFlags flags;

		PendingIntent (Context context, Intent intent, PendingIntentFlags flags)
		{
			this.context = context;
			Intent = intent;
			this.flags = flags;
		}

		/// <summary>The intent it starts (a copy of the one given).</summary>
		public Intent Intent { get; private set; }

		/// <summary>
		/// NoCreate is ignored here, so a missing entry is always made; Android returns null
		/// instead of creating one when that flag is set.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			var key = intent.ComponentType + "|" + intent.Action + "|" + intent.Data + "|" + requestCode;
			lock (kept) {
				kept.TryGetValue (key, out var old);
				if (old != null && (flags & PendingIntentFlags.CancelCurrent) != 0)
					old.Cancel ();
				else if (old != null && !old.canceled) {
					if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
						old.Intent = new Intent (intent) { Flags = old.Intent.Flags };
					return old;
				}
				return kept [key] = new PendingIntent (context, new Intent (intent), flags);
			}
		}

		public void Cancel () => canceled = true;

		/// <summary>Starts the kept intent.</summary>
		public void Send ()
		{
			if (canceled)
				throw new CanceledException ();
			if ((flags & PendingIntentFlags.OneShot) != 0)
				canceled = true;
			context.StartActivity (new Intent (Intent));
		}

		public class CanceledException : Exception { }
	}
}
