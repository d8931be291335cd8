// Stands in for the Android Support Library v4 (Xamarin.Android.Support.v4): FragmentActivity is a plain Activity here.
namespace Android.Support.V4.App
{
    public class FragmentActivity : global::Android.App.Activity
    {
    }
}
