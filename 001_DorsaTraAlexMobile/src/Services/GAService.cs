/*
 * Declares fixed event category names and the contract for reporting page views, events and
 * exceptions to an analytics service.
 */
using Xamarin.Forms;

namespace DorsaTra.AlexMobile.Services
{
  public struct GAEventCategory
  {
    /// <summary>
    /// The setters discard any value, so these properties always return their fixed strings.
    /// </summary>
    public static string Navigation { get { return "Navigation"; } set { } }
    public static string Category2  { get { return "Category2"; } set { } }
    public static string Category3  { get { return "Category3"; } set { } }
  }

  public interface IGAService
  {
    void Track_App_Page(string PageNameToTrack);
    void Track_App_Event(string GAEventCategory, string EventToTrack, string LabelToTrack, int NumberToTrack);
    void Track_App_Exception(string ExceptionMessageToTrack, bool isFatalException);
  }
}
