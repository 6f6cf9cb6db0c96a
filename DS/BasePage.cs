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
        protected ProviderBase providerBase;

        public BasePage()
        {
            providerBase = new ProviderBase(sqlCommon);
        }

        protected string _Administrator { get { return WebConfigurationManager.AppSettings["Administrator"]; } }
        protected string _AutoImportEnabled { get { return WebConfigurationManager.AppSettings["AutoImportEnabled"]; } }
        protected string _CacheMetadata { get { return WebConfigurationManager.AppSettings["CacheMetadata"]; } }
        protected string _EmailSender { get { return WebConfigurationManager.AppSettings["EmailSender"]; } }
        protected string _EmailReplyTo { get { return WebConfigurationManager.AppSettings["EmailReplyTo"]; } }
        protected string _SmtpServer { get { return WebConfigurationManager.AppSettings["SmtpServer"]; } }
        protected string _SmtpPort { get { return WebConfigurationManager.AppSettings["SmtpPort"]; } }
        protected string _SmtpSSL { get { return WebConfigurationManager.AppSettings["SmtpSSL"]; } }
        protected string _SmtpUsername { get { return WebConfigurationManager.AppSettings["SmtpUsername"]; } }
        protected string _SmtpPassword { get { return WebConfigurationManager.AppSettings["SmtpPassword"]; } }
        protected string _LoginUsernameField { get { return WebConfigurationManager.AppSettings["LoginUsernameField"]; } }
        protected string _EmailConfirmation { get { return WebConfigurationManager.AppSettings["EmailConfirmation"]; } }
        protected string _EmailConfirmationSubject { get { return WebConfigurationManager.AppSettings["EmailConfirmationSubject"]; } }

        // Makes the browser call the page's own CloseModal() once the response has loaded.
        protected void CloseDialogWindow()
        {
            ClientScript.RegisterStartupScript(GetType(), "CloseDialogWindow", "Sys.Application.add_load(CloseModal);", true);
        }
    }
}
