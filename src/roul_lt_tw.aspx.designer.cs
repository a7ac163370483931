// Controls that the code-behind names, declared in roul_lt_tw.aspx.
public partial class roul_lt_tw
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Roul_lt;
}
