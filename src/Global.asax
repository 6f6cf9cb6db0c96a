<%@ Application Language="C#" %>
<script runat="server">
    // Mono keeps appSettings cached after web.config is saved from code: reload the application
    // once a request that saved settings has been answered, so the next one reads the new values.
    void Application_EndRequest(object sender, EventArgs e)
    {
        if (Context.Items[DS.Utils.AppSettingsReader.SavedKey] != null)
            HttpRuntime.UnloadAppDomain();
    }
</script>
