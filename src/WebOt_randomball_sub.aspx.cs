/*
 * Code-behind for a page that shows the drawn numbers of a result row for one company. On first
 * load it opens the connection, runs ImageShow and closes the connection in a finally block.
 * ImageShow takes the company from the query string, or else from the session; in the session case
 * it continues only when the stop flag for the game type is "stop". It then reads the game's NoWin
 * table and copies the seven number columns, the count of filled ones and a caption line into
 * public fields.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class member_WebOt_randomball_sub : System.Web.UI.Page
{
    OleDbConnection myConnection;
    /// <summary>
    /// The count and the seven numbers stay "0" when no row is read, when the method returns early,
    /// or on postback.
    /// </summary>
    public string mBallLenb = "0";
    public string mBallA = "0";
    public string mBallB = "0";
    public string mBallC = "0";
    public string mBallD = "0";
    public string mBallE = "0";
    public string mBallF = "0";
    public string mBall = "0";

    /// <summary>
    /// Caption with the draw name, the current time in the configured zone and the draw time.
    /// </summary>
    public string mLabShow = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        myConnection = new OleDbConnection(Application["MySqlConn"].ToString());

        if (!this.Page.IsPostBack)
        {
            myConnection.Open();
            try
            {
                ImageShow();
            }
            finally
            {
                myConnection.Close();
            }

        }
    }


    #region   ImageShow
    private void ImageShow()
    {
        OleDbCommand myCommand;
        string mCono = "";
        string mGameType = Request.QueryString["GameType"];

        // A CoNo in the query string skips both the session lookup and the stop-flag check.
        if (!string.IsNullOrEmpty(Request.QueryString["CoNo"]))
        {
            mCono = Request.QueryString["CoNo"];
        }
        else
        {
            if (Session["CoNo"] == null)
            {
                Response.Redirect("../app/logout.aspx");
                return;
            }
            mCono = Session["CoNo"].ToString();
            // Reads Session[GameType + "Stop"], such as "TMStop" for game TM; the display goes on
            // only when it equals "stop".
            if (this.Page.Session[mGameType + "Stop"].ToString() != "stop")
            {
                return;
            }
        }



        string mCommandText = "";
        // tmNoWin, D3NoWin and p3NoWin are queried with the same columns; an unknown game type
        // returns with nothing read.
        switch (mGameType)
        {
            case "TM":
                mCommandText = "SELECT   sysid, tmwinno, tmwindate, tmwinName,  tmwinmemo, tmwinstart, tmwinend, CoNo, TmZma, TmZmb, TmZmc, TmZmd, TmZme, TmZmf, TmZm, TmZmSum, TmZmDa, TmZmXa, TmZmHeda,TmZmSumda, TmZmSumxa, TmDate,Manageid, ManageName, ManageDate   FROM tmNoWin where CoNo = ? ";
                break;
            case "D3":
                mCommandText = "SELECT   sysid, tmwinno, tmwindate, tmwinName,  tmwinmemo, tmwinstart, tmwinend, CoNo, TmZma, TmZmb, TmZmc, TmZmd, TmZme, TmZmf, TmZm, TmZmSum, TmZmDa, TmZmXa, TmZmHeda,TmZmSumda, TmZmSumxa, TmDate,Manageid, ManageName, ManageDate   FROM D3NoWin where CoNo = ? ";
                break;
            case "P3":
                mCommandText = "SELECT   sysid, tmwinno, tmwindate, tmwinName,  tmwinmemo, tmwinstart, tmwinend, CoNo, TmZma, TmZmb, TmZmc, TmZmd, TmZme, TmZmf, TmZm, TmZmSum, TmZmDa, TmZmXa, TmZmHeda,TmZmSumda, TmZmSumxa, TmDate,Manageid, ManageName, ManageDate   FROM p3NoWin where CoNo = ? ";
                break;
            default:
                return;
        }
        myCommand = new OleDbCommand(mCommandText, myConnection);
        myCommand.Parameters.AddWithValue("@CoNo", mCono);

        OleDbDataReader MyItemDataReader = myCommand.ExecuteReader();

        // Every row overwrites the fields, so when the company has several rows the last one read
        // is shown.
        while (MyItemDataReader.Read())
        {
            // Counts the filled number slots; with TmZma through TmZmf filled and TmZm empty the
            // count is 6.
            int i = 0;
            if (MyItemDataReader["TmZma"].ToString() != "")
            { i++; }
            if (MyItemDataReader["TmZmb"].ToString() != "")
            { i++; }
            if (MyItemDataReader["TmZmc"].ToString() != "")
            { i++; }
            if (MyItemDataReader["TmZmd"].ToString() != "")
            { i++; }
            if (MyItemDataReader["TmZme"].ToString() != "")
            { i++; }
            if (MyItemDataReader["TmZmf"].ToString() != "")
            { i++; }
            if (MyItemDataReader["TmZm"].ToString() != "")
            { i++; }
            // DateTime.Parse uses the current culture and throws on a value it cannot parse.
            DateTime mStartTime = DateTime.Parse(MyItemDataReader["tmwindate"].ToString());
            mLabShow = "现场直播 第" + MyItemDataReader["tmwinName"].ToString() + "期  祝您中奖!</br>香港时间:" + ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("MM-dd HH:mm") + "   开奖时间:" + mStartTime.ToString("MM-dd HH:mm");
            mBallLenb = i.ToString();
            // When no exact match exists, the reader falls back to a case-insensitive name lookup,
            // so TmZmA reads the TmZma column.
            mBallA = MyItemDataReader["TmZmA"].ToString();
            mBallB = MyItemDataReader["TmZmB"].ToString();
            mBallC = MyItemDataReader["TmZmC"].ToString();
            mBallD = MyItemDataReader["TmZmD"].ToString();
            mBallE = MyItemDataReader["TmZmE"].ToString();
            mBallF = MyItemDataReader["TmZmF"].ToString();
            mBall = MyItemDataReader["TmZm"].ToString();
        }
        // Only the reader is closed here; Page_Load's finally closes the connection.
        MyItemDataReader.Close();

    }
    #endregion
}
