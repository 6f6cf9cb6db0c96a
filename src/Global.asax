<%@ Application Language="C#" %>
<script runat="server">
    // Mono keeps appSettings cached after web.config is saved from code: reload the application
    // once a request that saved settings has been answered, so the next one reads the new values.
    // Not after a failed request: Mono writes its error page after EndRequest, and the reload would cut it short.
    void Application_EndRequest(object sender, EventArgs e)
    {
        if (Context.Items[DS.Utils.AppSettingsReader.SavedKey] != null && Context.Error == null)
            HttpRuntime.UnloadAppDomain();
    }
</script>
