/*
 * Shows or hides the Tm, D3 and P3 header lines. Each line is hidden when its character in
 * SysTm3DP3 is '0', or when its session flag is present and is not "1".
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class member_WebOt_lt_header : System.Web.UI.Page
{
    public string mGameType = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // The value must have at least three characters, or Substring throws. An absent session
        // flag leaves the line as the application value set it.
        String vSysTm3DP3 = Application["SysTm3DP3"].ToString();
        if (vSysTm3DP3.Substring(0, 1) == "0")
        {
            TmLine.Visible = false;
        }
        if (vSysTm3DP3.Substring(1, 1) == "0")
        {
            D3Line.Visible = false;
        }
        if (vSysTm3DP3.Substring(2, 1) == "0")
        {
            P3Line.Visible = false;
        }
        if (Session["TmsysUser"] != null && Session["TmsysUser"].ToString() != "1")
        {
            TmLine.Visible = false;
        }
        if (Session["D3sysUser"] != null && Session["D3sysUser"].ToString() != "1")
        {
            D3Line.Visible = false;
        }
        if (Session["P3sysUser"] != null && Session["P3sysUser"].ToString() != "1")
        {
            P3Line.Visible = false;
        }

        mGameType = Request.QueryString["GameType"];


    }
}
