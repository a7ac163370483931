/*
 * Builds and submits a multi-number wager slip. Page_Load verifies the login, fills the user
 * fields through Get_Page_Session, and reads the class, type, numbers, stake and fixed number from
 * the query string. On a first request it opens the connection and calls loadShow, which fills the
 * chip table and odds. tmnoshow then expands the numbers into one row per combination using
 * GroupFszh or the Group3Str to Group8Str helpers. ButOk_Click parses the posted wager, checks
 * betting status and limits, books it and rebuilds the slip. All methods share myConnection and
 * the fields that Page_Load sets before the click handler runs on every request.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class member_WebOt_FT_order_9z : System.Web.UI.Page
{
    /// <summary>
    /// Game type from the query string. It is read again on every request, including postbacks, and
    /// passed to every DMCls call and into the success redirect.
    /// </summary>
    public string mGameType = "";

    /// <summary>
    /// Public fields filled during Page_Load and loadShow. mOtMessage is written by
    /// Get_Page_Session, mChipCaption by tmplshowChip and mChipNo by tmnoshow.
    /// </summary>
    public string mOtMessage = "";
    public string mChipCaption = "";
    public string mChipNo = "";
    public string mClassid = "";
    public string mChipId = "";
    public string mChipMoney = "";
    public string mTmNoStr = "";
    /// <summary>
    /// Fixed number. Null means none, as does "00"; tmnoshow treats both the same way.
    /// </summary>
    public string mTmZNo = null;


    /// <summary>
    /// Created in every Page_Load but opened only in Page_Load on a first request or in
    /// ButOk_Click. Each path closes it again before the request ends.
    /// </summary>
    private OleDbConnection myConnection;
    /// <summary>
    /// Passed to the booking methods as it stands; no code here assigns it.
    /// </summary>
    private OleDbTransaction myTrans;
    private int mRandomNo;
    /// <summary>
    /// Timestamp string set once per request in Page_Load and passed to the booking call.
    /// </summary>
    private string mSysNowDt="";

    /// <summary>
    /// Filled by reference from Get_Page_Session, then used for the labels, the checks and the
    /// booking parameters.
    /// </summary>
    private string mWinno;
    private string mWindate;
    private string mCono;
    private string mCoName;
    private string mUserId;
    private string mClientIP_User;
    private string mUserLevel;
    private string mUserLevelPl;
    private string mPlayStop="";
    private string mtmtypeStop = "";
    private string mPercentNumD;
    private string mPercentNumC;
    private string mPercentNumB;
    private string mPercentNumA;
    private string mUserXynd;
    private string mUserXyndyy;
    private string mMoneyName;

        
    /// <summary>
    /// Runs before ButOk_Click on every request, so the query string fields are already set when
    /// the button handler reads them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //================================================================

            mGameType = Request.QueryString["GameType"];

            // Connection only. Nothing is opened until loadShow or ButOk_Click needs it.
            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());


            //===============================================================
            SystemItemClass ObjSystemItem = new SystemItemClass(Application["TimeZone"].ToString());
            ObjSystemItem.SqlConn = Application["MySqlConn"].ToString();
            // If verification fails, the method returns before any query string value or session
            // field is read, and the connection stays closed.
            if (!ObjSystemItem.User_Login_Verification(this.Page, Application["UserLogoutUrl"].ToString()))
            {
                return;
            }
            

            //============================相依WebOt_lt_GameClass.aspx---------------------------
            ClsDataManage DMCls = new ClsDataManage(Application["TimeZone"].ToString());


            //grade_50;win_no;t_stock;seriousness;seriousness_yy;clientip;user_level;user_levelpl;percentnum_d;percentnum_c;percentnum_b;
            //percentnum_a;

            DMCls.Get_Page_Session(this.Page, mGameType, ref mWinno, ref mWindate, ref mCono, ref mCoName, ref mUserId
                    , ref mMoneyName, ref mUserXynd, ref mUserXyndyy
                    , ref mClientIP_User, ref mUserLevel, ref mUserLevelPl
                    , ref mOtMessage, ref mPlayStop, ref mtmtypeStop
                    , ref mPercentNumD, ref mPercentNumC, ref mPercentNumB, ref mPercentNumA);

            // The time is taken in the configured application time zone. The format puts a colon
            // before the milliseconds, e.g. 2024-01-05 13:04:09:120.
            mSysNowDt = ClsGetNow.GetNowTimeZone(Application["TimeZone"].ToString()).ToString("yyyy-MM-dd HH:mm:ss:fff");
            

            // The header labels are refreshed from the session fields on every request, including
            // postbacks.
            Labtmwinno.InnerHtml = mWinno;
            LabUsername.InnerHtml = mUserId;
            LabBzname.InnerHtml = mMoneyName;
            Labxynd.InnerHtml = mUserXynd;
            

            // Without tmClassId or TmTypeId the page returns before the slip is built. TmNo and TmJe
            // are optional and stay "" when absent; TmZNo stays null, which tmnoshow reads as no
            // fixed number.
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
           
            if (!string.IsNullOrEmpty(Request.QueryString["TmNo"]))
            {
                mTmNoStr = Request.QueryString["TmNo"].ToString();
            }
            if (!string.IsNullOrEmpty(Request.QueryString["TmJe"]))
            {
                mChipMoney = Request.QueryString["TmJe"].ToString();
            }

            // TmZNo is kept as a string. tmnoshow compares it only against "00" and null and
            // otherwise puts it in front of each row.
            if (!string.IsNullOrEmpty(Request.QueryString["TmZNo"]))
            {
                mTmZNo = Request.QueryString["TmZNo"].ToString();
            }

            // On a postback the slip is not built here. ButOk_Click calls loadShow itself, which
            // recreates the dynamic rows after the submit.
            if (!Page.IsPostBack)
            {

                myConnection.Open();
                loadShow();

                

                myConnection.Close();

                

                
            }
        }
        catch (OleDbException ex)
        {
            // Only OleDbException is caught here; any other exception from this method propagates to
            // ASP.NET.
            Response.Write("<script>alert('错误信息！" + ex.Message.ToString() + "')</script>");

            // Close is also reached when the exception came before Open. Calling Close on a
            // connection that is already closed does nothing.
            myConnection.Close();
        }
    }

    /// <summary>
    /// Renders the slip: odds and chip info first, then the combination rows. It needs myConnection
    /// to be open, and every caller opens it beforehand.
    /// </summary>
    private void loadShow()
    {
        try
        {
            // Single quotes are doubled before the values go into the SQL fragments that DMCls
            // receives.
            string vClassidSql = "(tmClassId ='" + mClassid.Replace("'", "''") + "')";

            string vChipSql = "(TmTypeId ='" + mChipId.Replace("'", "''") + "')";

            ClsDataManage DMCls = new ClsDataManage(Application["TimeZone"].ToString());
            DMCls.SetMyConnection = myConnection;


            // The target controls are passed by ID string, so TabChip, LabPL and LabTzName must
            // exist on the page. mChipCaption comes back by ref.
            DMCls.tmplshowChip(this.Page, mGameType, mCono, mUserLevelPl,
                    vClassidSql, vChipSql,
                    "TabChip", "LabPL", "LabTzName",
                    mChipMoney, ref mChipCaption);

            // The three trailing empty strings are passed as they stand.
            DMCls.tmXnshowOnly(this.Page, mGameType, mCono, mUserId, vClassidSql, "", "", "");

            //负三组合判断部分否决因数
            int GroupNum = 0;
            int TmNoLen = 0;
            // For class 63 and type 6301, the odds are spread over the number of combinations in
            // the entry.
            if (mClassid == "63" && mChipId == "6301")
            {
                GroupFszh(mTmNoStr, out TmNoLen, out GroupNum);
                Label LabPL = (Label)Page.FindControl("LabPL");
                decimal mLabPL = 0;
                // Example: an odds label of 8.64 and parts of lengths 2,2,3,3,3,2,2 (GroupNum 432)
                // give 0.02, shown with at most three decimals. Label text that is not a number
                // throws FormatException, which the general catch below alerts.
                mLabPL = decimal.Parse(LabPL.Text) / GroupNum;
                LabPL.Text = mLabPL.ToString("0.###");
            }
            // tmnoshow runs after tmplshowChip, so its rows are added to TabChip after whatever
            // that method put there.
            tmnoshow(mClassid, mChipId, mTmNoStr, mTmZNo, mChipMoney, out mChipNo);
        }
        catch (OleDbException Odbcex)
        {
            Response.Write("<script>alert('提示信息！ " + Odbcex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");


        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }


    /// <summary>
    /// Order matters: parse the slip, confirm betting is still open, run the three limit checks,
    /// then book. Every early exit rebuilds the slip with loadShow and closes the connection before
    /// returning; an exception is alerted and the finally block closes it.
    /// </summary>
    protected void ButOk_Click(object sender, EventArgs e)
    {
        try
        {
            // The hidden field is cleared at the start of every submit.
            TxtButData.Value = "";


            string mTypeId="";
            string mWhereClassIdType = "";
            string mTypeNameList = "";
            long mSumJe = 0;

            ArrayList[] mListArray = new ArrayList[2];
            

            ClsDataManage DMCls = new ClsDataManage(Application["TimeZone"].ToString());
            
            // Parses the posted WagerTxt value into the type id, the class where clause, the type
            // names, the total stake and two lists. This happens before Open, so a parse exception
            // never opens the connection.
            DMCls.WagerLmSplit(this.WagerTxt.Value, mtmtypeStop,ref mTypeId, ref mWhereClassIdType, ref mTypeNameList, ref mSumJe, ref mListArray);

            myConnection.Open();

             //判断是否可下

             ClsPlayStop PlayStop = new ClsPlayStop();
             string mRefreshStatus = "";
             // Re-reads the betting status with the open connection. Any result other than "play"
             // closes the connection and alerts without booking.
             mRefreshStatus = PlayStop.RefreshSessionStop(this.Page, mCono
                                            , Application["TimeZone"].ToString(), myConnection
                                            , "tmwinend",mGameType);
             if (mRefreshStatus != "play")
             {
                 myConnection.Close();
                 Response.Write("<script>alert('提示信息！ 已封盘不能提交！ ')</script>");
                 return;
             }

            DMCls.SetMyConnection = myConnection;
            // The three checks run in a fixed order: type, class, then total stake. Each failure
            // rebuilds the slip with loadShow so the rows reappear after the postback.
            if (!DMCls.DataCheck(this.Page, mGameType, mCono, mUserId, mtmtypeStop,mTypeId))
            {
                loadShow();

                myConnection.Close();
                return;
            }
            if (!DMCls.DataClassCheck(this.Page, mGameType, mCono, mUserId,mWhereClassIdType))
            {
                loadShow();

                myConnection.Close();
                return;
            }

            // mSumJe is the total stake produced by WagerLmSplit.
            if (!DMCls.DataSumCheck(this.Page, mCono, mUserId, mSumJe))
            {
                loadShow();

                myConnection.Close();
                return;
            }

            bool DataBok = false;
           
            // Class 63 type 6301 books through the Fszh path with GroupNum. Every other
            // combination books through the Lm path.
            if (mClassid == "63" && mChipId == "6301")
            {

                int GroupNum = 0;
                int TmNoLen = 0;
                // Only the first entry of the first list is measured. Example: the entry in the
                // GroupFszh comment has 17 characters, which is inside 4..21. Fewer than 4 or more
                // than 21 leaves DataBok false and takes the failure path below.
                GroupFszh(mListArray[0][0].ToString(), out TmNoLen, out GroupNum);
                if (TmNoLen >= 4 && TmNoLen <= 21)
                {
                    DataBok = DMCls.DataButtonFszhCelar(this.Page, mGameType,
                                    Application["SystemChipSpeed"].ToString(),
                                    Application["TimeZone"].ToString(),
                                    mCono, mUserId, mTypeNameList, mWinno, mClientIP_User,
                                    mUserLevel, mUserLevelPl, mPercentNumD, mPercentNumC,
                                    mPercentNumB, mPercentNumA,
                                    mRandomNo, mSysNowDt,
                                    mListArray,GroupNum, myTrans);
                }
            }
            else
            {
                // Same arguments as the Fszh call except GroupNum.
                DataBok = DMCls.DataButtonLmCelar(this.Page, mGameType,
                                Application["SystemChipSpeed"].ToString(),
                                Application["TimeZone"].ToString(),
                                mCono, mUserId, mTypeNameList, mWinno, mClientIP_User,
                                mUserLevel, mUserLevelPl, mPercentNumD, mPercentNumC,
                                mPercentNumB, mPercentNumA,
                                mRandomNo, mSysNowDt,
                                mListArray,  myTrans);
            }
            // A false result from either booking path, or a skipped Fszh call, rebuilds the slip
            // without showing the success message.
            if (!DataBok)
            {
                loadShow();

                myConnection.Close();
                return;
            }
            //===================================================
            mUserXynd = Session["UserTmXynd"].ToString();
            mUserXyndyy = Session["UserTmXyndyy"].ToString();
            this.Labxynd.InnerText = mUserXynd;

           

            SystemItemClass MyOt = new SystemItemClass(Application["TimeZone"].ToString());
            // Uses Session["CoNo"] here, not the mCono field.
            MyOt.Systme_AutoPlOt(mGameType,mClassid, Session["CoNo"].ToString(), myConnection);
            //==================================================
            loadShow();

            myConnection.Close();
            // The alert is followed by opening the wager list in the same window. The game type
            // and the session value are URL-encoded into the query.
            Response.Write("<script>alert('提示信息！金额提交完成！请在下注状况中核对！ "
                + "');window.open('../App/today_wagers_List.aspx?GameType=" + HttpUtility.UrlEncode(mGameType)
                + "&UserXynd=" + HttpUtility.UrlEncode(Convert.ToString(Session["UserTmXynd"])) + "','_self');</script>");
        }
        catch (OleDbException Odbcex)
        {
            Response.Write("<script>alert('提示信息！ " + Odbcex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
        finally
        {
            // Runs on every path, including the early returns that already closed the connection.
            // A second Close does nothing.
            myConnection.Close();
        }
    }




    /// <summary>
    /// Builds one table row per combination: a numbered caption, a hidden label holding the
    /// numbers, and a stake box prefilled with vTmje. vChipNo lists the row numbers, e.g.
    /// three rows give "1.2.3.".
    /// </summary>
    private void tmnoshow(string vClassid, string vTmTypeId, string vTmNoStr, string vTmZNo,
        string vTmje, out string vChipNo)
    {

        // Assigned first because it is an out parameter. Any exception before the end leaves it ""
        // because the real value is assigned only after the loop.
        vChipNo = "";
       
        try
        {

            int No_Rownum = 1;

            HtmlTableRow myRow;
            HtmlTableCell myCell;

            HtmlInputText MyTxt;
            Label myLabel;

            String mChipNoStr = "";

            string[] mTmNoStrArr = new string[0];
            // Class 63 entries are not expanded; the whole entry becomes one row.
            if (vClassid == "63")
            {
                mTmNoStrArr = new string[] { vTmNoStr };
            }
            else
            {
                // The last two characters of TmTypeId pick the combination size. A type id shorter
                // than two characters throws, and the catch below alerts. A suffix not listed here
                // leaves the array empty, so no rows are added and vChipNo stays "".
                switch (vTmTypeId.Substring(2))
                {
                    case "01":
                        // Without a fixed number, the full size is generated. With one, the size
                        // is one smaller because TmZNo is put in front of each row. Example:
                        // suffix 01, TmZNo 08 and TmNo "01;02;03;04;" give four rows such as
                        // "08;01;02;03".
                        if (vTmZNo == "00" || vTmZNo == null)
                        {
                            mTmNoStrArr = Group4Str(vTmNoStr).Split('!');
                        }
                        else
                        {
                            mTmNoStrArr = Group3Str(vTmNoStr).Split('!');
                        }
                        break;
                    case "02":
                        if (vTmZNo == "00" || vTmZNo == null)
                        {
                            mTmNoStrArr = Group5Str(vTmNoStr).Split('!');
                        }
                        else
                        {
                            mTmNoStrArr = Group4Str(vTmNoStr).Split('!');
                        }
                        break;
                    case "03":
                        if (vTmZNo == "00" || vTmZNo == null)
                        {
                            mTmNoStrArr = Group6Str(vTmNoStr).Split('!');
                        }
                        else
                        {
                            mTmNoStrArr = Group5Str(vTmNoStr).Split('!');
                        }
                        break;
                    case "04":
                        if (vTmZNo == "00" || vTmZNo == null)
                        {
                            mTmNoStrArr = Group7Str(vTmNoStr).Split('!');
                        }
                        else
                        {
                            mTmNoStrArr = Group6Str(vTmNoStr).Split('!');
                        }
                        break;
                    case "05":
                        if (vTmZNo == "00" || vTmZNo == null)
                        {
                            mTmNoStrArr = Group8Str(vTmNoStr).Split('!');
                        }
                        else
                        {
                            mTmNoStrArr = Group7Str(vTmNoStr).Split('!');
                        }
                        break;
                    case "07":
                        // Only the first 19 characters are kept and split on '!'. A shorter string
                        // throws ArgumentOutOfRangeException, which the catch below alerts.
                        mTmNoStrArr = vTmNoStr.Substring(0, 19).Split('!');
                        break;
                }
            }

            int GroupNum = 0;
            int TmNoLen = 0;
            string mShowNo = "";
            foreach (string num in mTmNoStrArr)
            {
                // Skips empty pieces, such as the one after the trailing '!' that each GroupNStr
                // result ends with.
                if (num.Length > 0)
                {
                    if (vClassid == "63")
                    {
                        // Class 63 rows show the normalised entry; TmNoLen and GroupNum are not
                        // used here.
                        mShowNo = GroupFszh(num, out TmNoLen, out GroupNum);
                    }
                    else if (vTmZNo == "00" || vTmZNo == null)
                    {
                        mShowNo = num;
                    }
                    else
                    {
                        mShowNo = vTmZNo + ";" + num;
                    }

                    myRow = new HtmlTableRow();
                    myCell = new HtmlTableCell();

                    // "#00" pads the row number to two digits, e.g. 1 becomes 01. The numbers are
                    // HTML-encoded in both the caption and the hidden label.
                    myCell.InnerHtml = No_Rownum.ToString("#00") + ": [" + HttpUtility.HtmlEncode(mShowNo) + "]  $ = ";
                    myRow.Controls.Add(myCell);


                    myCell = new HtmlTableCell();
                    myLabel = new Label();
                    // IDs are lab1, Txt1, lab2, Txt2 and so on, in the same order as the numbers
                    // in vChipNo.
                    myLabel.ID = "lab" + No_Rownum.ToString();
                    myLabel.Text = HttpUtility.HtmlEncode(mShowNo);
                    myLabel.Attributes.Add("class", "cont_hidden");
                    myCell.Controls.Add(myLabel);

                    MyTxt = new HtmlInputText();
                    // Stake box of at most 7 characters, prefilled with vTmje. The MoneyKey and
                    // Sum_Money handlers are client-side script functions.
                    MyTxt.MaxLength = 7;
                    MyTxt.Size = 4;
                    MyTxt.ID = "Txt" + No_Rownum.ToString();
                    MyTxt.Value = vTmje;
                    MyTxt.Attributes.Add("onKeyPress", "return MoneyKey(event);");
                    MyTxt.Attributes.Add("onKeyUp", "return Sum_Money()");
                    MyTxt.Attributes.Add("class", "List_TmMoneyfont");


                    myCell.Controls.Add(MyTxt);
                    myRow.Controls.Add(myCell);

                    myRow.Attributes.Add("class", "list_cen");

                    TabChip.Controls.Add(myRow);
                    // Three rows give "1.2.3.", with a dot after each number including the last.
                    mChipNoStr = mChipNoStr + (No_Rownum.ToString() + ".");

                    No_Rownum = No_Rownum + 1;
                }
            }


            vChipNo = mChipNoStr;
            
           
        }
        catch (Exception ex)
        {
            Response.Write("<script>alert('错误信息！ " + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
        }
    }

    //初始为    01*02;789*456;789*52;45
    //正确为    01;02;789;456;789;52;45
    //格式判断
    private string GroupFszh(string vtmStr, out int vTmNoLen, out int vGroupNum)
    {
        // Normalises an entry: spaces are removed, '*' is read as ';', empty parts are dropped,
        // and parts are joined by ';'. vTmNoLen is the total character count of the parts and
        // vGroupNum is the product of their lengths. For the example above, lengths 2,2,3,3,3,2,2
        // give 17 and 432.
        string tmNum = vtmStr.Replace(" ", "").Replace("*", ";");
       
        // The parsed parts are accumulated in OldNum, and their total length and length product in
        // TmNoLen and GroupNum.
        int i, j;
        int GroupNum = 1;
        int TmNoLen = 0;
        string OldNum = "";
        String NewNum = "";

        string[] PartStrArr = tmNum.Split(';');
        for (j = PartStrArr.Length, i = 0; i < j; i++)
        {
            NewNum = PartStrArr[i];
            if (NewNum.Length == 0)
            {
                continue;
            }
            OldNum = OldNum + NewNum + ";";
            TmNoLen = TmNoLen + NewNum.Length;
            // GroupNum starts at 1, so an entry with one non-empty part gets that part's length.
            GroupNum = GroupNum * NewNum.Length;
        }
        // Removes the trailing ';'. If no part is non-empty, OldNum is "" and Substring throws
        // ArgumentOutOfRangeException, which the callers' catch blocks alert.
        OldNum = OldNum.Substring(0, OldNum.Length - 1);

        vGroupNum = GroupNum;
        vTmNoLen = TmNoLen;

        return OldNum;
    }

    /// <summary>
    /// Builds every three-element combination, in index order, of the ';' pieces except the last
    /// one. Each combination is joined by ';' and ends with '!'.
    /// </summary>
    private string Group3Str(string vtmStr)
    {
        //============01;02;03;04;05============================
        int i;
        int j;
        int k;
        int m = 1;
        int n = 2;
        int q = 0;
        string TmNumStr = "";

        string[] NumArrStr = vtmStr.Split(';');
        // The loops stop at ArrLen - 1, so the last split piece is never used. The input is
        // therefore expected to end with ';'.
        int ArrLen = NumArrStr.Length - 1;

        // Trace for "01;02;03;04;": ArrLen is 4, and the result is
        // 01;02;03!01;02;04!01;03;04!02;03;04!, four rows.
        for (i = 0; i <= ArrLen - 3; i++)
        {
            for (j = m; j <= ArrLen - 2; j++)
            {
                for (k = n; k <= ArrLen - 1; k++)
                {
                    TmNumStr = TmNumStr + NumArrStr[i] + ';' + NumArrStr[j] + ';' + NumArrStr[k] + '!';
                }
                n = n + 1;
            }

            // After each outer pass, n restarts two above the new i, so each index starts one
            // above the index before it.
            q = q + 1;
            n = 2 + q;

            m = m + 1;
        }

        return TmNumStr;
    }

    /// <summary>
    /// Four-element version of Group3Str with the same trailing-';' precondition. "01;02;03;04;05;"
    /// gives five rows, ending with 02;03;04;05!.
    /// </summary>
    private string Group4Str(string vtmStr)
    {
        //============01;02;03;04;05============================
        int i;
        int j;
        int k;
        int f;
        // m, n and o are the start indices of the j, k and f loops. They advance with each inner
        // pass and are reset from p after each outer pass.
        int m = 1, n = 2, o = 3, p=0;
        string TmNumStr = "";

        string[] NumArrStr = vtmStr.Split(';');
        int ArrLen = NumArrStr.Length - 1;

        for (i = 0; i <= ArrLen - 4; i++)
        {
            for (j = m; j <= ArrLen - 3; j++)
            {
                for (k = n; k <= ArrLen - 2; k++)
                {
                    for (f = o; f <= ArrLen - 1; f++)
                    {
                        TmNumStr = TmNumStr + NumArrStr[i] + ';' + NumArrStr[j] + ';' + NumArrStr[k] + ';' + NumArrStr[f] + '!';

                    }
                    o = o + 1;
                }

                n = n + 1;
                o = 1 + n;
            }

            p = p + 1;

            n = 2 + p;
            o = 3 + p;

            m = m + 1;
        }

        return TmNumStr;
    }


    /// <summary>
    /// Five-element version with the same start-index scheme. Each of the five loops stops one
    /// position further along, the last at ArrLen - 1. tmnoshow calls it for suffix 02 without a
    /// fixed number and for 03 with one.
    /// </summary>
    private string Group5Str(string vtmStr)
    {
        //============01;02;03;04;05============================
        int i;
        int j;
        int k;
        int o;
        int f;
        int m = 1;
        int n = 2;
        int p = 0;
        int q = 3;
        int r = 4;
        string TmNumStr = "";

        string[] NumArrStr = vtmStr.Split(';');
        int ArrLen = NumArrStr.Length - 1;

        for (i = 0; i <= ArrLen - 5; i++)
        {
            for (j = m; j <= ArrLen - 4; j++)
            {
                for (k = n; k <= ArrLen - 3; k++)
                {
                    for (o = q; o <= ArrLen - 2; o++)
                    {
                        for (f = r; f <= ArrLen - 1; f++)
                        {
                            TmNumStr = TmNumStr + NumArrStr[i] + ';' + NumArrStr[j] + ';' + NumArrStr[k] + ';'
                                + NumArrStr[o] + ';' + NumArrStr[f] + '!';
                        }
                        r = r + 1;
                    }

                    q = q + 1;
                    r = 1 + q;
                }

                n = n + 1;
                q = 1 + n;
                r = 2 + n;
            }

            p = p + 1;
            n = 2 + p;
            q = 3 + p;
            r = 4 + p;

            m = m + 1;
        }

        return TmNumStr;
    }


    /// <summary>
    /// Six-loop version with the same start-index reset scheme (s, w, x and y from v). tmnoshow
    /// calls it for suffix 03 without a fixed number and for 04 with one.
    /// </summary>
    private string Group6Str(string vtmStr)
    {
        //============01;02;03;04;05============================
        int i;
        int j;
        int k;
        int n;
        int o;
        int p;
        int m = 1;
        int s = 2;
        int v = 0;
        int w = 3;
        int x = 4;
        int y = 5;
        string TmNumStr = "";

        string[] NumArrStr = vtmStr.Split(';');
        int ArrLen = NumArrStr.Length - 1;

        for (i = 0; i <= ArrLen - 5; i++)
        {
            for (j = m; j <= ArrLen - 4; j++)
            {
                for (k = s; k <= ArrLen - 3; k++)
                {
                    for (n = w; n <= ArrLen - 2; n++)
                    {
                        for (o = x; o <= ArrLen - 1; o++)
                        {
                            for (p = y; p <= ArrLen - 1; p++)
                            {
                                TmNumStr = TmNumStr + NumArrStr[i] + ';' + NumArrStr[j] + ';' + NumArrStr[k] + ';'
                                        + NumArrStr[n] + ';' + NumArrStr[o] + ';' + NumArrStr[p] + '!';
                            }
                            y = y + 1;
                        }
                        x = x + 1;
                        y = 1 + x;
                    }

                    w = w + 1;
                    x = 1 + w;
                    y = 2 + w;
                }

                s = s + 1;
                w = 1 + s;
                x = 2 + s;
                y = 3 + s;
            }

            v = v + 1;

            s = 2 + v;
            w = 3 + v;
            x = 4 + v;
            y = 5 + v;

            m = m + 1;
        }

        return TmNumStr;
    }



    /// <summary>
    /// Seven-element version. Loop limits run from ArrLen - 7 to ArrLen - 1, and t1 to t6 are reset
    /// from t2 after each outer pass. tmnoshow calls it for suffix 04 without a fixed number and
    /// for 05 with one.
    /// </summary>
    private string Group7Str(string vtmStr)
    {
        //============01;02;03;04;05============================
        int i;
        int j;
        int k;
        int h;
        int p;
        int t;
        int w;
        int m = 1;
        int t1 = 2;
        int t2 = 0;
        int t3 = 3;
        int t4 = 4;
        int t5 = 5;
        int t6 = 6;
        string TmNumStr = "";

        string[] NumArrStr = vtmStr.Split(';');
        int ArrLen = NumArrStr.Length - 1;

        for (i = 0; i <= ArrLen - 7; i++)
        {
            for (j = m; j <= ArrLen - 6; j++)
            {
                for (k = t1; k <= ArrLen - 5; k++)
                {
                    for (h = t3; h <= ArrLen - 4; h++)
                    {
                        for (p = t4; p <= ArrLen - 3; p++)
                        {
                            for (t = t5; t <= ArrLen - 2; t++)
                            {
                                for (w = t6; w <= ArrLen - 1; w++)
                                {
                                    TmNumStr = TmNumStr + NumArrStr[i] + ';' + NumArrStr[j] + ';' + NumArrStr[k] + ';'
                                        + NumArrStr[h] + ';' + NumArrStr[p] + ';' + NumArrStr[t] + ';' + NumArrStr[w] + '!';
                                }
                                t6 = t6 + 1;
                            }
                            t5 = t5 + 1;
                            t6 = 1 + t5;
                        }

                        t4 = t4 + 1;
                        t5 = 1 + t4;
                        t6 = 2 + t4;
                    }

                    t3 = t3 + 1;
                    t4 = 1 + t3;
                    t5 = 2 + t3;
                    t6 = 3 + t3;
                }

                t1 = t1 + 1;
                t3 = 1 + t1;
                t4 = 2 + t1;
                t5 = 3 + t1;
                t6 = 4 + t1;

            }

            t2 = t2 + 1;
            t1 = 2 + t2;
            t3 = 3 + t2;
            t4 = 4 + t2;
            t5 = 5 + t2;
            t6 = 6 + t2;

            m = m + 1;
        }
        return TmNumStr;
    }

    /// <summary>
    /// Eight-loop version with start indices t1 to t7 reset from t2. tmnoshow calls it only for
    /// suffix 05 without a fixed number.
    /// </summary>
    private string Group8Str(string vtmStr)
    {
        //============01;02;03;04;05;06;07;08============================
        int i;
        int j;
        int k;
        int h;
        int p;
        int t;
        int w;
        int g;
        int m = 1;
        int t1 = 2;
        int t2 = 0;
        int t3 = 3;
        int t4 = 4;
        int t5 = 5;
        int t6 = 6;
        int t7 = 7;
        string TmNumStr = "";

        string[] NumArrStr = vtmStr.Split(';');
        int ArrLen = NumArrStr.Length - 1;

        for (i = 0; i <= ArrLen - 7; i++)
        {
            for (j = m; j <= ArrLen - 6; j++)
            {
                for (k = t1; k <= ArrLen - 5; k++)
                {
                    for (h = t3; h <= ArrLen - 4; h++)
                    {
                        for (p = t4; p <= ArrLen - 3; p++)
                        {
                            for (t = t5; t <= ArrLen - 2; t++)
                            {
                                for (w = t6; w <= ArrLen - 1; w++)
                                {
                                    for (g = t7; g <= ArrLen - 1; g++)
                                    {
                                        TmNumStr = TmNumStr + NumArrStr[i] + ';' + NumArrStr[j] + ';' + NumArrStr[k] + ';'
                                            + NumArrStr[h] + ';' + NumArrStr[p] + ';' + NumArrStr[t] + ';' + NumArrStr[w] + ';'
                                            + NumArrStr[g] + '!';
                                    }
                                    t7 = t7 + 1;
                                }
                                t6 = t6 + 1;
                                t7 = 1 + t6;
                            }
                            t5 = t5 + 1;
                            t6 = 1 + t5;
                            t7 = 2 + t5;
                        }


                        t4 = t4 + 1;
                        t5 = 1 + t4;
                        t6 = 2 + t4;
                        t7 = 3 + t4;
                    }

                    t3 = t3 + 1;
                    t4 = 1 + t3;
                    t5 = 2 + t3;
                    t6 = 3 + t3;
                    t7 = 4 + t3;
                }

                t1 = t1 + 1;
                t3 = 1 + t1;
                t4 = 2 + t1;
                t5 = 3 + t1;
                t6 = 4 + t1;
                t7 = 5 + t1;
            }

            t2 = t2 + 1;
            t1 = 2 + t2;
            t3 = 3 + t2;
            t4 = 4 + t2;
            t5 = 5 + t2;
            t6 = 6 + t2;
            t7 = 7 + t2;

            m = m + 1;
        }

        return TmNumStr;
    }

}
