/*
 * Stores user and org session details in a local SQLite file through sqlite-net. UserDatabase
 * opens one connection for the given path when it is constructed. UserInfo maps to a table keyed
 * by ID.
 */
using SQLite;

namespace DorsaTra.AlexMobile
{
  public class UserDatabase
  {
    /// <summary>
    /// The connection is created once in the constructor and reused by every call.
    /// </summary>
    readonly SQLiteConnection database;

    public UserDatabase(string dbPath)
    {
      database = new SQLiteConnection(dbPath);
    }

    public UserInfo GetUserInfo(int id)
    {
      // First throws when no row has this ID, so callers must save a user before reading it.
      return database.Table<UserInfo>().Where(i => i.ID == id).First();
    }

    public int SaveUser(UserInfo userInfo)
    {
        // Replaces any existing row with the same ID instead of adding a duplicate, and returns
        // the number of rows affected.
        return database.InsertOrReplace(userInfo);
    }
  }

  public class UserInfo
  {
    /// <summary>
    /// Because ID is the primary key, saving a UserInfo with an ID that already exists replaces
    /// that stored row.
    /// </summary>
    [PrimaryKey]
    public int  ID                    { get; set; }

    public string accessibilityMode   { get; set; }
    public string ClientId            { get; set; }
    public string ClientSecret        { get; set; }
    public string CustomEnvironmentUrl{ get; set; }
    public string EnvironmentType     { get; set; }
    public string RedirectUrl         { get; set; }
    public string RefreshToken        { get; set; }
    public string ServerUrl           { get; set; }
    public string SessionId           { get; set; }
    public string currencySymbol      { get; set; }
    /// <summary>
    /// All the org, session and user details below are stored as strings, including numeric-looking
    /// ones such as sessionSecondsValid, so callers must parse them.
    /// </summary>
    public string orgAttachmentFileSizeLimit { get; set; }
    public string orgDefaultCurrencyCode { get; set; }
    public string prgDisallowHtmlAttachments { get; set; }
    public string orgHasPersonAccounts{ get; set; }
    public string organizationId      { get; set; }
    public string organizationMultiCurrency { get; set; }
    public string organizationName    { get; set; }
    public string profileId           { get; set; }
    public string roleId              { get; set; }
    public string sessionSecondsValid { get; set; }
    public string userDefaultCurrencyIsoCode { get; set; }
    public string userEmail           { get; set; }
    public string userFullName        { get; set; }
    public string userId              { get; set; }
    public string userLanguage        { get; set; }
    public string userLocale          { get; set; }
    public string userName            { get; set; }
    public string userTimeZone        { get; set; }
    public string userType            { get; set; }
    public string userUiSkin          { get; set; }
  }
}
