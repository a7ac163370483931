<%@ Application Language="C#" %>
<script runat="server">
    void Application_Start(object sender, EventArgs e)
    {
        foreach (string key in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
        {
            Application[key] = System.Configuration.ConfigurationManager.AppSettings[key];
        }
    }
</script>
