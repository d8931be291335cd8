// The ids of the resources under Resources/, as the Android build generates them.
namespace DorsaTra.AlexMobile.Android
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int Icon = 0x7f020000;
            public const int ic_app_logo = 0x7f020001;
        }

        public partial class Id
        {
            public const int border = 0x7f040000;
            public const int clearButton = 0x7f040001;
            public const int signature = 0x7f040002;
        }

        public partial class Layout
        {
            public const int signature_capture = 0x7f030000;
        }
    }
}
