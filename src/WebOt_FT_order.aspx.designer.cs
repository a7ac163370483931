// Controls that the code-behind names, declared in WebOt_FT_order.aspx.
public partial class member_WebOt_FT_order
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Labtmwinno;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabUsername;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabBzname;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Labxynd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden WagerTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TxtButData;
}
