using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Web.Configuration;
using System.Reflection;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DS.Utils;
using DS.Providers;
using Ganss.XSS;
using DS.Data;
using System.Web.SessionState;
using System.Web.Security;

public partial class admin_systemsettings_default : DS.BasePage
{
    public DataSet ds;
    public string BaseUrl;
    AppSettingsReader settingsReader = new AppSettingsReader();
    ExceptionLogger el = new ExceptionLogger();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            object maintenanceMode = WebConfigurationManager.AppSettings["MaintenanceMode"];
            if (maintenanceMode != null)
            {
                MaintenanceMode.Checked = Convert.ToBoolean(maintenanceMode.ToString());
            }
            object dataSourceRestrictions = WebConfigurationManager.AppSettings["RestrictDataSources"];
            if (dataSourceRestrictions != null)
            {
                DataSourceRestrictions.Text = dataSourceRestrictions.ToString();
            }
            object quickResponsesProtection = WebConfigurationManager.AppSettings["QuickResponsesProtection"];
            if (quickResponsesProtection != null)
            {
                QuickResponsesProtection.Text = quickResponsesProtection.ToString();
            }

            AutoImportSaved.Checked = Convert.ToBoolean(settingsReader.GetValue("AutoImportSaved", typeof(bool)));
            LoginWithProvider.Checked = Convert.ToBoolean(settingsReader.GetValue("LoginWithProvider", typeof(bool)));
            MasksEnabled.Checked = Convert.ToBoolean(settingsReader.GetValue("MasksEnabled", typeof(bool)));
            AutoRefreshQueryData.Checked = Convert.ToBoolean(settingsReader.GetValue("AutoRefreshQueryData", typeof(bool)));
            EnableTitleLogo.Checked = Convert.ToBoolean(settingsReader.GetValue("EnableTitleLogo", typeof(bool)));
            LogoEnable.Checked = Convert.ToBoolean(settingsReader.GetValue("LogoEnable", typeof(bool)));
            ExportAutoDownload.Checked = Convert.ToBoolean(settingsReader.GetValue("ExportAutoDownload", typeof(bool)));
            AuthenticationlessResources.Checked = Convert.ToBoolean(settingsReader.GetValue("AuthenticationlessResources", typeof(bool)));

            // Editing an existing Admin Account
            if (RequestExtensions.GetQueryString(Request,"NewAdmin") == "")
            {
                Administrator.Text = _Administrator;
                OriginalAdministrator.Value = _Administrator;

                switch (_AutoImportEnabled.ToLower())
                {
                    case "true":
                        {
                            AutoImportQueryString.SelectedValue = "Basic";
                            break;
                        }

                    case "basic":
                        {
                            AutoImportQueryString.SelectedValue = "Basic";
                            break;
                        }

                    case "multiple":
                        {
                            AutoImportQueryString.SelectedValue = "Multiple";
                            break;
                        }

                    default:
                        {
                            AutoImportQueryString.SelectedValue = "Off";
                            break;
                        }
                }


                switch (_CacheMetadata.ToLower())
                {
                    case "enabled":
                    case "true":
                        {
                            MetadataCacheDropdown.SelectedValue = "enabled";
                            break;
                        }

                    case "metatemptables":
                        {
                            MetadataCacheDropdown.SelectedValue = "MetaTempTables";
                            break;
                        }

                    default:
                        {
                            MetadataCacheDropdown.SelectedValue = "disabled";
                            break;
                        }
                }


                EmailSender.Text = _EmailSender;
                EmailReplyTo.Text = _EmailReplyTo;
                SmtpServer.Text = _SmtpServer;
                SmtpPort.Text = _SmtpPort;
                EmailEnableSSL.Checked = Convert.ToBoolean(_SmtpSSL);
                EmailAuthentication.Text = _SmtpUsername;
                EmailAuthenticationPassword.Text = _SmtpPassword;

                if (string.IsNullOrEmpty(_LoginUsernameField))
                {
                    LoginUsernameEditor.ToolBars[0].Buttons.Add(new EditorToolBarButton("RadEditorDynamicField"));
                }

                string[] splitEmail = _EmailConfirmation.Split(',');

                switch (splitEmail[0].ToLower().Trim())
                {
                    case "true":
                        {
                            SmtpEmailConfirmation.Checked = true;
                            break;
                        }

                    default:
                        {
                            SmtpEmailConfirmation.Checked = false;
                            break;
                        }
                }

                SmtpEmailConfirmationSubject.Text = _EmailConfirmationSubject;

                if (splitEmail.Length == 2)
                {
                    if (!splitEmail[1].Contains("[UI]"))
                    {
                        throw new Exception("The specified user interface UI element '[UI]' was not found in the Email Confirmation email body.  If you wish to revert to the default email confirmation settings, please delete the apsvn setting 'EmailConfirmation'.");
                    }
                }
            }

            object titleLogo;
            titleLogo = settingsReader.GetValue("TitleLogo", typeof(string));
            if (Convert.IsDBNull(titleLogo) || titleLogo == null || Path.GetFileName((string)titleLogo).Trim().Length == 0 || !(settingsReader.GetValue("TitleLogo", typeof(string)) != null))
            {
                TitleLogoPreviewImage.ImageUrl = "../../images/noimage.png";
                HiddenTitleLogoFileName.Text = "../../images/noimage.png";
            }
            else
            {
                TitleLogoPreviewImage.ImageUrl = (string)titleLogo;
                HiddenTitleLogoFileName.Text = (string)titleLogo;
            }

            TitleLogoPreviewImage.Visible = true;

            object dialogLogo;
            dialogLogo = settingsReader.GetValue("DialogLogo", typeof(string));
            if (Convert.IsDBNull(dialogLogo) || dialogLogo == null || Path.GetFileName((string)dialogLogo).Trim().Length == 0 || !(settingsReader.GetValue("DialogLogo", typeof(string)) != null))
            {
                DialogLogoPreviewImage.ImageUrl = "../../images/noimage.png";
                HiddenDialogLogoFileName.Text = "../../images/noimage.png";
            }
            else
            {
                DialogLogoPreviewImage.ImageUrl = (string)dialogLogo;
                HiddenDialogLogoFileName.Text = (string)dialogLogo;
            }

            DialogLogoPreviewImage.Visible = true;

            object mobileLogo;
            mobileLogo = settingsReader.GetValue("MobileLogo", typeof(string));
            if (Convert.IsDBNull(mobileLogo) || mobileLogo == null || Path.GetFileName((string)mobileLogo).Trim().Length == 0 || !(settingsReader.GetValue("MobileLogo", typeof(string)) != null))
            {
                MobileLogoPreviewImage.ImageUrl = "../../images/noimage.png";
                HiddenMobileLogoFileName.Text = "../../images/noimage.png";
            }
            else
            {
                MobileLogoPreviewImage.ImageUrl = (string)mobileLogo;
                HiddenMobileLogoFileName.Text = (string)mobileLogo;
            }

            MobileLogoPreviewImage.Visible = true;

            object usageCode;
            usageCode = settingsReader.GetValue("UsageTrackingCode", typeof(string));
            if (Convert.IsDBNull(usageCode))
            {
                HiddenUsageTrackingCode.Value = "";
            }
            else if (usageCode == null)
            {
                HiddenUsageTrackingCode.Value = "";
            }
            else
            {
                HiddenUsageTrackingCode.Value = (string)usageCode;
            }
        }
    }

    protected void SaveButton_OnClick(object sender, EventArgs e)
    {
        try
        {
            objCommon.Logs("Current identity: " + System.Security.Principal.WindowsIdentity.GetCurrent().Name, sqlCommon);
            objCommon.Logs("APP pool identity: " + Environment.UserName, sqlCommon);

            if (MaintenanceMode.Checked)
            {
                settingsReader.SetValue("MaintenanceMode", "true");
            }
            else
            {
                if (Convert.ToBoolean(settingsReader.GetValue("MaintenanceMode", typeof(bool))))
                {
                    settingsReader.SetValue("MaintenanceMode", "false");
                }
            }

            if (string.IsNullOrEmpty(DataSourceRestrictions.Text))
            {
                settingsReader.SetValue("RestrictDataSources", "[]");
            }
            else
            {
                settingsReader.SetValue("RestrictDataSources", DataSourceRestrictions.Text);
            }

            if (string.IsNullOrEmpty(QuickResponsesProtection.Text))
            {
                settingsReader.SetValue("QuickResponsesProtection", "open");
            }
            else
            {
                settingsReader.SetValue("QuickResponsesProtection", QuickResponsesProtection.Text);
            }

            settingsReader.SetValue("Administrator", Administrator.Text);

            if (AutoImportQueryString.SelectedValue.Equals("off"))
            {
                AutoImportQueryString.SelectedValue = "False";
            }

            settingsReader.SetValue("AutoImportEnabled", AutoImportQueryString.SelectedValue);
            settingsReader.SetValue("AutoImportSaved", AutoImportSaved.Checked, typeof(bool));
            settingsReader.SetValue("LoginWithProvider", LoginWithProvider.Checked, typeof(bool));
            settingsReader.SetValue("MasksEnabled", MasksEnabled.Checked, typeof(bool));



            if (MetadataCacheDropdown.SelectedValue.Equals("disabled"))
            {
                MetadataCacheDropdown.SelectedValue = "False";
            }

            settingsReader.SetValue("CacheMetadata", MetadataCacheDropdown.SelectedValue);
            settingsReader.SetValue("AutoRefreshQueryData", AutoRefreshQueryData.Checked, typeof(bool));
            settingsReader.SetValue("EnableTitleLogo", EnableTitleLogo.Checked, typeof(bool));
            settingsReader.SetValue("LogoEnable", LogoEnable.Checked, typeof(bool));
            settingsReader.SetValue("ExportAutoDownload", ExportAutoDownload.Checked, typeof(bool));
            settingsReader.SetValue("AuthenticationlessResources", AuthenticationlessResources.Checked, typeof(bool));
            settingsReader.SetValue("ErrorEmail", string.Empty);
            settingsReader.SetValue("ErrorEmail2", string.Empty);
            settingsReader.SetValue("ErrorEmail3", string.Empty);
            foreach (CustomSetting settingItem in providerBase.CustomSettings)
            {
                switch (settingItem.SettingClass)
                {
                    case "Processor":

                        // Check to see if setting is a masked field and mask if it is

                        if (settingItem.IsMasked)
                        {
                            RadTextBox txtBox = (RadTextBox)this.FindControl(settingItem.SettingName + "Mask");
                            txtBox.Text = settingItem.DefaultValue;
                            txtBox.Attributes.Add("value", settingItem.DefaultValue);
                        }

                    
                        sqlCommon.SaveProcessorSetting(settingItem);
                        break;
                    case "Service":
                        sqlCommon.SaveProviderSetting(settingItem);
                        break;
                    default:
                        sqlCommon.SaveGeneralSetting(settingItem);
                        break;
                }
            }

            Save.SaveData("Impersonate", "False", false, sqlCommon);
        }
        catch (Exception Ex)
        {
            el.LogException(MethodInfo.GetCurrentMethod().DeclaringType.BaseType.FullName, Ex, new Uri(HttpContext.Current.Request.Url.ToString()));
            throw new Exception(Ex.Message);
        }
    }

    protected void SaveCloseButton_OnClick(object sender, EventArgs e)
    {
        SaveButton_OnClick(null, null);
        CloseDialogWindow();
    }
}
