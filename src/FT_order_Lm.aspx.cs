/*
 * Shows a bet slip for the chosen class and items, and places the wagers when the user confirms.
 * Page_Load checks the login and copies the user's session values into fields through
 * Get_Page_Session. On the first load it calls loadShow, which draws the chip list and the
 * current-period balance. ButOk_Click splits the submitted wager text, rechecks that betting is
 * open, checks types, classes and credit, places the wagers through DataButtonCelar, then redraws
 * and sends the browser to the wager list. Both handlers share one OleDb connection field and open
 * and close it around each piece of work.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



public partial class member_WebOt_FT_order_Lm : System.Web.UI.Page
{
    public string mGameType = "";
    public string mOtMessage = "";
    /// <summary>
    /// Filled in loadShow by tmplshowChipList through its ref argument.
    /// </summary>
    public string mChipCaption = "";
    public string mClassid = "";
    public string mChipId = "";
    public string mChipMoney = "";

    /// <summary>
    /// Shared by Page_Load, loadShow and ButOk_Click, each of which opens it and closes it again
    /// before leaving.
    /// </summary>
    private System.Data.OleDb.OleDbConnection myConnection;
    private System.Data.OleDb.OleDbTransaction myTrans;

    /// <summary>
    /// Server time in the configured time zone, set on every request and handed to DataButtonCelar;
    /// the format puts a colon, not a dot, before the milliseconds.
    /// </summary>
    private string mSysNowDt = "";
    private int mRandomNo;
    /// <summary>
    /// These session-derived values are filled by Get_Page_Session in Page_Load, which runs on
    /// postbacks too, so ButOk_Click works with values read on the same request.
    /// </summary>
    private string mWinno;
    private string mWindate;
    private string mCono;
    private string mCoName;
    private string mUserId;
    private string mClientIP_User;
    private string mUserLevel;
    private string mUserLevelPl;
    private string mPercentNumD;
    private string mPercentNumC;
    private string mPercentNumB;
    private string mPercentNumA;
    private string mUserXynd;
    private string mUserXyndyy;
    private string mMoneyName;
    private string mPlayStop = "";
    /// <summary>
    /// Passed to both WagerSplit and DataCheck when wagers are submitted.
    /// </summary>
    private string mtmtypeStop = "";
    /// <summary>
    /// On a postback ASP.NET runs this before ButOk_Click, so the fields it fills are ready for the
    /// click handler.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            mGameType = Request.QueryString["GameType"];
            myConnection = new System.Data.OleDb.OleDbConnection(Application["MySqlConn"].ToString());

            SystemItemClass SysFun = new SystemItemClass(Application["TimeZone"].ToString());
            SysFun.SqlConn = Application["MySqlConn"].ToString();
            // On a failed check the method returns before any query value is read or the
            // connection is opened.
            if (SysFun.User_Login_Verification(this.Page, Application["UserLogoutUrl"].ToString()) == false)
            {
                return;
            }
            ClsDataManage dataFun = new ClsDataManage(Application["TimeZone"].ToString());
            dataFun.Get_Page_Session(this.Page, mGameType, ref mWinno, ref mWindate, ref mCono, ref mCoName, ref mUserId, ref mMoneyName, ref mUserXynd, ref mUserXyndyy,
                ref mClientIP_User, ref mUserLevel, ref mUserLevelPl, ref mOtMessage, ref mPlayStop, ref mtmtypeStop,
                ref mPercentNumD, ref mPercentNumC, ref mPercentNumB, ref mPercentNumA);
            mSysNowDt = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("yyyy-MM-dd HH:mm:ss:fff"); //取得服务器时间

            Labtmwinno.InnerHtml = mWinno;

            LabUsername.InnerHtml = mUserId;
            LabBzname.InnerHtml = mMoneyName;
            Labxynd.InnerHtml = mUserXynd;

            // A missing tmClassId or TmNo ends the request with nothing drawn, while a missing
            // TmJe only leaves mChipMoney empty.
            if (!string.IsNullOrEmpty(Request.QueryString["tmClassId"]))
            {
                mClassid = Request.QueryString["tmClassId"].ToString();
            }
            else
            {
                return;
            }
            if (!string.IsNullOrEmpty(Request.QueryString["TmNo"]))
            {
                mChipId = Request.QueryString["TmNo"].ToString();
            }
            else
            {
                return;
            }
            if (!string.IsNullOrEmpty(Request.QueryString["TmJe"]))
            {
                mChipMoney = Request.QueryString["TmJe"].ToString();
            }


            myConnection.Open();
            // On a postback the connection is opened and closed with no work, because ButOk_Click
            // redraws for itself after its checks.
            if (!this.Page.IsPostBack)
            {
                loadShow();
            }
            myConnection.Close();

        }
        catch (System.Data.OleDb.OleDbException Ex)
        {
            Response.Write("<script>alert('错误信息！" + Ex.Message.ToString() + "')</script>");
            myConnection.Close();
        }
    }
    private void loadShow()
    {
        try
        {
            // Single quotes are doubled so the class id stays inside its SQL string literal.
            string whereClassId = "(tmClassId ='" + mClassid.Replace("'", "''") + "')";
            string chip = "";
            // TmNo holds captions separated by semicolons, and each non-empty one becomes one OR
            // term.
            string[] captions = mChipId.Split(';');
            string captionWhere = "";
            foreach (string x in captions)
            {
                if (x.Length > 0)//如果去掉分割线  则为""  所以不加判断就会多一条 " TmTypeCaption = '' or "
                {
                    captionWhere += " TmTypeCaption = '" + x.Replace("'", "''") + "' or ";
                }

            }
            // Cuts the leading space and the final 'or ', so TmNo 'A;B;' gives TmTypeCaption = 'A'
            // or  TmTypeCaption = 'B' with a trailing space; if no caption is non-empty,
            // captionWhere is empty, Substring throws, and the general catch shows it as an alert.
            chip = captionWhere.Substring(1, captionWhere.Length - 4);

            ClsDataManage dataFun = new ClsDataManage(Application["TimeZone"].ToString());
            // Queries run on the page's open connection, so loadShow has to be called between Open
            // and Close.
            dataFun.SetMyConnection = myConnection;
            dataFun.tmplshowChipList(this.Page, mGameType, mCono, mUserLevelPl, whereClassId, chip, "TabChip", "", "",mChipMoney,ref mChipCaption);

            //本期注单欠额
            dataFun.tmXnshowOnly(this.Page, mGameType, mCono, mUserId, whereClassId, "", "LabDxA", "LabCapName");
        }
        catch (System.Data.OleDb.OleDbException Ex)
        {
            // Quotes and line breaks become spaces so the message fits inside the single-quoted
            // JavaScript string.
            Response.Write("<script>alert('提示信息！ " + Ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception Ex)
        {
            Response.Write("<script>alert('错误信息！ " + Ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }

    }

    protected void ButOk_Click(object sender, System.EventArgs e)
    {
        try
        {
            // Cleared first so no value from an earlier submission remains.
            TxtButData.Value = "";

            string mTypeId = "";
            string mWhereClassIdType = "";
            string mTypeNameList = "";
            long mSumJe = 0;
            System.Collections.ArrayList[] mListArray = new System.Collections.ArrayList[2];


            ClsDataManage dataFun = new ClsDataManage(Application["TimeZone"].ToString());
            // Parses the posted wager text into type ids, a class filter, a name list, the total
            // amount and two entry lists, all returned through ref arguments.
            dataFun.WagerSplit(WagerTxt.Value, mtmtypeStop, ref  mTypeId, ref  mWhereClassIdType, ref mTypeNameList, ref mSumJe, ref mListArray);

            myConnection.Open();

            // 再次判断期数及封盘值
            ClsPlayStop CheckStopFun = new ClsPlayStop();
            string mRefreshStatus = "";
            mRefreshStatus = CheckStopFun.RefreshSessionStop(this.Page, mCono, Application["TimeZone"].ToString(), myConnection, "tmwinend", mGameType);
            // Only the exact status 'play' lets the submission go on; any other value rejects it
            // before any check runs.
            if (mRefreshStatus != "play")
            {
                myConnection.Close();
                Response.Write("<script>alert('提示信息！ 已封盘不能提交！ ')</script>");
                return;
            }

            //判断非系统开放的族类ID投注
            dataFun.SetMyConnection = myConnection;
            // The checks run as types, classes, credit, then placement; the first failure redraws
            // the slip and stops, so no later step runs.
            if (!dataFun.DataCheck(this.Page, mGameType, mCono, mUserId, mtmtypeStop, mTypeId))
            {
                loadShow();
                myConnection.Close();
                return;
            }
            if (!dataFun.DataClassCheck(this.Page, mGameType, mCono, mUserId, mWhereClassIdType))
            {
                loadShow();
                myConnection.Close();
                return;
            }
            // 再次判断信用是否足够
            if (!dataFun.DataSumCheck(this.Page, mCono, mUserId, mSumJe))
            {
                loadShow();
                myConnection.Close();
                return;
            }
            //运行下注
            if (!dataFun.DataButtonCelar(this.Page, mGameType, Application["SystemChipSpeed"].ToString(), Application["TimeZone"].ToString(), mCono, mUserId, mTypeNameList, mWinno, mClientIP_User, mUserLevel, mUserLevelPl, mPercentNumD, mPercentNumC, mPercentNumB, mPercentNumA, mRandomNo, mSysNowDt, mListArray, myTrans))
            {
                loadShow();
                myConnection.Close();
                return;
            }
            // Read back from session after placement so the label shows what is stored there now;
            // a missing key makes ToString throw, and the general catch reports it.
            mUserXynd = Session["UserTmXynd"].ToString();
            mUserXyndyy = Session["UserTmXyndyy"].ToString();
            Labxynd.InnerText = mUserXynd;
            //判断是否跳盘 ///////////////////////////
            SystemItemClass sysClass = new SystemItemClass(Application["TimeZone"].ToString());
            sysClass.Systme_AutoPlOt(mGameType, mClassid, Session["CoNo"].ToString(), myConnection);
            // Redraws the slip while the connection is still open.
            loadShow();
            myConnection.Close();
            // Each parameter is URL-encoded for the query string and then JavaScript-escaped for
            // the quoted literal; '_self' loads the list in place of this page.
            Response.Write("<script>alert('提示信息！金额提交完成！请在下注状况中核对！ ');window.open('../App/today_wagers_List.aspx?GameType=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(mGameType)) + "&UserXynd="
                + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(Session["UserTmXynd"]))) + "','_self');</script>");
        }
        catch (System.Data.OleDb.OleDbException Ex)
        {
            Response.Write("<script>alert('提示信息！ " + Ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception Ex)
        {
            Response.Write("<script>alert('错误信息！ " + Ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Closing an already closed OleDbConnection raises no error, so the early closes above
            // and this one can both run.
            myConnection.Close();
        }
    }
}
