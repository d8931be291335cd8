// Stands in for the HockeyApp SDK (crash reporting and update checks against the HockeyApp service): registration does nothing, traces go to stderr.
using System;
using Android.App;
using Android.Content;

namespace HockeyApp
{
    public class CrashManagerListener
    {
        public virtual bool ShouldAutoUploadCrashes() => false;
    }

    public static class CrashManager
    {
        public static void Register(Context context, string appIdentifier, CrashManagerListener listener)
        {
        }
    }

    public static class UpdateManager
    {
        public static void Register(Activity activity, string appIdentifier)
        {
        }
    }

    public static class TraceWriter
    {
        public static void Initialize()
        {
        }

        public static void WriteTrace(object exception) => Console.Error.WriteLine("HockeyApp trace: " + exception);
    }
}
