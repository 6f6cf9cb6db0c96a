/*
 * Holds shared helpers: typed reads and writes of web.config appSettings, a query-string lookup
 * that avoids null, and two routes into the Logs table. A write saves web.config at once and flags
 * the current request in HttpContext.Items, so it needs a live request. Values are converted with
 * the invariant culture both ways, so they are read and written the same on any server locale.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Web;
using System.Web.Configuration;
using DS.Data;

namespace DS.Utils
{
    // Reads and writes web.config appSettings.
    public class AppSettingsReader
    {
        // Set on a request that wrote web.config; Global.asax then reloads the application,
        // because Mono keeps the old appSettings cached until it does.
        public const string SavedKey = "DS.AppSettingsSaved";

        public object GetValue(string key, Type type)
        {
            string value = WebConfigurationManager.AppSettings[key];
            // A missing key gives null, not a default; "true" with typeof(bool) gives true, and a
            // value that does not parse throws.
            return value == null ? null : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public void SetValue(string key, string value)
        {
            // "~" opens the application's root web.config, and Modified writes only the changed
            // settings.
            Configuration config = WebConfigurationManager.OpenWebConfiguration("~");
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;
            if (settings[key] == null)
                settings.Add(key, value);
            else
                settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
            // Reached only when Save succeeds; HttpContext.Current is null outside a request, and
            // this line then throws.
            HttpContext.Current.Items[SavedKey] = true;
        }

        public void SetValue(string key, object value, Type type)
        {
            // Converts to the target type first, so 1.5 with typeof(double) is stored as "1.5"
            // whatever the thread culture.
            SetValue(key, Convert.ToString(Convert.ChangeType(value, type, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
        }
    }

    public static class RequestExtensions
    {
        public static string GetQueryString(this HttpRequest request, string name)
        {
            // An absent parameter gives an empty string, so callers can compare it without a null
            // check.
            return request.QueryString[name] ?? "";
        }
    }

    public class ExceptionLogger
    {
        public void LogException(string source, Exception exception, Uri uri)
        {
            // Uses a fresh SqlCommon rather than a page's; only the message is stored, not the
            // stack trace, and uri must not be null.
            new SqlCommon().AddLog(source, exception.Message, uri.ToString());
        }
    }

    public class Common
    {
        public void Logs(string message, SqlCommon sqlCommon)
        {
            // Source and url are passed as null, so those columns are stored as NULL.
            sqlCommon.AddLog(null, message, null);
        }
    }
}
