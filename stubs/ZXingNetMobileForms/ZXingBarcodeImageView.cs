// Stand-in for the ZXing.Net.Mobile.Forms package's ZXingBarcodeImageView: ZXing.Net encodes the value, the view shows it as a BMP image.
using System.IO;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        BarcodeFormat barcodeFormat = BarcodeFormat.QR_CODE;
        string barcodeValue;

        /// <summary>
        /// Plain properties that render when set, unlike the package's view, whose format, value
        /// and options are bindable properties; here a new BarcodeOptions is not drawn until the
        /// value or format is set again.
        /// </summary>
        public BarcodeFormat BarcodeFormat
        {
            get => barcodeFormat;
            set { barcodeFormat = value; Render(); }
        }

        public EncodingOptions BarcodeOptions { get; set; } = new EncodingOptions();

        public string BarcodeValue
        {
            get => barcodeValue;
            set { barcodeValue = value; Render(); }
        }

        void Render()
        {
            if (string.IsNullOrEmpty(barcodeValue))
            {
                Source = null;
                return;
            }
            var matrix = new MultiFormatWriter().encode(barcodeValue, barcodeFormat, BarcodeOptions.Width, BarcodeOptions.Height, BarcodeOptions.Hints);
            var bmp = ToBmp(matrix);
            Source = ImageSource.FromStream(() => new MemoryStream(bmp));
        }

        // A 24-bit bottom-up BMP: black for set modules, white for the rest.
        static byte[] ToBmp(BitMatrix matrix)
        {
            int width = matrix.Width, height = matrix.Height, stride = (width * 3 + 3) & ~3;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write((byte)'B'); writer.Write((byte)'M');
            writer.Write(54 + stride * height); writer.Write(0); writer.Write(54);
            writer.Write(40); writer.Write(width); writer.Write(height);
            writer.Write((short)1); writer.Write((short)24);
            writer.Write(0); writer.Write(stride * height); writer.Write(2835); writer.Write(2835); writer.Write(0); writer.Write(0);
            var row = new byte[stride];
            for (int y = height - 1; y >= 0; y--)
            {
                for (int x = 0; x < width; x++)
                {
                    byte shade = matrix[x, y] ? (byte)0 : (byte)255;
                    row[x * 3] = row[x * 3 + 1] = row[x * 3 + 2] = shade;
                }
                writer.Write(row);
            }
            writer.Flush();
            return stream.ToArray();
        }
    }
}
