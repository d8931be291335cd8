// Stand-in for the Android runtime (Mono.Android): the host's side of it (what the Android system does for an app), set by stubs/AndroidHost or by tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Content;

namespace Android.App
{
	public static class HostRuntime
	{
		/// <summary>Context.StartActivity(intent) hands the intent here.</summary>
		public static Action<Context, Intent> ActivityStarter;
		/// <summary>Context.StartService(intent).</summary>
		public static Action<Context, Intent> ServiceStarter;
		/// <summary>Activity.Finish().</summary>
		public static Action<Activity> ActivityFinished;

		static string filesDir;

		/// <summary>The app's files folder (Context.FilesDir); default: a folder under the temp path.</summary>
		public static string FilesDir {
			get {
				filesDir = filesDir ?? Path.Combine (Path.GetTempPath (), "alexmobile-files");
				Directory.CreateDirectory (filesDir);
				return filesDir;
			}
			set { filesDir = value; }
		}

		/// <summary>Managed thread id of the UI thread (the host's loop thread); 0 = not set.</summary>
		public static int UiThreadId;

		/// <summary>The device's network is up (NetworkInfo.IsConnected); the host's <c>network off|on</c> sets it.</summary>
		public static bool NetworkConnected = true;

		static readonly Queue<Action> pending = new Queue<Action> ();

		/// <summary>True when the calling thread is the UI thread, or no UI thread is set.</summary>
		public static bool OnUiThread => UiThreadId == 0 || UiThreadId == Thread.CurrentThread.ManagedThreadId;

		/// <summary>Queues an action to the UI thread (thread-safe).</summary>
		public static void Post (Action action)
		{
			lock (pending) {
				pending.Enqueue (action);
				Monitor.PulseAll (pending);
			}
		}

		/// <summary>Runs every queued action (and those they queue) on the calling thread; returns how many ran.</summary>
		public static int RunPending ()
		{
			int n = 0;
			while (true) {
				Action a;
				lock (pending) {
					if (pending.Count == 0)
						return n;
					a = pending.Dequeue ();
				}
				a ();
				n++;
			}
		}

		/// <summary>Blocks until something is queued or the timeout passes; true if something is queued.</summary>
		public static bool WaitPending (int timeoutMs)
		{
			lock (pending) {
				if (pending.Count == 0)
					Monitor.Wait (pending, timeoutMs);
				return pending.Count > 0;
			}
		}

		internal static void Start (Context context, Intent intent, Action<Context, Intent> starter) => starter?.Invoke (context, intent);
	}
}
