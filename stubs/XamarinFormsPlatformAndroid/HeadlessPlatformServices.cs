// Stands in for Xamarin.Forms' Android platform services: the UI thread is HostRuntime's queue, there is no screen to draw on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal class HeadlessPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        // A timer only referenced by its own callback could be collected before it fires.
        static readonly HashSet<Timer> timers = new HashSet<Timer>();

        public bool IsInvokeRequired => HostRuntime.UiThreadId != 0 && Environment.CurrentManagedThreadId != HostRuntime.UiThreadId;

        /// <summary>
        /// The theme is always Light here, while the Android platform reads it from the night mode
        /// in the device configuration.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => HostRuntime.Post(action);

        public Ticker CreateTicker() => new HeadlessTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 22;
                case NamedSize.Caption: return 12;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(Path.Combine(HostRuntime.FilesDir, ".isolated-storage"));

        public void OpenUriAction(Uri uri)
        {
            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString()));
            intent.AddFlags(ActivityFlags.NewTask);
            Forms.Context.StartActivity(intent);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => HostRuntime.Post(() =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                    return;
                }
                lock (timers)
                    timers.Remove(timer);
                timer.Dispose();
            }));
            lock (timers)
                timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        // As on Android, Forms cannot end the process; the activity stays.
        public void QuitApplication() => Console.WriteLine("Xamarin.Forms: QuitApplication is not supported on Android");

        /// <summary>A plain measure: a line of text at the element's font size, or a fixed box.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.Placeholder;
            if (view is Entry entry && !string.IsNullOrEmpty(entry.Text))
                text = entry.Text;
            double fontSize = (view as IFontElement)?.FontSize ?? 14;
            if (fontSize <= 0)
                fontSize = 14;
            double width = text == null ? 40 : Math.Max(1, text.Length) * fontSize * 0.6;
            double height = fontSize * 1.4;
            if (!double.IsInfinity(widthConstraint) && width > widthConstraint)
            {
                height *= Math.Ceiling(width / Math.Max(1, widthConstraint));
                width = widthConstraint;
            }
            return new SizeRequest(new Size(width, height));
        }
    }

    /// <summary>Animations are off on this device, so Forms finishes each one at once.</summary>
    internal class HeadlessTicker : Ticker
    {
        public override bool SystemEnabled => false;

        protected override void EnableTimer() => HostRuntime.Post(SendFinish);

        protected override void DisableTimer()
        {
        }
    }

    /// <summary>The screen of the Android stand-in's display.</summary>
    internal class HeadlessDeviceInfo : DeviceInfo
    {
        readonly global::Android.Util.DisplayMetrics metrics = global::Android.Content.Res.Resources.System.DisplayMetrics;

        public override Size PixelScreenSize => new Size(metrics.WidthPixels, metrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);

        public override double ScalingFactor => metrics.Density;
    }

    internal class HeadlessResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// The dictionary is always empty, while the Android provider fills it with the
        /// Device.Styles text styles, so those keys are missing here.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>The application's isolated store: a folder under the app's files folder.</summary>
    internal class FolderStorage : IIsolatedStorageFile
    {
        readonly string root;

        public FolderStorage(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
