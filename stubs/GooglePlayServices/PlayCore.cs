// Stands in for Google Play Core's in-app updates (Xamarin.Google.Android.Play.Core): the store's answer for this app is
// the version code it lists, the host's setting ALEX_STORE_VERSION (an integer; unset: none, 0).
using System;
using Android.Content;

namespace Xamarin.Google.Android.Play.Core.AppUpdate
{
    public interface IAppUpdateManager
    {
        Tasks.Task AppUpdateInfo { get; }
    }

    public static class AppUpdateManagerFactory
    {
        public static IAppUpdateManager Create(Context context) => new StoreUpdateManager();

        class StoreUpdateManager : IAppUpdateManager
        {
            public Tasks.Task AppUpdateInfo
            {
                get
                {
                    int listed;
                    int.TryParse(Environment.GetEnvironmentVariable("ALEX_STORE_VERSION"), out listed);
                    return new Tasks.Task(new AppUpdateInfo(listed));
                }
            }
        }
    }

    public class AppUpdateInfo : Java.Lang.Object
    {
        readonly int availableVersionCode;

        public AppUpdateInfo(int availableVersionCode) { this.availableVersionCode = availableVersionCode; }

        public int AvailableVersionCode() => availableVersionCode;
    }
}

namespace Xamarin.Google.Android.Play.Core.Tasks
{
    /// <summary>A task of the store's: here it has its result when it is made.</summary>
    public class Task : Java.Lang.Object
    {
        public Task(Java.Lang.Object result) { Result = result; }

        public Java.Lang.Object Result { get; }
    }

    public static class Tasks
    {
        public static Java.Lang.Object Await(Task task) => task.Result;
    }
}
