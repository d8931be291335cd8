// Stand-in for the Android runtime (Mono.Android): Android.App Activity, Application, Service, IntentService and the manifest attributes; the host drives their lifecycle through the Perform* entry points.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
	public class Application : ContextWrapper
	{
		public static Application Instance { get; } = new Application ();
		public static Context Context => Instance;
		public override Context ApplicationContext => this;
	}

	public class Activity : ContextWrapper
	{
		View contentView;
		readonly Window window = new Window ();

		public Activity () { }
		protected Activity (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>The intent the activity was started with (set by the host).</summary>
		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		/// <summary>The view the activity shows (SetContentView).</summary>
		public View ContentView => contentView;

		public ScreenOrientation RequestedOrientation { get; set; }
		public Window Window => window;
		public IWindowManager WindowManager => (IWindowManager) GetSystemService (WindowService);

		// ---- entry points for the host

		public void PerformCreate (Bundle savedInstanceState) => OnCreate (savedInstanceState);
		public void PerformResume () => OnResume ();
		public void PerformPause () => OnPause ();
		public void PerformNewIntent (Intent intent) => OnNewIntent (intent);
		public void PerformBackPressed () => OnBackPressed ();

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnNewIntent (Intent intent) { }

		/// <summary>Back closes the activity.</summary>
		public virtual void OnBackPressed () => Finish ();

		public virtual void OnRequestPermissionsResult (int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults) { }

		/// <summary>The host grants every permission asked for and answers OnRequestPermissionsResult on the UI thread.</summary>
		public void RequestPermissions (string[] permissions, int requestCode)
		{
			HostRuntime.Post (() => OnRequestPermissionsResult (requestCode, permissions, Array.ConvertAll (permissions, p => Permission.Granted)));
		}

		/// <summary>Closes the activity once (and the dialogs it shows); the host hears of it.</summary>
		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Dialog.DismissAll (this);
			HostRuntime.ActivityFinished?.Invoke (this);
		}

		/// <summary>The app goes to the background; the activity stays.</summary>
		public bool MoveTaskToBack (bool nonRoot) => true;

		public bool RequestWindowFeature (WindowFeatures featureId) => true;

		public virtual void SetContentView (View view) => contentView = view;

		public virtual void SetContentView (int layoutResID) => contentView = LayoutInflater.Inflate (this, layoutResID);

		public T FindViewById<T> (int id) where T : View => contentView?.FindViewById<T> (id);
	}

	public abstract class Service : ContextWrapper
	{
		protected Service () { }

		/// <summary>Entry point for the host when it starts the service.</summary>
		public void PerformCreate () => OnCreate ();

		public virtual void OnCreate () { }
	}

	public abstract class IntentService : Service
	{
		protected IntentService (string name) { Name = name; }

		public string Name { get; }

		/// <summary>Entry point for the host: one intent given to StartService.</summary>
		public void PerformHandleIntent (Intent intent) => OnHandleIntent (intent);

		protected abstract void OnHandleIntent (Intent intent);
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Name { get; set; }
		public string Theme { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions) { Actions = actions; }
		public string[] Actions { get; }
		public string[] Categories { get; set; }
	}
}
