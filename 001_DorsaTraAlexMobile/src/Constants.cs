/*
 * Declares the app's shared enumerations: platform, user kind, order line kind, language, sell
 * direction, environment choice and cylinder flag action. The custom settings field positions are
 * nested inside Constants.
 */
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
  #region Constants
  /// <summary>
  /// Members here have no explicit values, so they number from 0 in declaration order; reordering
  /// or inserting members changes any integer already stored or compared.
  /// </summary>
  public enum ALCMobileOS                       { iOS, Android }
  public enum ALCUserType                       { NotLoggedIn, Guest_User, End_User, DepotClerk_User, ALC_ESR_User, OffLine_User }
  public enum ALCOrderLineItemType              { Gas, HardGoods, Return, Sold }
  public enum ALCLanguage                       { En, Fr, Tr }
  public enum ALCDCUSellType                    { Return, Sell}

  public enum EnvironmentSelectAction           { Production, Sandbox, CustomLink, Cancel }
  public enum CylinderFlagAction                { Cancel, Damaged, AlmostEmptyAndReorder, Reorder }
  #endregion

  public static class Constants
  {
    /// <summary>
    /// Positions of the fields in the "[[!]]"-joined custom settings string; ALC_total_fields is their count.
    /// </summary>
    public enum ALCCustomDataSiteFields         { ALC_home_image_url, ALC_home_caption, ALC_home_text, ALC_home_image_link_sfdc, ALC_terms_of_service_url, ALC_privacy_policy_url, ALC_total_fields }
  }
}
