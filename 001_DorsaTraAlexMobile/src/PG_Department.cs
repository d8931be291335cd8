/*
 * Defines a department page whose constructor only sets a translated title and an icon, ignoring
 * its parameters.
 */
using System.Net.Http;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	public class PG_Department : ContentPage
	{

		public PG_Department(object parameters=null)
		{

			Title = Definitions.Translation("TR-00014");
			Icon = "iconDepartment.png";




		}
	}
}
