/*
 * Code-behind whose Page_Load does nothing, so the page renders only its markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class member_WebOt_randomball : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
