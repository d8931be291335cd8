/*
 * Reports app usage to Google Analytics on Android. The Xamarin.Forms DependencyService serves
 * this class for IGAService. Initialize_NativeGAS must run once with an Android Context to create
 * the tracker, and every Track_ method then sends one hit through that tracker.
 */
using Android.Content;
using Android.Gms.Analytics;
using DorsaTra.AlexMobile.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(DorsaTra.AlexMobile.Android.Services.GAService))]

namespace DorsaTra.AlexMobile.Android.Services
{
    /// <summary>
    /// Sends page views, events and exceptions to Google Analytics through the tracker that
    /// Initialize_NativeGAS creates.
    /// </summary>
    public class GAService : IGAService
    {
        public const string TrackingId = "YOUR_GA_TRACKING_ID";

        /// <summary>
        /// Stays null until Initialize_NativeGAS runs, so any Track_ method called before then
        /// throws NullReferenceException.
        /// </summary>
        Tracker tracker;

        /// <summary>
        /// The instance DependencyService hands out for IGAService.
        /// </summary>
        public static GAService GetGASInstance()
        {
            // DependencyService keeps one shared instance by default, so the tracker set on it
            // here is the one the shared code also uses.
            return (GAService)DependencyService.Get<IGAService>();
        }

        public void Initialize_NativeGAS(Context appContext)
        {
            tracker = GoogleAnalytics.GetInstance(appContext).NewTracker(TrackingId);
        }

        public void Track_App_Page(string PageNameToTrack)
        {
            // The screen name stays set on the tracker, so later hits such as events also carry
            // this page until it is set again.
            tracker.SetScreenName(PageNameToTrack);
            tracker.Send(new HitBuilders.ScreenViewBuilder().Build());
        }

        public void Track_App_Event(string GAEventCategory, string EventToTrack, string LabelToTrack, int NumberToTrack)
        {
            tracker.Send(new HitBuilders.EventBuilder()
                .SetCategory(GAEventCategory)
                .SetAction(EventToTrack)
                .SetLabel(LabelToTrack)
                .SetValue(NumberToTrack)
                .Build());
        }

        public void Track_App_Exception(string ExceptionMessageToTrack, bool isFatalException)
        {
            tracker.Send(new HitBuilders.ExceptionBuilder()
                .SetDescription(ExceptionMessageToTrack)
                .SetFatal(isFatalException)
                .Build());
        }
    }
}
