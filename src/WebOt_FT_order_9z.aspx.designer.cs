// Controls that the code-behind names, declared in WebOt_FT_order_9z.aspx.
public partial class member_WebOt_FT_order_9z
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Labtmwinno;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabUsername;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabBzname;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Labxynd;
    protected global::System.Web.UI.HtmlControls.HtmlTable TabChip;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden WagerTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TxtButData;
}
