// Stands in for Google Analytics (Xamarin.GooglePlayServices.Analytics): trackers take the hits they are sent and upload them nowhere (no Google servers here).
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
    public class GoogleAnalytics
    {
        static readonly GoogleAnalytics instance = new GoogleAnalytics();

        public static GoogleAnalytics GetInstance(Context context) => instance;

        /// <summary>
        /// The tracking ID is ignored here; a real tracker puts it on every hit it sends.
        /// </summary>
        public Tracker NewTracker(string trackingId) => new Tracker();
    }

    public class Tracker
    {
        internal Tracker()
        {
        }

        public void SetScreenName(string screenName)
        {
        }

        /// <summary>
        /// The hit is dropped here, whereas the real Tracker queues it and dispatches it to Google
        /// Analytics.
        /// </summary>
        public void Send(IDictionary<string, string> hit)
        {
        }
    }

    public static class HitBuilders
    {
        public class HitBuilder
        {
            protected readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

            protected HitBuilder(string hitType)
            {
                Fields["&t"] = hitType;
            }

            public IDictionary<string, string> Build() => new Dictionary<string, string>(Fields);
        }

        public class ScreenViewBuilder : HitBuilder
        {
            public ScreenViewBuilder() : base("screenview")
            {
            }
        }

        public class EventBuilder : HitBuilder
        {
            public EventBuilder() : base("event")
            {
            }

            public EventBuilder SetCategory(string category) { Fields["&ec"] = category; return this; }

            public EventBuilder SetAction(string action) { Fields["&ea"] = action; return this; }

            public EventBuilder SetLabel(string label) { Fields["&el"] = label; return this; }

            public EventBuilder SetValue(long value) { Fields["&ev"] = value.ToString(); return this; }
        }

        public class ExceptionBuilder : HitBuilder
        {
            public ExceptionBuilder() : base("exception")
            {
            }

            public ExceptionBuilder SetDescription(string description) { Fields["&exd"] = description; return this; }

            public ExceptionBuilder SetFatal(bool fatal) { Fields["&exf"] = fatal ? "1" : "0"; return this; }
        }
    }
}
