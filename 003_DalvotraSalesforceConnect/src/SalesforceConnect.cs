/*
 * Declares the shared contracts and value sets for a Salesforce client. ISalesforceUser holds the
 * OAuth client settings, the chosen environment and the session data for one signed-in account.
 * IPlatformAdapter is the per-platform piece that supplies a login UI and saves, loads and clears
 * that account. The enums name values used for message headers, describe-layout and field results,
 * SOQL filters, fault status codes and the outcome kinds a SoapPod request reports.
 * GetUsernameAsyncFunc gives the signature for an async lookup that turns a string dictionary into
 * a GetUserInfoResult. Only declarations appear here; behavior lives in the types that implement
 * or use them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Threading;
using System.Linq;

namespace Dalvotra.SalesforceConnect
{
    // ~~~~~ INTERFACES ~~~~~~
    public interface ISalesforceUser
    {
        /// <summary>
        /// ClientId, ClientSecret and RedirectUrl are the OAuth client settings, while SessionId,
        /// ServerUrl and RefreshToken below hold the session state that signing in produces.
        /// </summary>
        string ClientId { get; set; }
        string ClientSecret { get; set; }
        string RedirectUrl { get; set; }
        /// <summary>
        /// default(SalesforceEnvironment) is Production, the first member, so an account whose
        /// environment was never assigned reads as Production.
        /// </summary>
        SalesforceEnvironment EnvironmentType { get; set; }
        string CustomEnvironmentUrl { get; set; }
        string SessionId { get; set; }
        string ServerUrl { get; set; }
        string RefreshToken { get; set; }
        /// <summary>
        /// Caches the same GetUserInfoResult type that a GetUsernameAsyncFunc produces.
        /// </summary>
        GetUserInfoResult UserInfo { get; set; }

        /// <summary>
        /// Turns the account into a single string; the interface fixes no format, so any code
        /// reading saved text must match the implementer's choice.
        /// </summary>
        string Serialize();

        /// <summary>
        /// Holds extra values keyed by name beyond the typed properties; the string indexer below
        /// offers keyed get and set, and the contract does not require the two to share storage.
        /// </summary>
        Dictionary<string, object> otherFieldsDictionary { get; set; }
        object this[string fieldDictionaryKey] { get; set; }
    }

    /// <summary>
    /// Each platform implements this to own login UI and account persistence, so shared code can
    /// store and restore an ISalesforceUser without touching platform storage itself.
    /// </summary>
    public interface IPlatformAdapter
    {
        /// <summary>
        /// Settable reference to the SalesForceConnectAuthenticate instance the adapter works with,
        /// so the two can be wired together after construction.
        /// </summary>
        SalesForceConnectAuthenticate Authenticator { get; set; }

        /// <summary>
        /// Returns object so each platform can hand back its own view or page type; callers must
        /// cast to that platform's type.
        /// </summary>
        object GetLoginUI();

        void SaveUser(ISalesforceUser account);
        /// <summary>
        /// Whether this returns null when no account is saved is left to the implementer, so
        /// callers should handle both a loaded and a missing account.
        /// </summary>
        ISalesforceUser LoadUser();
        void LogOut();
        
        
        /// <summary>
        /// <para>On Xamarin.iOS remove all accounts from Keychain Services</para>
        /// <para>This function resolves the fact that uninstalling and re-installing the application will not 
        /// remove the account data from the Keychain Services. The 
        /// architecture decisions for Xamarin.Forms and Xamarin.Android is that if the 
        /// application is uninstalled the data associated with that application is also automatically removed.
        /// </para>
        /// </summary>
        void ClearAccountStore();
    }

    // ~~~~~~~~ENUMS~~~~~~~~
    //https://developer.salesforce.com/docs/atlas.en-us.platform_connect.meta/platform_connect/meta_messageheader.htm
    public enum DebugLevel
    {
        /// <summary>
        /// Values run 0 to 2 in declaration order and None is the type's default. Member names are
        /// what ToString and Enum.Parse use, so renaming one changes any text built from it.
        /// </summary>
        None,
        DebugOnly,
        Db
    }

    public enum EmailPriority
    {
        /// <summary>
        /// Numeric values run from 0 for Highest to 4 for Lowest, so a smaller number means a
        /// higher priority; for example p &lt; EmailPriority.Normal selects only Highest and High.
        /// </summary>
        Highest,
        High,
        Normal,
        Low,
        Lowest
    }

    public enum SalesforceEnvironment
    {
        /// <summary>
        /// Production is 0 and so the default; the two CustomLink values repeat the production or
        /// sandbox choice for the case where a custom host is used.
        /// </summary>
        Production,
        Sandbox,
        CustomLinkProduction,
        CustomLinkSandbox
    }

    //https://developer.salesforce.com/docs/atlas.en-us.213.0.api.meta/api/sforce_api_objects_appmenuitem.htm
    public enum AppMenuType
    {
        /// <summary>
        /// Names are kept exactly as the menu type text, so ToString yields, for example,
        /// "Salesforce1" unchanged.
        /// </summary>
        AppSwitcher,
        Salesforce1,
        NetworkTabs
    }

    // https://developer.salesforce.com/docs/atlas.en-us.api.meta/api/sforce_api_enum_applicationreadwriteaccesslevel.htm
    public enum ShareAccessLevel
    {
        /// <summary>
        /// Declared from least to most access, so the numeric order Read 0, Edit 1, All 2 matches
        /// increasing rights and can be compared directly.
        /// </summary>
        Read,
        Edit,
        All
    }

    //https://developer.salesforce.com/docs/atlas.en-us.api.meta/api/sforce_api_enum_reportchartsize.htm
    public enum ReportChartSize
    {
        /// <summary>
        /// Upper-case member names give upper-case text from ToString, for example "MEDIUM", which
        /// matters wherever the name is sent or parsed as text.
        /// </summary>
        SMALL,
        MEDIUM,
        LARGE
    }

    //https://developer.salesforce.com/docs/atlas.en-us.api.meta/api/sforce_api_enum_tabordertype.htm#topic-title
    public enum TabOrderType
    {
        LeftToRight,
        TopToBottom
    }

    //https://developer.salesforce.com/docs/atlas.en-us.chatterapi.meta/chatterapi/connect_responses_canvas.htm
    public enum WebLinkType
    {
        /// <summary>
        /// Lower-case and camel-case names are kept as written, so ToString gives text such as
        /// "sControl" or "javascript" with that exact casing.
        /// </summary>
        url,
        sControl,
        javascript,
        page,
        flow
    }

    //https://developer.salesforce.com/docs/atlas.en-us.chatterapi.meta/chatterapi/connect_responses_canvas.htm
    public enum WebLinkWindowType
    {
        newWindow,
        sidebar,
        noSidebar,
        replace,
        onClickJavaScript
    }

    //https://developer.salesforce.com/docs/atlas.en-us.chatterapi.meta/chatterapi/connect_responses_canvas.htm
    public enum WebLinkPosition
    {
        fullScreen,
        none,
        topLeft
    }

    // http://www.salesforce.com/us/developer/docs/api/Content/sforce_api_calls_describelayout.htm
    public enum layoutComponentType
    {
        /// <summary>
        /// Each member names one kind of item that can appear in a describe-layout result; the
        /// order sets numeric values only, starting with ReportChart at 0.
        /// </summary>
        ReportChart,
        Field,
        Separator,
        SControl,
        EmptySpace,
        VisualforcePage,
        ExpandedLookup,
        AuraComponent,
        Canvas,
        CustomLink
    }

    // http://www.salesforce.com/us/developer/docs/api/Content/field_types.htm
    public enum fieldType
    {
        /// <summary>
        /// Every member carries an ft_ prefix, so ToString gives "ft_int" rather than "int"; any
        /// mapping to or from the bare type word must add or strip the prefix. ft_string is 0 and
        /// therefore the default.
        /// </summary>
        ft_string,
        ft_picklist, // (value chosen from a picklist)
        ft_multipicklist, // (one or more values chosen from a multiselect picklist)
        ft_combobox, // (value chosen from a picklist or a text entry)
        ft_reference,
        ft_base64,
        ft_boolean,
        ft_currency, // (currency amount with up to 18 digits and two decimal places)
        ft_textarea,
        ft_int, // (integer)
        ft_double, // (double data type, such as 70.0; note that 100% would be 1.0)
        ft_percent, // decimal percent (70.0, representing 70%)
        ft_phone,
        ft_id, // 18-digit ID; for example, 001x0000003G7Hp.
        ft_date,
        ft_datetime,
        ft_time,
        ft_url,
        ft_email,
        ft_encryptedstring, // (encrypted using FIPS 140-1 using AES-128-bit symmetric key; encryption mode chaining is not used beca
        ft_datacategorygroupreference, // (a field on a custom object that stores references to data categories)
        ft_location, // (a Compound Data field that is a geolocation, that is, a location represented by latitude and longitude)
        ft_address, // (a Compound Data field that is used for addresses)
        ft_anyType, //	Not used by the API.
    }

    // http://www.salesforce.com/us/developer/docs/api/Content/sforce_api_calls_describesobjects_describesobjectresult.htm#topic-title
    public enum StatusCode
    {
        // ~~~~ SOAP STATUS CODES ~~~~
        NONE,
        /// <summary>
        /// NONE sits first so it is value 0 and the default, meaning no status code; all other
        /// members follow in declaration order, so inserting one in the middle shifts the numbers
        /// of every member after it.
        /// </summary>
        ALL_OR_NONE_OPERATION_ROLLED_BACK,
        ALREADY_IN_PROCESS,
        ASSIGNEE_TYPE_REQUIRED,
        BAD_CUSTOM_ENTITY_PARENT_DOMAIN,
        BCC_NOT_ALLOWED_IF_BCC_COMPLIANCE_ENABLED,
        BCC_SELF_NOT_ALLOWED_IF_BCC_COMPLIANCE_ENABLED,
        CANNOT_CASCADE_PRODUCT_ACTIVE,
        CANNOT_CHANGE_FIELD_TYPE_OF_APEX_REFERENCED_FIELD,
        CANNOT_CHANGE_FIELD_TYPE_OF_REFERENCED_FIELD,
        CANNOT_CREATE_ANOTHER_MANAGED_PACKAGE,
        CANNOT_DEACTIVATE_DIVISION,
        CANNOT_DELETE_LAST_DATED_CONVERSION_RATE,
        CANNOT_DELETE_MANAGED_OBJECT,
        CANNOT_DISABLE_LAST_ADMIN,
        CANNOT_ENABLE_IP_RESTRICT_REQUESTS,
        CANNOT_INSERT_UPDATE_ACTIVATE_ENTITY,
        CANNOT_MODIFY_MANAGED_OBJECT,
        CANNOT_RENAME_APEX_REFERENCED_FIELD,
        CANNOT_RENAME_APEX_REFERENCED_OBJECT,
        CANNOT_RENAME_REFERENCED_FIELD,
        CANNOT_RENAME_REFERENCED_OBJECT,
        CANNOT_REPARENT_RECORD,
        CANNOT_RESOLVE_NAME,
        CANNOT_UPDATE_CONVERTED_LEAD,
        CANT_DISABLE_CORP_CURRENCY,
        CANT_UNSET_CORP_CURRENCY,
        CHILD_SHARE_FAILS_PARENT,
        CIRCULAR_DEPENDENCY,
        COMMUNITY_NOT_ACCESSIBLE,
        CUSTOM_CLOB_FIELD_LIMIT_EXCEEDED,
        CUSTOM_ENTITY_OR_FIELD_LIMIT,
        CUSTOM_FIELD_INDEX_LIMIT_EXCEEDED,
        CUSTOM_INDEX_EXISTS,
        CUSTOM_LINK_LIMIT_EXCEEDED,
        CUSTOM_TAB_LIMIT_EXCEEDED,
        DELETE_FAILED,
        DELETE_OPERATION_TOO_LARGE,
        DELETE_REQUIRED_ON_CASCADE,
        DEPENDENCY_EXISTS,
        DUPLICATE_CASE_SOLUTION,
        DUPLICATE_COMM_NICKNAME,
        DUPLICATE_CUSTOM_ENTITY_DEFINITION,
        DUPLICATE_CUSTOM_TAB_MOTIF,
        DUPLICATE_DEVELOPER_NAME,
        DUPLICATE_EXTERNAL_ID,
        DUPLICATE_MASTER_LABEL,
        DUPLICATE_SENDER_DISPLAY_NAME,
        DUPLICATE_USERNAME,
        DUPLICATE_VALUE,
        EMAIL_NOT_PROCESSED_DUE_TO_PRIOR_ERROR,
        EMPTY_SCONTROL_FILE_NAME,
        ENTITY_FAILED_IFLASTMODIFIED_ON_UPDATE,
        ENTITY_IS_ARCHIVED,
        ENTITY_IS_DELETED,
        ENTITY_IS_LOCKED,
        ENVIRONMENT_HUB_MEMBERSHIP_CONFLICT,
        ERROR_IN_MAILER,
        FAILED_ACTIVATION,
        FIELD_CUSTOM_VALIDATION_EXCEPTION,
        FIELD_FILTER_VALIDATION_EXCEPTION,
        FIELD_INTEGRITY_EXCEPTION,
        FILTERED_LOOKUP_LIMIT_EXCEEDED,
        HTML_FILE_UPLOAD_NOT_ALLOWED,
        IMAGE_TOO_LARGE,
        INACTIVE_OWNER_OR_USER,
        INSUFFICIENT_ACCESS_ON_CROSS_REFERENCE_ENTITY,
        INSUFFICIENT_ACCESS_OR_READONLY,
        INVALID_ACCESS_LEVEL,
        INVALID_ARGUMENT_TYPE,
        INVALID_ASSIGNEE_TYPE,
        INVALID_ASSIGNMENT_RULE,
        INVALID_BATCH_OPERATION,
        INVALID_CONTENT_TYPE,
        INVALID_CREDIT_CARD_INFO,
        INVALID_CROSS_REFERENCE_KEY,
        INVALID_CROSS_REFERENCE_TYPE_FOR_FIELD,
        INVALID_CURRENCY_CONV_RATE,
        INVALID_CURRENCY_CORP_RATE,
        INVALID_CURRENCY_ISO,
        INVALID_DATA_CATEGORY_GROUP_REFERENCE,
        INVALID_DATA_URI,
        INVALID_EMAIL_ADDRESS,
        INVALID_EMPTY_KEY_OWNER,
        INVALID_FIELD,
        INVALID_FIELD_FOR_INSERT_UPDATE,
        INVALID_FIELD_WHEN_USING_TEMPLATE,
        INVALID_FILTER_ACTION,
        INVALID_GOOGLE_DOCS_URL,
        INVALID_ID_FIELD,
        INVALID_INET_ADDRESS,
        INVALID_LINEITEM_CLONE_STATE,
        INVALID_MASTER_OR_TRANSLATED_SOLUTION,
        INVALID_MESSAGE_ID_REFERENCE,
        INVALID_OPERATION,
        INVALID_OPERATOR,
        INVALID_OR_NULL_FOR_RESTRICTED_PICKLIST,
        INVALID_PACKAGE_VERSION,
        INVALID_PARTNER_NETWORK_STATUS,
        INVALID_PERSON_ACCOUNT_OPERATION,
        INVALID_QUERY_LOCATOR,
        INVALID_READ_ONLY_USER_DML,
        INVALID_SAVE_AS_ACTIVITY_FLAG,
        INVALID_SESSION_ID,
        INVALID_SETUP_OWNER,
        INVALID_STATUS,
        INVALID_TYPE,
        INVALID_TYPE_FOR_OPERATION,
        INVALID_TYPE_ON_FIELD_IN_RECORD,
        IP_RANGE_LIMIT_EXCEEDED,
        LICENSE_LIMIT_EXCEEDED,
        LIGHT_PORTAL_USER_EXCEPTION,
        LIMIT_EXCEEDED,
        LOGIN_CHALLENGE_ISSUED,
        LOGIN_CHALLENGE_PENDING,
        LOGIN_MUST_USE_SECURITY_TOKEN,
        MALFORMED_ID,
        MANAGER_NOT_DEFINED,
        MASSMAIL_RETRY_LIMIT_EXCEEDED,
        MASS_MAIL_LIMIT_EXCEEDED,
        MAXIMUM_CCEMAILS_EXCEEDED,
        MAXIMUM_DASHBOARD_COMPONENTS_EXCEEDED,
        MAXIMUM_HIERARCHY_LEVELS_REACHED,
        MAXIMUM_SIZE_OF_ATTACHMENT,
        MAXIMUM_SIZE_OF_DOCUMENT,
        MAX_ACTIONS_PER_RULE_EXCEEDED,
        MAX_ACTIVE_RULES_EXCEEDED,
        MAX_APPROVAL_STEPS_EXCEEDED,
        MAX_FORMULAS_PER_RULE_EXCEEDED,
        MAX_RULES_EXCEEDED,
        MAX_RULE_ENTRIES_EXCEEDED,
        MAX_TASK_DESCRIPTION_EXCEEDED,
        MAX_TM_RULES_EXCEEDED,
        MAX_TM_RULE_ITEMS_EXCEEDED,
        MERGE_FAILED,
        MISSING_ARGUMENT,
        NONUNIQUE_SHIPPING_ADDRESS,
        MIXED_DML_OPERATION,
        NO_APPLICABLE_PROCESS,
        NO_ATTACHMENT_PERMISSION,
        NO_INACTIVE_DIVISION_MEMBERS,
        NO_MASS_MAIL_PERMISSION,
        NUMBER_OUTSIDE_VALID_RANGE,
        NUM_HISTORY_FIELDS_BY_SOBJECT_EXCEEDED,
        OP_WITH_INVALID_USER_TYPE_EXCEPTION,
        OPTED_OUT_OF_MASS_MAIL,
        PACKAGE_LICENSE_REQUIRED,
        PORTAL_NO_ACCESS,
        PORTAL_USER_ALREADY_EXISTS_FOR_CONTACT,
        PRIVATE_CONTACT_ON_ASSET,
        QUERY_TIMEOUT,
        RECORD_IN_USE_BY_WORKFLOW,
        REQUEST_RUNNING_TOO_LONG,
        REQUIRED_FEATURE_MISSING,
        REQUIRED_FIELD_MISSING,
        SELF_REFERENCE_FROM_TRIGGER,
        SHARE_NEEDED_FOR_CHILD_OWNER,
        SINGLE_EMAIL_LIMIT_EXCEEDED,
        STANDARD_PRICE_NOT_DEFINED,
        STORAGE_LIMIT_EXCEEDED,
        STRING_TOO_LONG,
        TABSET_LIMIT_EXCEEDED,
        TEMPLATE_NOT_ACTIVE,
        TERRITORY_REALIGN_IN_PROGRESS,
        TEXT_DATA_OUTSIDE_SUPPORTED_CHARSET,
        TOO_MANY_APEX_REQUESTS,
        TOO_MANY_ENUM_VALUE,
        TRANSFER_REQUIRES_READ,
        UNABLE_TO_LOCK_ROW,
        UNAVAILABLE_RECORDTYPE_EXCEPTION,
        UNDELETE_FAILED,
        UNKNOWN_EXCEPTION,
        UNSPECIFIED_EMAIL_ADDRESS,
        UNSUPPORTED_APEX_TRIGGER_OPERATION,
        UNVERIFIED_SENDER_ADDRESS,
        USER_OWNS_PORTAL_ACCOUNT_EXCEPTION,
        USER_WITH_APEX_SHARES_EXCEPTION,
        WEBLINK_SIZE_LIMIT_EXCEEDED,
        WRONG_CONTROLLER_TYPE,
        WEBLINK_URL_INVALID,
        API_CURRENTLY_DISABLED,
        API_DISABLED_FOR_ORG,
        CANT_ADD_STANDARD_PORTAL_USER_TO_TERRITORY,
        CIRCULAR_OBJECT_GRAPH,
        CLIENT_NOT_ACCESSIBLE_FOR_USER,
        CLIENT_REQUIRE_UPDATE_FOR_USER,
        EMAIL_BATCH_SIZE_LIMIT_EXCEEDED,
        EMAIL_TO_CASE_INVALID_ROUTING,
        EMAIL_TO_CASE_LIMIT_EXCEEDED,
        EMAIL_TO_CASE_NOT_ENABLED,
        EXCEEDED_ID_LIMIT,
        EXCEEDED_LEAD_CONVERT_LIMIT,
        EXCEEDED_MAX_SIZE_REQUEST,
        EXCEEDED_MAX_TYPES_LIMIT,
        EXCEEDED_QUOTA,
        FUNCTIONALITY_NOT_ENABLED,
        INACTIVE_PORTAL,
        INSUFFICIENT_ACCESS,
        INVALID_BATCH_SIZE,
        INVALID_CLIENT,
        INVALID_FILTER_LANGUAGE,
        INVALID_FILTER_VALUE,
        INVALID_LOCATOR,
        INVALID_LOGIN,
        INVALID_NEW_PASSWORD,
        INVALID_OPERATION_WITH_EXPIRED_PASSWORD,
        INVALID_QUERY_FILTER_OPERATOR,
        INVALID_QUERY_SCOPE,
        INVALID_REPLICATION_DATE,
        INVALID_SEARCH,
        INVALID_SEARCH_SCOPE,
        INVALID_SOAP_HEADER,
        INVALID_SSO_GATEWAY_URL,
        LOGIN_DURING_RESTRICTED_DOMAIN,
        LOGIN_DURING_RESTRICTED_TIME,
        MALFORMED_QUERY,
        MALFORMED_SEARCH,
        NOT_MODIFIED,
        NO_SOFTPHONE_LAYOUT,
        OPERATION_TOO_LARGE,
        ORG_LOCKED,
        ORG_NOT_OWNED_BY_INSTANCE,
        PASSWORD_LOCKOUT,
        QUERY_TOO_COMPLICATED,
        REQUEST_LIMIT_EXCEEDED,
        SERVER_UNAVAILABLE,
        SSO_SERVICE_DOWN,
        TRIAL_EXPIRED,
        UNSUPPORTED_API_VERSION,
        UNSUPPORTED_CLIENT,
        HIGH_CONNECTION_REQUIRED,
        CLIENT
    }

    public enum orderByNullsPosition
    {
        /// <summary>
        /// first is 0 and the default, so an unset nulls position reads as first.
        /// </summary>
        first,
        last
    }

    public enum orderByDirection
    {
        /// <summary>
        /// ascending is 0 and the default, so an unset direction reads as ascending.
        /// </summary>
        ascending,
        descending
    }

    //https://developer.salesforce.com/docs/atlas.en-us.api.meta/api/sforce_api_objects_sobject.htm
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Matching SObject Name")]
    public enum soapType
    {
        /// <summary>
        /// Each name joins a namespace prefix and type name with no separator, for example
        /// xsdstring for the xsd string type and tnsID for ID; producing a qualified name means
        /// splitting the prefix back out.
        /// </summary>
        tnsID,
        xsdbase64Binary,
        xsdboolean,
        xsddouble,
        xsdint,
        xsdstring,
        xsddate,
        xsddateTime,
        xsdtime,
        urnlocation,
        urnaddress,
        xsdanyType
    }

    /// <summary>
    /// None must stay the zero value: SoapPod.SetDefaults assigns it and SoapPod.HasError treats
    /// every other member as an error.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Matching SObject Name")]
    public enum SoapPodErrorType
    {
        None,
        Timeout,
        Fault,
        Other,
        Cancelled,
        Parse
    }

    public enum soqlOperator
    {
        equals,
        excludes,
        greaterThan,
        greaterThanOrEqualTo,
        @in,
        includes,
        lessThan,
        lessThanOrEqualTo,
        like,
        notEquals,
        notIn,
        within
    }

    public enum soqlConjunction
    {
        /// <summary>
        /// and is 0 and therefore the default conjunction.
        /// </summary>
        and,
        or
    }

    /// <summary>
    /// Takes a string-keyed dictionary of values and asynchronously yields the matching
    /// GetUserInfoResult, the type stored in ISalesforceUser.UserInfo.
    /// </summary>
    public delegate Task<GetUserInfoResult> GetUsernameAsyncFunc(IDictionary<string, string> data);
}
