// Controls that the code-behind names, declared in WebOt_lt_header.aspx.
public partial class member_WebOt_lt_header
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TmLine;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl D3Line;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl P3Line;
}
