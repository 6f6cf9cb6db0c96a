<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="admin_systemsettings_default" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
</head>
<body>
    <form id="form1" runat="server">
        <div>
            <telerik:RadScriptManager ID="RadScriptManager1" runat="server" EnablePageMethods="true" />
            <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
            <telerik:RadScriptBlock ID="RadScriptBlock1" runat="server">
                <script type="text/javascript">
                    function confirmCallBackFn(arg) {
                        if (arg == false)
                            return;
                    }
                
                
                function CloseModal() {
                    var oWindow = GetRadWindow();
                    oWindow.close();
                    return false;
                    }

                    function GetRadWindow() {
                        var oWindow = null;
                        if (window.radWindow) oWindow = window.radWindow;
                        else if (window.frameElement.radWindow) oWindow = window.frameElement.radWindow;
                        return oWindow;
                    }

                    function OnClientStripLoadHandler(sender, args) {
                        if ($find("<%= RadMultiPage1.ClientID %>") != null) {
                            $get("<%= RadMultiPage1.ClientID %>").style.visibility = "visible";
                        }
                    }

                    function setTitlePreviewImage(url) {
                        if (url == '')
                            url = '../../images/noimage.png';

                        $P('<%= TitleLogoPreviewImage.ClientID %>').src = url + '?h=100';
                    }

                    function immediateMobileClientShow(clientName) {
                        var wnd = window.radopen('../Controls/SelectClient.aspx?Client=' + clientName, "eClientRadWindow");
                        wnd.set_modal(true);
                        wnd.set_visibleStatusbar(false);
                        wnd.set_height(520);
                        wnd.set_width(640);
                        wnd.set_visibleTitlebar(true);
                        wnd.add_close(onMobileClientClientSelected);
                        wnd.autoSize(false);
                    }
                        function immediateClientShow(clientName) {
                            var wnd = window.radopen('../Controls/SelectClient.aspx?Client=' + clientName, "ClientRadWindow");
                            wnd.set_modal(true);
                            wnd.set_visibleStatusbar(false);
                            wnd.set_height(520);
                            wnd.set_width(640);
                            wnd.set_visibleTitlebar(true);
                            wnd.add_close(onClientClientSelected);
                            wnd.autoSize(false);
                        }
                    function setDialogPreviewImage(url) {
                        if (url == '')
                            url = '../../images/noimage.png';

                        $P('<%= DialogLogoPreviewImage.ClientID %>').src = url + '?h=100';
                    }

                    function immediateDialogClientShow(clientName) {
                        var wnd = window.radopen('../Controls/SelectClient.aspx?Client=' + clientName, "eClientRadWindow2");
                        wnd.set_modal(true);
                        wnd.set_visibleStatusbar(false);
                        wnd.set_height(520);
                        wnd.set_width(640);
                        wnd.set_visibleTitlebar(true);
                        wnd.add_close(onDialogClientClientSelected);
                        wnd.autoSize(false);
                    }

                    function setMobileLogoPreviewImage(url) {
                        if (url == '')
                            url = '../../images/noimage.png';

                        $P('<%= MobileLogoPreviewImage.ClientID %>').src = url + '?h=100';
                    }

                    function immediateMobileClientClientShow(clientName) {
                        var wnd = window.radopen('../Controls/SelectClient.aspx?Client=' + clientName, "eClientRadWindow3");
                        wnd.set_modal(true);
                        wnd.set_visibleStatusbar(false);
                        wnd.set_height(520);
                        wnd.set_width(640);
                        wnd.set_visibleTitlebar(true);
                        wnd.add_close(onMobileClientClientSelected);
                        wnd.autoSize(false);
                    }



                    </script>
            </telerik:RadScriptBlock>
            <telerik:RadAjaxPanel ID="MainPanel" runat="server" Width="100%" Height="100%" CssClass="mainPanel">
                <asp:Image ID="Image2" runat="server" />
                <telerik:RadTabStrip ID="RadTabStrip1" runat="server" />
                <telerik:RadMultiPage ID="RadMultiPage1" runat="server">
                    <telerik:RadPageView ID="GeneralPageView" runat="server">
                        <asp:CheckBox ID="MaintenanceMode" runat="server" Text="Maintenance Mode" /><br />
                        <label>Data Source Restrictions <asp:TextBox ID="DataSourceRestrictions" runat="server" /></label><br />
                        <label>Quick Responses Protection <asp:TextBox ID="QuickResponsesProtection" runat="server" /></label><br />
                        <label>Administrator Email <asp:TextBox ID="Administrator" runat="server" /></label>
                        <asp:HiddenField ID="OriginalAdministrator" runat="server" /><br />
                        <label>Automatically Import Query String
                            <asp:DropDownList ID="AutoImportQueryString" runat="server">
                                <asp:ListItem>Off</asp:ListItem>
                                <asp:ListItem>Basic</asp:ListItem>
                                <asp:ListItem>Multiple</asp:ListItem>
                            </asp:DropDownList></label><br />
                        <telerik:RadCheckBox ID="AutoImportSaved" runat="server" Text="Use Saved Settings" /><br />
                        <telerik:RadCheckBox ID="LoginWithProvider" runat="server" Text="Allow Provider Authentication" /><br />
                        <asp:CheckBox ID="MasksEnabled" runat="server" Text="Enable Masks" /><br />
                        <asp:CheckBox ID="AutoRefreshQueryData" runat="server" Text="Automatically Refresh Query Data" /><br />
                        <label>Cache Metadata
                            <asp:DropDownList ID="MetadataCacheDropdown" runat="server">
                                <asp:ListItem>disabled</asp:ListItem>
                                <asp:ListItem>enabled</asp:ListItem>
                                <asp:ListItem>MetaTempTables</asp:ListItem>
                            </asp:DropDownList></label><br />
                        <asp:CheckBox ID="EnableTitleLogo" runat="server" Text="Enable Title Logo" /><br />
                        <asp:CheckBox ID="LogoEnable" runat="server" Text="Enable Logo" /><br />
                        <asp:CheckBox ID="ExportAutoDownload" runat="server" Text="Automatically Download Exports" /><br />
                        <asp:CheckBox ID="AuthenticationlessResources" runat="server" Text="Authenticationless Resources" /><br />
                        <label>Data Mode <asp:TextBox ID="ServerDataIsolationModel" runat="server" /></label><br />
                        <label>Widget Execution <asp:TextBox ID="DynamicExecute" runat="server" /></label><br />
                        <label>Technical Error Report URL <asp:TextBox ID="BugReport" runat="server" /></label><br />
                        <label>Export Window Size <asp:TextBox ID="ExportWindowsSize" runat="server" /></label><br />
                        <label>Feedback Protection <asp:TextBox ID="FeedbackProtection" runat="server" /></label><br />
                        <label>Contact Us Email <asp:TextBox ID="ContactUs" runat="server" /></label><br />
                        <label>Usage Tracking URL <asp:TextBox ID="UsageTracking" runat="server" /></label><br />
                        <label>New Server <asp:TextBox ID="NewServer" runat="server" /></label><br />
                        <label>New Data Source <asp:TextBox ID="NewDataSource" runat="server" /></label>
                    </telerik:RadPageView>
                    <telerik:RadPageView ID="EmailPageView" runat="server">
                        <label>From Email <asp:TextBox ID="EmailSender" runat="server" /></label><br />
                        <label>Email Reply-To <asp:TextBox ID="EmailReplyTo" runat="server" /></label><br />
                        <label>Host Name <asp:TextBox ID="SmtpServer" runat="server" /></label><br />
                        <label>Server Port <asp:TextBox ID="SmtpPort" runat="server" /></label><br />
                        <telerik:RadCheckBox ID="EmailEnableSSL" runat="server" Text="Enable SSL" /><br />
                        <label>Authentication <asp:TextBox ID="EmailAuthentication" runat="server" /></label><br />
                        <label>Authentication Password <asp:TextBox ID="EmailAuthenticationPassword" runat="server" /></label><br />
                        <asp:CheckBox ID="SmtpEmailConfirmation" runat="server" Text="Send Email Confirmation" /><br />
                        <label>Email Confirmation Subject <asp:TextBox ID="SmtpEmailConfirmationSubject" runat="server" /></label><br />
                        Login Username <telerik:RadEditor ID="LoginUsernameEditor" runat="server" />
                    </telerik:RadPageView>
                    <telerik:RadPageView ID="LogoPageView" runat="server">
                        <asp:Image ID="TitleLogoPreviewImage" runat="server" Visible="False" ClientIDMode="Static" Style="display:none" />

                        <asp:Image ID="DialogLogoPreviewImage" runat="server" Visible="False" ClientIDMode="Static" Style="display:none" />

                        <asp:Image ID="MobileLogoPreviewImage" runat="server" Visible="False" ClientIDMode="Static" Style="display:none" />
                    </telerik:RadPageView>
                </telerik:RadMultiPage>
                <div class="content-header">
							<div class="right-aligned-buttons">
							    <asp:LinkButton ID="SaveButton" runat="server" OnClick="SaveButton_OnClick" class="btn"><i class="fas fa-save"></i><span>Save</span></asp:LinkButton>
                                <asp:LinkButton ID="SaveCloseButton" runat="server" OnClick="SaveCloseButton_OnClick" class="btn"><i class="fas fa-save"></i><span>Save & Close</span></asp:LinkButton>
							</div>
						</div>

					
						

                <div style="padding:5px;">
                    
                        <br />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" Display="None" ControlToValidate="ServerDataIsolationModel"
                                ErrorMessage="&quot;Data Mode&quot; must not be blank." runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" Display="None" ControlToValidate="DynamicExecute" ErrorMessage="&quot;Widget Execution&quot; must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" Display="None" ControlToValidate="BugReport" ErrorMessage="&quot;Technical Error Report URL&quot; must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" Display="None" ControlToValidate="ExportWindowsSize"
                                ErrorMessage="&quot;Export Window Size&quot; must not be blank." runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" Display="None" ControlToValidate="AutoImportQueryString"
                                ErrorMessage="&quot;Automatically Import Query String&quot; must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator9" Display="None" ControlToValidate="AutoImportSaved" ErrorMessage="&quot;Use Saved Settings&quot; must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator10" Display="None" ControlToValidate="LoginWithProvider" ErrorMessage="&quot;Allow Provider Authentication&quot; must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator11" Display="None" ControlToValidate="FeedbackProtection"
                                ErrorMessage="Feedback Protection must not be blank." runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator12" Display="None" ControlToValidate="SmtpServer" ErrorMessage="Host Name must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator20" Display="None" ControlToValidate="SmtpPort" ErrorMessage="Server Port must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator13" Display="None" ControlToValidate="EmailEnableSSL" ErrorMessage="Enable SSL must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator14" Display="None" ControlToValidate="EmailSender" ErrorMessage="From Email must not be blank."
                                runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator15" Display="None" ControlToValidate="EmailAuthentication"
                                ErrorMessage="Authentication must not be blank." runat="server" />

                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="BugReport" Display="Static" ErrorMessage="The URL for Titanium's error report must be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="ContactUs" Display="Static" ErrorMessage="The email address for Widgets needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator3" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="Administrator" Display="Static" ErrorMessage="The email address for Widgets needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator4" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="UsageTracking" Display="Static" ErrorMessage="The URL for Titanium's usage tracking must be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator5" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="EmailReplyTo" Display="Static" ErrorMessage="Email Reply-To field needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator6" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="EmailSender" Display="Static" ErrorMessage="From email field needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator7" ValidationExpression="<%$AppSettings:HostRegex%>"
                            ControlToValidate="SmtpServer" Display="Static" ErrorMessage="Host Name field needs to be valid."
                                runat="server" />
                       <asp:RegularExpressionValidator ID="RegularExpressionValidator8" ValidationExpression="<%$AppSettings:HostRegex%>"
                            ControlToValidate="NewServer" Display="Static" ErrorMessage="The New Server address must be a valid hostname."
                                runat="server" />
                       <asp:RegularExpressionValidator ID="RegularExpressionValidator9" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="NewDataSource" Display="Static" ErrorMessage="The New Data Source must be a valid URL."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator10" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="BugReport" Display="Static" ErrorMessage="The URL for Titanium's error report must be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator18" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="NewDataSource" Display="Static" ErrorMessage="The New Data Source must be a valid URL."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator11" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="ContactUs" Display="Static" ErrorMessage="The email address for Widgets needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator12" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="Administrator" Display="Static" ErrorMessage="The email address for Widgets needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator13" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="UsageTracking" Display="Static" ErrorMessage="The URL for Titanium's usage tracking must be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator14" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="EmailReplyTo" Display="Static" ErrorMessage="Email Reply-To field needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator15" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="EmailSender" Display="Static" ErrorMessage="From email field needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator16" ValidationExpression="<%$AppSettings:HostRegex%>"
                            ControlToValidate="SmtpServer" Display="Static" ErrorMessage="Host Name field needs to be valid."
                                runat="server" />
                       <asp:RegularExpressionValidator ID="RegularExpressionValidator17" ValidationExpression="<%$AppSettings:HostRegex%>"
                            ControlToValidate="NewServer" Display="Static" ErrorMessage="The New Server address must be a valid hostname."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator30" ValidationExpression="<%$AppSettings:HostRegex%>"
                            ControlToValidate="NewServer" Display="Static" ErrorMessage="The New Server address must be a valid hostname."
                                runat="server" />
                       <asp:RegularExpressionValidator ID="RegularExpressionValidator31" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="NewDataSource" Display="Static" ErrorMessage="The New Data Source must be a valid URL."
                                runat="server" />


                        <asp:RegularExpressionValidator ID="RegularExpressionValidator43" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="EmailSender" Display="Static" ErrorMessage="From email field needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator44" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="EmailReplyTo" Display="Static" ErrorMessage="Email Reply-To field needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator46" ValidationExpression="<%$AppSettings:HostRegex%>"
                            ControlToValidate="SmtpServer" Display="Static" ErrorMessage="Host Name field needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator47" ValidationExpression="<%$AppSettings:EmailRegex%>"
                            ControlToValidate="ContactUs" Display="Static" ErrorMessage="The email address for Widgets needs to be valid."
                                runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator48" ValidationExpression="<%$AppSettings:UrlRegex%>"
                            ControlToValidate="BugReport" Display="Static" ErrorMessage="The URL for Titanium's error report must be valid."
                                runat="server" />


                        <br />
                    
                        <asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowSummary="True" ShowMessageBox="True" />
                        <asp:TextBox ID="HiddenTitleLogoFileName" runat="server" />
                    <asp:TextBox ID="TitleLogoChanged" Text="false" runat="server" />
                        <asp:TextBox ID="HiddenDialogLogoFileName" runat="server" />
                    <asp:TextBox ID="DialogLogoChanged" Text="false" runat="server" />
                        <asp:TextBox ID="HiddenMobileLogoFileName" runat="server" />
                    <asp:TextBox ID="MobileLogoChanged" Text="false" runat="server" />
                        <textarea id="HiddenUsageTrackingCode" runat="server"></textarea>
                    <telerik:RadCodeBlock ID="RadCodeBlock2" runat="server">
                        <script type="text/javascript">
                            Sys.Application.add_load(function(sender,
                                    args) {
                                $TitanMenu.activateMenu('AdminSettings');
                            });
                        </script>
                    </telerik:RadCodeBlock>
                </div>
            </telerik:RadAjaxPanel>

       

       </div>
    </form>
</body>
</html>
