// Stand-in for the Plugin.Media package (Xam.Plugin.Media): the camera is the host, which hands back a picture file through CrossMedia.PhotoProvider.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class MediaFile
    {
        public MediaFile(string path) { Path = path; }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);
    }
}

namespace Plugin.Media
{
    public class CrossMedia
    {
        // Set by the host: takes a picture and returns its file path, or null when the user cancels.
        public static Func<StoreCameraMediaOptions, Task<string>> PhotoProvider;

        public static CrossMedia Current { get; } = new CrossMedia();

        public Task Initialize() => Task.CompletedTask;

        public bool IsCameraAvailable => PhotoProvider != null;

        public bool IsTakePhotoSupported => PhotoProvider != null;

        public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            if (PhotoProvider == null)
                throw new NotSupportedException("No camera available.");
            var path = await PhotoProvider(options);
            return path == null ? null : new MediaFile(path);
        }
    }
}
