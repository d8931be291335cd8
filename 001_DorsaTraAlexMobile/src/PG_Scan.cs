/*
 * Scan page that only sets its title and tab icon; it adds no content.
 */
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	public class PG_Scan : ContentPage
	{
		public PG_Scan (object parameters = null)
		{
			Title = "Scan";
			Icon = (FileImageSource) "iconScan.png"; 
		}
	}
}
