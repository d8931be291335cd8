/*
 * Xamarin.Forms page whose constructor sets only its title and icon.
 */
namespace DorsaTra.AlexMobile
{
	using Xamarin.Forms;

	public class PG_Signature : ContentPage
	{
		public PG_Signature(object parameters = null)
		{
			Title = "Signature";
			Icon = "iconSignature.png";
		}
	}
}
