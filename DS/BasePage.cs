/*
 * Gives every derived page one Common, one SqlCommon and a ProviderBase built on that same
 * SqlCommon, so provider queries and the page's own database calls share one instance. Settings
 * come back as raw strings that are read again from appSettings on each access, and a missing key
 * yields null. A helper registers client script that closes a dialog.
 */
using System.Web.Configuration;
using DS.Data;
using DS.Providers;
using DS.Utils;

namespace DS
{
    // Base of the program's pages: the shared helpers and the settings read from web.config appSettings.
    public class BasePage : System.Web.UI.Page
    {
        protected Common objCommon = new Common();
        protected SqlCommon sqlCommon = new SqlCommon();
        /// <summary>
        /// Assigned in the constructor rather than at its declaration, because its argument is the
        /// instance field sqlCommon, which a field initializer cannot reference.
        /// </summary>
        protected ProviderBase providerBase;

        public BasePage()
        {
            providerBase = new ProviderBase(sqlCommon);
        }

        /// <summary>
        /// Every property below calls this on each get, so nothing is cached here; callers must
        /// parse values such as _SmtpPort and _SmtpSSL themselves.
        /// </summary>
        private static string Setting(string key)
        {
            return WebConfigurationManager.AppSettings[key];
        }

        protected string _Administrator { get { return Setting("Administrator"); } }
        protected string _AutoImportEnabled { get { return Setting("AutoImportEnabled"); } }
        protected string _CacheMetadata { get { return Setting("CacheMetadata"); } }
        protected string _EmailSender { get { return Setting("EmailSender"); } }
        protected string _EmailReplyTo { get { return Setting("EmailReplyTo"); } }
        protected string _SmtpServer { get { return Setting("SmtpServer"); } }
        protected string _SmtpPort { get { return Setting("SmtpPort"); } }
        protected string _SmtpSSL { get { return Setting("SmtpSSL"); } }
        protected string _SmtpUsername { get { return Setting("SmtpUsername"); } }
        protected string _SmtpPassword { get { return Setting("SmtpPassword"); } }
        protected string _LoginUsernameField { get { return Setting("LoginUsernameField"); } }
        protected string _EmailConfirmation { get { return Setting("EmailConfirmation"); } }
        protected string _EmailConfirmationSubject { get { return Setting("EmailConfirmationSubject"); } }

        // Makes the browser call the page's own CloseModal() once the response has loaded.
        protected void CloseDialogWindow()
        {
            // The type and key pair "CloseDialogWindow" registers the script only once per
            // response, however often this is called; the final true wraps it in script tags.
            // CloseModal must exist on the client.
            ClientScript.RegisterStartupScript(GetType(), "CloseDialogWindow", "Sys.Application.add_load(CloseModal);", true);
        }
    }
}
