// Stands in for Google Play services Instance ID (Xamarin.GooglePlayServices.Iid): the token is a per-install id kept in the app's files folder.
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Gms.Gcm.Iid
{
    public abstract class InstanceIDListenerService : global::Android.App.Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }

    public class InstanceID
    {
        static readonly object locker = new object();

        InstanceID(string id)
        {
            Id = id;
        }

        public string Id { get; }

        /// <summary>The install's instance id, made on first use and kept in the files folder.</summary>
        public static InstanceID GetInstance(Context context)
        {
            lock (locker)
            {
                string path = Path.Combine(HostRuntime.FilesDir, "gcm_instance_id");
                if (!File.Exists(path))
                    File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                return new InstanceID(File.ReadAllText(path).Trim());
            }
        }

        /// <summary>The registration token of this install for a sender (authorizedEntity).</summary>
        public string GetToken(string authorizedEntity, string scope, Bundle extras) => Id + ":" + authorizedEntity;
    }
}
