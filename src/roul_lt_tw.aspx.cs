/*
 * Shows a company's rules text for a game. For a session with a UserId, it loads the text through
 * CoInfo_CoBylaw, using the session's Cono and the GameType query value, and puts it in Roul_lt.
 * The ClsDataManage is opened with load and released with Unload, and errors show as browser
 * alerts.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class roul_lt_tw : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ClsDataManage dataFun = null;
        try
        {
            string mGameType = Request.QueryString["GameType"];
            // Without a UserId the page stays empty, and because dataFun is still null the finally
            // block does nothing.
            if (Session["UserId"] == null)
            {
                return;
            }

            dataFun = new ClsDataManage(Application["TimeZone"].ToString());

            dataFun.SqlConn = Application["MySqlConn"].ToString();
            dataFun.load();
            string strCoBylaw = "";
            bool Result = dataFun.CoInfo_CoBylaw(Session["Cono"].ToString(), ref strCoBylaw, mGameType);
            // When the lookup returns false, Roul_lt keeps whatever the markup gave it.
            if (Result)
            {
                Roul_lt.InnerHtml = strCoBylaw;
            }
            dataFun.Unload();
            // Nulled after Unload so the finally block does not unload it a second time.
            dataFun = null;

        }
        catch (System.Data.OleDb.OleDbException Ex)
        {
            // The doubled backslashes pass \r\n into the script as escape text, so the alert
            // breaks the line there.
            Response.Write("<script>alert('提示信息！  \\r\\n" + Ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception Ex)
        {
            Response.Write("<script>alert('错误信息！  \\r\\n" + Ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Still set when the lookup threw, so its connection is closed here.
            if (dataFun != null)
            {
                dataFun.Unload();
            }
        }
    }

}
