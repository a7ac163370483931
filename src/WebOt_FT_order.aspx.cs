/*
 * Code-behind for a wager-entry page. Page_Load checks the login, copies the user and round values
 * out of the session, and reads the game type, class id, type id and optional amount from the
 * query string; on first load it draws the chip table through loadShow. ButOk_Click parses the
 * posted wager text, confirms the round is still in play, runs three checks in order and writes
 * the wagers with DataButtonCelar; every rejection redraws the table and stops. After a write the
 * credit label is refreshed from the session and the browser opens the today-wagers list.
 * DataButton is a separate path that reads one input box per type row and adds each wager itself.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class member_WebOt_FT_order : System.Web.UI.Page
{
    /// <summary>
    /// Opened and closed inside each handler; loadShow and DataButton expect it to be open already.
    /// </summary>
    OleDbConnection myConnection;

    /// <summary>
    /// Game type from the query string; the switches handle "TM", "D3" and "P3", and the value is
    /// passed to every data call.
    /// </summary>
    public string mGameType = "";
    public string mOtMessage = "";
    /// <summary>
    /// Set by reference from tmplshowChipList in loadShow.
    /// </summary>
    public string mChipCaption = ""; //彩码

    public string mClassid = "";
    public string mChipId = "";
    /// <summary>
    /// Optional amount from the TmJe query value, passed unchanged to tmplshowChipList; it stays
    /// empty when absent.
    /// </summary>
    public string mChipMoney = "";//投注金额 2010-4-15


    /// <summary>
    /// Current time in the configured zone, formatted with a colon before the milliseconds, such as
    /// 12:05:33:250; DataButton refreshes it after every wager.
    /// </summary>
    private String mSysNowDt = "";

    /// <summary>
    /// Transaction handed to DataButtonCelar, ChipOt_Add and the credit update command.
    /// </summary>
    private OleDbTransaction myTrans;
    /// <summary>
    /// Sequence number passed with each wager; DataButton adds one after every ChipOt_Add call,
    /// whether or not that call succeeded.
    /// </summary>
    private int mRandomNo;



    private String mWinno;
    private String mWindate;


    /// <summary>
    /// These fields are filled by Get_Page_Session in Page_Load. ASP.NET raises Load before
    /// postback events, so ButOk_Click sees them filled on the same request.
    /// </summary>
    private String mCono;
    private String mCoName;
    private String mUserId;
    private String mClientIP_User;
    private String mUserLevel;
    private String mUserLevelPl;

    /// <summary>
    /// Four level percentages taken from the session and passed unchanged to the wager writers.
    /// </summary>
    private string mPercentNumD;
    private string mPercentNumC;
    private string mPercentNumB;
    private string mPercentNumA;


    /// <summary>
    /// Credit value shown in Labxynd; DataButton subtracts the wagered sum from it, and ButOk_Click
    /// reloads it from Session["UserTmXynd"].
    /// </summary>
    private String mUserXynd;
    private String mUserXyndyy;
    private String mMoneyName;

    private String mPlayStop = "";
    /// <summary>
    /// Passed to WagerSplit and DataCheck.
    /// </summary>
    private string mtmtypeStop = "";

    protected void Page_Load(object sender, EventArgs e)
    {


        try
        {

            mGameType = Request.QueryString["GameType"];

            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());

            SystemItemClass mSystemItemClass = new SystemItemClass(Application["TimeZone"].ToString());
            mSystemItemClass.SqlConn = Application["MySqlConn"].ToString();
            // Stops the page when verification fails; the verifier is given the logout URL.
            if (!mSystemItemClass.User_Login_Verification(this.Page, Application["UserLogoutUrl"].ToString()))
                return;

            ClsDataManage mClass = new ClsDataManage(Application["TimeZone"].ToString());

            // Fills every user, round and limit field by reference, so it must run before anything
            // reads them.
            mClass.Get_Page_Session(this.Page, mGameType, ref mWinno, ref mWindate, ref mCono, ref mCoName, ref mUserId, ref mMoneyName, ref mUserXynd, ref mUserXyndyy, ref mClientIP_User, ref mUserLevel, ref mUserLevelPl, ref mOtMessage, ref mPlayStop, ref mtmtypeStop, ref mPercentNumD, ref mPercentNumC, ref mPercentNumB, ref mPercentNumA);
            mSysNowDt = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("yyyy-MM-dd HH:mm:ss:fff");

            Labtmwinno.InnerHtml = mWinno;
            LabUsername.InnerHtml = mUserId;
            LabBzname.InnerHtml = mMoneyName;
            Labxynd.InnerHtml = mUserXynd;


            // A missing class or type id sends the user back to the selection page for the three
            // known game types; any other game type just stops rendering.
            if (string.IsNullOrEmpty(Request.QueryString["tmClassId"]) || string.IsNullOrEmpty(Request.QueryString["TmTypeId"]))
            {
                switch (mGameType)
                {
                    case "TM":
                        Response.Redirect("../App/select_lt.aspx?GameType=TM"); return;
                    case "D3":
                        Response.Redirect("../App/select_lt.aspx?GameType=D3"); return;
                    case "P3":
                        Response.Redirect("../App/select_lt.aspx?GameType=P3"); return;
                }
                return;
            }

            if (!string.IsNullOrEmpty(Request.QueryString["tmClassId"]))
            {
                mClassid = Request.QueryString["tmClassId"].ToString();
            }
            else
            {
                return;
            }
            if (!string.IsNullOrEmpty(Request.QueryString["TmTypeId"]))
            {
                mChipId = Request.QueryString["TmTypeId"].ToString();
            }
            else
            {
                return;
            }
            //投注金额 2010-4-15
            if (!string.IsNullOrEmpty(Request.QueryString["TmJe"]))
            {
                mChipMoney = Request.QueryString["TmJe"].ToString();//2010-4-15
            }

            // The table is drawn only on first load, because ButOk_Click redraws it itself on
            // postback.
            myConnection.Open();
            if (!this.Page.IsPostBack)
            {
                loadShow();
            }
            myConnection.Close();
        }
        catch (OleDbException f)
        {
            Response.Write("<script>alert('错误信息！" + f.Message.ToString() + "')</script>");
            myConnection.Close();
        }

    }
    //显示表单内容

    #region   loadShow
    private void loadShow()
    {
        try
        {
            // Single quotes are doubled inside the filter fragments, so the class id O'1 becomes
            // (tmClassId ='O''1').
            string mWhereClassId = "(tmClassId ='" + mClassid.Replace("'", "''") + "')";
            string mWhereTypeId = "(TmTypeId ='" + mChipId.Replace("'", "''") + "')";

            ClsDataManage mClass = new ClsDataManage(Application["TimeZone"].ToString());

            // The helper uses this page's connection, so the caller must have opened it first.
            mClass.SetMyConnection = myConnection;
            // Renders the TabChip table for the class and type, passes the amount through, and
            // returns the caption in mChipCaption; tmXnshowOnly then shows the existing wagers for
            // the class.
            mClass.tmplshowChipList(this.Page, mGameType, mCono, mUserLevelPl, mWhereClassId, mWhereTypeId, "TabChip", "", "", mChipMoney, ref mChipCaption);//2010-4-15

            mClass.tmXnshowOnly(this.Page, mGameType, mCono, mUserId, mWhereClassId, "", "", "");
        }
        catch (OleDbException e)
        {
            // Quotes and CRLF are replaced with spaces so the message does not close the
            // JavaScript string literal or split it across lines.
            Response.Write("<script>alert('提示信息！ " + e.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (System.Exception e)
        {
            Response.Write("<script>alert('错误信息！ " + e.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }

    }
    #endregion


    //提交
    #region   ButOk_Click
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            string mTypeId = "";
            string mWhereClassIdType = "";



            string mTypeNameList = "";
            long mSumJe = 0;
            // The two lists are filled by WagerSplit and handed to DataButtonCelar.
            ArrayList[] mListArray = new ArrayList[2];

            TxtButData.Value = "";

            ClsDataManage mClass = new ClsDataManage(Application["TimeZone"].ToString());
            // Parses the posted wager text into type ids, a class and type filter, a name list, a
            // total amount and the wager lists; this runs before the connection is opened.
            mClass.WagerSplit(WagerTxt.Value, mtmtypeStop, ref mTypeId, ref mWhereClassIdType, ref mTypeNameList, ref mSumJe, ref mListArray);

            myConnection.Open();
            //检测数据封盘是否过期
            ClsPlayStop PlayStop = new ClsPlayStop();
            string mRefreshStatus = "";
            // Rechecks the stop state of the round against tmwinend. Any result other than "play"
            // rejects the whole submission.
            mRefreshStatus = PlayStop.RefreshSessionStop(this.Page, mCono, Application["TimeZone"].ToString(), myConnection, "tmwinend", mGameType);
            if (mRefreshStatus != "play")
            {
                myConnection.Close();
                Response.Write("<script>alert('提示信息！ 已封盘不能提交！ ')</script>");
                return;
            }


            mClass.SetMyConnection = myConnection;
            //数据检测
            if (!mClass.DataCheck(this.Page, mGameType, mCono, mUserId, mtmtypeStop, mTypeId))
            {
                loadShow();
                myConnection.Close();
                return;
            }
            //以前输赢
            if (!mClass.DataClassCheck(this.Page, mGameType, mCono, mUserId, mWhereClassIdType))
            {
                loadShow();
                myConnection.Close();
                return;
            }
            //最小可下投注额
            if (!mClass.DataSumCheck(this.Page, mCono, mUserId, mSumJe))
            {
                loadShow();
                myConnection.Close();
                return;
            }

            //注入数据库
            if (!mClass.DataButtonCelar(this.Page, mGameType, Application["SystemChipSpeed"].ToString(), Application["TimeZone"].ToString(), mCono, mUserId, mTypeNameList, mWinno, mClientIP_User, mUserLevel, mUserLevelPl, mPercentNumD, mPercentNumC, mPercentNumB, mPercentNumA, mRandomNo, mSysNowDt, mListArray, myTrans))
            {
                loadShow();
                myConnection.Close();
                return;
            }

            //重载默认成数
            mUserXynd = Session["UserTmXynd"].ToString();
            mUserXyndyy = Session["UserTmXyndyy"].ToString();
            Labxynd.InnerText = mUserXynd;

            //单子判断
            SystemItemClass mSystemItemClass = new SystemItemClass(Application["TimeZone"].ToString());
            // Runs after the wagers are stored, and takes the company from Session["CoNo"] rather
            // than mCono.
            mSystemItemClass.Systme_AutoPlOt(mGameType, mClassid, Session["CoNo"].ToString(), myConnection);

            loadShow();
            myConnection.Close();
            // The game type is URL-encoded and then JavaScript-escaped before it goes into the
            // script; the list opens in the same window.
            Response.Write("<script>alert('提示信息！金额提交完成！请在下注状况中核对！ ');window.open('../App/today_wagers_List.aspx?GameType=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(mGameType)) + "&UserXynd=" + Session["UserTmXynd"] + "','_self');</script>");

        }
        catch (OleDbException ex)
        {
            Response.Write("<script>alert('提示信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (System.Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Runs on every path; closing a connection that is already closed has no effect.
            myConnection.Close();
        }

    }
    #endregion

    #region DataButton
    /// <summary>
    /// Adds one wager for each type row of the class whose input box is not empty. It then charges
    /// the summed amount to the xyndyy column and moves the same amount in the session from
    /// UserTmXynd to UserTmXyndyy. On any exception it shows an alert and returns false.
    /// </summary>
    private bool DataButton(string vGameType, string vWhereClassId)
    {
        try
        {
            string mCommandText = "";

            // Reads v_tmtype, v_d3type or v_p3type, and adds the column named by mUserLevelPl to
            // the select list; for any other game type the command text stays empty.
            switch (vGameType)
            {
                case "TM":
                    mCommandText = "SELECT  TmTypeId,TmTypeName,TmTypeValue,TmTypeCaption,tmClassId, " + mUserLevelPl + "  FROM v_tmtype  WHERE (" + vWhereClassId + ") and  cono ='" + mCono + "' ORDER By TmTypeId ";
                    break;
                case "D3":
                    mCommandText = "SELECT  TmTypeId,TmTypeName,TmTypeValue,TmTypeCaption,tmClassId, " + mUserLevelPl + "  FROM v_d3type  WHERE (" + vWhereClassId + ") and  cono ='" + mCono + "' ORDER By TmTypeId ";
                    break;
                case "P3":
                    mCommandText = "SELECT  TmTypeId,TmTypeName,TmTypeValue,TmTypeCaption,tmClassId, " + mUserLevelPl + "  FROM v_p3type  WHERE (" + vWhereClassId + ") and  cono ='" + mCono + "' ORDER By TmTypeId ";
                    break;
            }

            DataSet myDataSet = new System.Data.DataSet();
            ClsDataManage mClass = new ClsDataManage(Application["TimeZone"].ToString());
            mClass.SetMyConnection = myConnection;
            mClass.GetDataSet(this.Page, ref myDataSet, mCommandText);

            int mSumJe = 0;
            int mTextJe = 0;
            SystemItemClsChipManage mChipOt = new SystemItemClsChipManage(Application["SystemChipSpeed"].ToString(), Application["TimeZone"].ToString());

            for (int i = 0; i < myDataSet.Tables[0].Rows.Count; i++)
            {
                DataRow MyRow = myDataSet.Tables[0].Rows[i];
                // Each row maps to an input control by its caption, so caption 01 looks up Txt01.
                HtmlInputText TxtTak = (HtmlInputText)this.FindControl("Txt" + MyRow["TmTypeCaption"].ToString());

                if (TxtTak.Value != "")
                {
                    // int.Parse throws on non-numeric text, which ends the loop and returns false
                    // after any earlier rows were already added.
                    mTextJe = int.Parse(TxtTak.Value);

                    bool mRTnBool = mChipOt.ChipOt_Add(myConnection, myTrans, mGameType, "0", MyRow["tmClassId"].ToString(), mWinno, MyRow["TmTypeId"].ToString(), MyRow["TmTypeName"].ToString(), MyRow["TmTypeValue"].ToString(), MyRow["TmTypeName"].ToString(), MyRow["TmTypePl"].ToString(), MyRow["TmTypePla"].ToString(), mCono, mUserId, mClientIP_User, mUserLevel, mPercentNumD, mPercentNumC, mPercentNumB, mPercentNumA, mTextJe.ToString(), mRandomNo.ToString(), mSysNowDt, "0");
                    // Timestamp and sequence number move on after every add, so each row gets its
                    // own values.
                    mSysNowDt = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("yyyy-MM-dd HH:mm:ss:fff");
                    mRandomNo = mRandomNo + 1;



                    // Only successful adds count toward the total and clear their box, so a row
                    // that failed keeps its amount on the form.
                    if (mRTnBool == true)
                    {
                        mSumJe = mSumJe + mTextJe;
                        TxtTak.Value = "";
                    }
                }

            }
            myDataSet.Clear();
            myDataSet.Dispose();

            if (mSumJe > 0)
            {

                // OleDb parameters are positional, so SumJe must be added before UserId to match
                // the two ? markers.
                OleDbCommand myCommand0 = new OleDbCommand("update systemusers  set xyndyy = xyndyy + ?  where userid = ? ", myConnection);
                myCommand0.Parameters.AddWithValue("@SumJe", mSumJe);
                myCommand0.Parameters.AddWithValue("@UserId", (object)mUserId ?? DBNull.Value);
                myCommand0.Transaction = myTrans;
                int rtn0 = myCommand0.ExecuteNonQuery();
                // The session figures change only when the update touched a row; UserTmXynd 1000
                // and a total of 150 give 850, and UserTmXyndyy rises by 150.
                if (rtn0 != 0)
                {
                    Session["UserTmXynd"] = (Double.Parse(Session["UserTmXynd"].ToString()) - mSumJe).ToString();
                    Session["UserTmXyndyy"] = (Double.Parse(Session["UserTmXyndyy"].ToString()) + mSumJe).ToString();
                    mUserXynd = Session["UserTmXynd"].ToString();
                    mUserXyndyy = Session["UserTmXyndyy"].ToString();
                    Labxynd.InnerText = mUserXynd;
                }
            }

            return true;
        }
        catch (OleDbException e)
        {
            Response.Write("<script>alert('提示信息！ " + e.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
        catch (System.Exception e)
        {
            Response.Write("<script>alert('错误信息！ " + e.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return false;
        }
    }
    #endregion
}
