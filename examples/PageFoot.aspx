<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="PageFoot" Src="~/src/WebPageFoot.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageFootCont" Src="~/src/member_WebOt_Web_PageFootCont.ascx" %>
<%-- Example: the two footer controls, with CoName from the signed-in session. --%>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        PageFoot1.CoName = Convert.ToString(Session["CoName"]);
        PageFootCont1.CoName = Convert.ToString(Session["CoName"]);
    }
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>页脚</title></head>
<body>
    <uc:PageFoot ID="PageFoot1" runat="server" />
    <uc:PageFootCont ID="PageFootCont1" runat="server" />
</body>
</html>
