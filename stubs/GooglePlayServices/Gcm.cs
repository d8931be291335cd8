// Stands in for Google Play services GCM (Xamarin.GooglePlayServices.Gcm): the host hands push messages to the listener service, whatever the topic.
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

        public static GcmPubSub GetInstance(Context context) => instance;

        public void Subscribe(string registrationToken, string topic, Bundle extras)
        {
        }
    }
}
