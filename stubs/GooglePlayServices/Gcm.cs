// Stands in for Google Play services GCM (Xamarin.GooglePlayServices.Gcm): the host hands push messages to the listener service; topic subscriptions are kept.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.Gms.Gcm
{
    /// <summary>The service GCM delivers a push message to; the host calls OnMessageReceived.</summary>
    public abstract class GcmListenerService : global::Android.App.Service
    {
        public virtual void OnMessageReceived(string from, Bundle data)
        {
        }
    }

    public class GcmPubSub
    {
        static readonly GcmPubSub instance = new GcmPubSub();
        readonly List<string> topics = new List<string>();

        public static GcmPubSub GetInstance(Context context) => instance;

        /// <summary>The topics subscribed to, in order.</summary>
        public IReadOnlyList<string> Topics
        {
            get
            {
                lock (topics)
                    return topics.ToArray();
            }
        }

        public void Subscribe(string registrationToken, string topic, Bundle extras)
        {
            lock (topics)
                if (!topics.Contains(topic))
                    topics.Add(topic);
        }
    }
}
