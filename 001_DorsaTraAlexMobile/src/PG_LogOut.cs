/*
 * Shows a busy logout page, then, only for a logged-in user who is neither a guest nor
 * NotLoggedIn, runs the session logout on a background task, passing this page.
 */
using System.Threading.Tasks;

using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	public class PG_LogOut : ALCBasePage
	{
		public PG_LogOut(object parameters = null)
		{
			Title = Definitions.Translation("TR-00064");
			Icon = "iconLogOut.png";
			IsBusyLoading(true);
			ALCUserType userType = App.Session.GetUserType();

			if (App.Session.UserIsLoggedIn() && userType != ALCUserType.Guest_User && userType != ALCUserType.NotLoggedIn)
			{
				Task.Run(() => {
					App.Session.LogOut(this);
				});
			}
		}
	}
}
