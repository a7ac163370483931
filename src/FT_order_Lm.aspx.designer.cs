// Controls that the code-behind names, declared in FT_order_Lm.aspx.
public partial class member_WebOt_FT_order_Lm
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Labtmwinno;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabUsername;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabBzname;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Labxynd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden WagerTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TxtButData;
}
