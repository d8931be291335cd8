// Stands in for Xamarin.Forms.Platform.Android's Forms class: Init installs the headless Forms platform (no Android UI).
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static event EventHandler<ViewInitializedEventArgs> ViewInitialized;

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            // Android's UI thread has a synchronization context; the host's loop thread gets one here.
            if (HostRuntime.UiThreadId == Environment.CurrentManagedThreadId && SynchronizationContext.Current == null)
                SynchronizationContext.SetSynchronizationContext(new UiThreadSynchronizationContext());
            if (IsInitialized)
                return;
            Device.PlatformServices = new HeadlessPlatformServices();
            Device.Info = new HeadlessDeviceInfo();
            // The idiom is always Phone here, while the Android Forms.Init chooses it from the
            // device configuration and sets Tablet on large screens.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HeadlessResourcesProvider>();
            IsInitialized = true;
        }

        internal static void SendViewInitialized(VisualElement view, global::Android.Views.View nativeView)
        {
            ViewInitialized?.Invoke(view, new ViewInitializedEventArgs { View = view, NativeView = nativeView });
        }
    }

    public class ViewInitializedEventArgs : EventArgs
    {
        public VisualElement View { get; internal set; }

        public global::Android.Views.View NativeView { get; internal set; }
    }
}
