// Stands in for the Android UI thread's synchronization context: awaits on the UI thread continue through HostRuntime's queue.
using System.Threading;
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Post queues via HostRuntime; Send runs inline on the UI thread, otherwise queues and waits.
    /// </summary>
    public sealed class UiThreadSynchronizationContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => HostRuntime.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (HostRuntime.OnUiThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                HostRuntime.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
