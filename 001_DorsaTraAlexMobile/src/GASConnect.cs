/*
 * Static helpers that pass page visits, events and exceptions to the IGAService implementation
 * resolved through Xamarin.Forms DependencyService. They keep no state, and each call looks the
 * service up again, so callers need no setup or call order here.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;
using DorsaTra.AlexMobile.Services;

namespace DorsaTra.AlexMobile
{
	public class GASConnect
	{

		//Log a Page visit
		public static void Track_App_Page(string PageNameToTrack) {
			DependencyService.Get<IGAService> ().Track_App_Page (PageNameToTrack);
		}
			
		//Log an Event
		public static void Track_App_Event(string GAEventCategory, string EventToTrack, string LabelToTrack, int NumberToTrack) {
			DependencyService.Get<IGAService> ().Track_App_Event (GAEventCategory, EventToTrack, LabelToTrack, NumberToTrack);
		}

		/// <summary>
		/// isFatalException is passed through unchanged, so the service decides how to treat fatal
		/// and non-fatal reports.
		/// </summary>
		public static void Track_App_Exception(string ExceptionMessageToTrack, bool isFatalException) {
			DependencyService.Get<IGAService> ().Track_App_Exception (ExceptionMessageToTrack, isFatalException);
		}

	}
}
