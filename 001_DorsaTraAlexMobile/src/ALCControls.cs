using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// The web view the platform renders for web and video pages (PG_StoreLocator, PG_BarcodeDetail).
	/// </summary>
	public class ALCWebView : WebView
	{
	}

	/// <summary>
	/// Picker styled by its platform renderer.
	/// </summary>
	public class ALCPicker : Picker
	{
	}

	/// <summary>
	/// Button styled by its platform renderer (ALCButtonRenderer on Android).
	/// </summary>
	public class ALCButtonCustom : Button
	{
	}
}
