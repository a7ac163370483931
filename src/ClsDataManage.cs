/*
 * Serves the member bet pages of the game codes TM, D3 and P3 over one OLE DB connection, which
 * load opens from SqlConn (or SetMyConnection hands in) and Unload closes. The display helpers
 * fill page tables and labels with bet types, odds and amounts already staked, read from each
 * game's type table and from chipot. WagerSplit parses a posted wager string into the type-id
 * list, where clause, per-entry contents and amounts that DataCheck, DataClassCheck and the
 * DataButton*Celar methods take. Its amount total can feed DataSumCheck. The current period number
 * and stopped types come from session keys that ClsPlayStop.RefreshSessionStop writes.
 * DataButtonBook writes all bets and the credit charge in one transaction, then updates the
 * session credit.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class ClsDataManage
{
    private string mTimeZone;
    private string mSqlConn = "";
    /// <summary>
    /// Shared by every query method here, so it must be open, through load or SetMyConnection,
    /// before any of them runs.
    /// </summary>
    private OleDbConnection myConnection;

    public ClsDataManage(string vTimeZone)
    {
        mTimeZone = vTimeZone;
    }

    public string SqlConn
    {
        get { return mSqlConn; }
        set { mSqlConn = value; }
    }

    public OleDbConnection SetMyConnection
    {
        set { myConnection = value; }
    }

    /// <summary>
    /// Builds a new connection from SqlConn on each call, so SqlConn must be set first.
    /// </summary>
    public void load()
    {
        myConnection = new OleDbConnection(mSqlConn);
        myConnection.Open();
    }

    public void Unload()
    {
        myConnection.Close();
    }

    //各彩种的类型表及开奖表
    internal static string TypeTable(string vGameType)
    {
        // Matches only the exact upper-case codes: "tm" or an empty code throws. ClsPlayStop and
        // SystemItemClass pick their tables through this method and WinTable as well.
        switch (vGameType)
        {
            case "TM": return "v_tmtype";
            case "D3": return "v_d3type";
            case "P3": return "v_p3type";
        }
        throw new ArgumentException("GameType");
    }

    internal static string WinTable(string vGameType)
    {
        switch (vGameType)
        {
            case "TM": return "tmNoWin";
            case "D3": return "D3NoWin";
            case "P3": return "p3NoWin";
        }
        throw new ArgumentException("GameType");
    }

    #region Get_Page_Session
    /// <summary>
    /// Convert.ToString turns a missing session key (null) into an empty string, so absent keys
    /// give "" rather than an exception. The Winno, Windate, Stop and TypeStop keys are prefixed by
    /// the game code, as RefreshSessionStop stores them.
    /// </summary>
    public void Get_Page_Session(Page vPage, string vGameType, ref string vWinno, ref string vWindate, ref string vCono, ref string vCoName, ref string vUserId,
        ref string vMoneyName, ref string vUserXynd, ref string vUserXyndyy, ref string vClientIP, ref string vUserLevel, ref string vUserLevelPl,
        ref string vOtMessage, ref string vPlayStop, ref string vTypeStop, ref string vPercentNumD, ref string vPercentNumC, ref string vPercentNumB, ref string vPercentNumA)
    {
        System.Web.SessionState.HttpSessionState s = vPage.Session;
        vWinno = Convert.ToString(s[vGameType + "Winno"]);
        vWindate = Convert.ToString(s[vGameType + "Windate"]);
        vCono = Convert.ToString(s["CoNo"]);
        vCoName = Convert.ToString(s["CoName"]);
        vUserId = Convert.ToString(s["UserId"]);
        vMoneyName = Convert.ToString(s["MoneyName"]);
        // The credit keys carry no game prefix, so all three game codes read and change the same
        // credit values.
        vUserXynd = Convert.ToString(s["UserTmXynd"]);
        vUserXyndyy = Convert.ToString(s["UserTmXyndyy"]);
        vClientIP = Convert.ToString(s["ClientIP"]);
        vUserLevel = Convert.ToString(s["UserLevel"]);
        vUserLevelPl = Convert.ToString(s["UserLevelPl"]);
        vOtMessage = Convert.ToString(s["OtMessage"]);
        vPlayStop = Convert.ToString(s[vGameType + "Stop"]);
        vTypeStop = Convert.ToString(s[vGameType + "TypeStop"]);
        vPercentNumD = Convert.ToString(s["PercentNumD"]);
        vPercentNumC = Convert.ToString(s["PercentNumC"]);
        vPercentNumB = Convert.ToString(s["PercentNumB"]);
        vPercentNumA = Convert.ToString(s["PercentNumA"]);
    }
    #endregion

    public void GetDataSet(Page vPage, ref DataSet vDataSet, string vCommandText)
    {
        // Runs the text as given, with no parameters, and adds its result tables to the caller's
        // DataSet.
        new OleDbDataAdapter(new OleDbCommand(vCommandText, myConnection)).Fill(vDataSet);
    }

    private DataTable GetTable(string vCommandText, OleDbTransaction vTrans, params object[] vValues)
    {
        OleDbCommand myCommand = new OleDbCommand(vCommandText, myConnection);
        for (int i = 0; i < vValues.Length; i++)
        {
            // A null value is sent as DBNull, which gives SQL NULL.
            myCommand.Parameters.AddWithValue("@p" + i, vValues[i] ?? DBNull.Value);
        }
        myCommand.Transaction = vTrans;
        DataSet myDataSet = new DataSet();
        new OleDbDataAdapter(myCommand).Fill(myDataSet);
        // A SELECT fills a table even when it matches no rows, so Tables[0] exists and callers
        // check Rows.Count.
        return myDataSet.Tables[0];
    }

    #region tmplshowChipList
    //显示投注项目: 一项一行
    public void tmplshowChipList(Page vPage, string vGameType, string vCono, string vUserLevelPl, string vWhereClassId, string vWhereChip,
        string vTabId, string vLabPlId, string vLabNameId, string vChipMoney, ref string vChipCaption)
    {
        // vWhereClassId and vWhereChip are inserted verbatim inside parentheses. The loop reads a
        // column named TmTypePl, so vUserLevelPl must produce a column of that name, either
        // TmTypePl itself or an expression aliased AS TmTypePl.
        DataTable myTable = GetTable("SELECT tmClassId, TmTypeId, TmTypeName, TmTypeCaption, " + vUserLevelPl + " FROM " + TypeTable(vGameType)
            + " WHERE (" + vWhereClassId + ") and (" + vWhereChip + ") and cono = ? ORDER BY TmTypeCaption", null, vCono);
        HtmlTable myTab = (HtmlTable)vPage.FindControl(vTabId);
        vChipCaption = "";
        foreach (DataRow MyRow in myTable.Rows)
        {
            string mCaption = MyRow["TmTypeCaption"].ToString();
            HtmlTableRow myRow = new HtmlTableRow();
            // Three text cells, holding caption, type name and odds, and then a fourth cell with
            // the amount box.
            foreach (string mText in new string[] { mCaption, MyRow["TmTypeName"].ToString(), MyRow["TmTypePl"].ToString() })
            {
                HtmlTableCell myCell = new HtmlTableCell();
                myCell.InnerText = mText;
                myRow.Cells.Add(myCell);
            }
            HtmlInputText MyTxt = new HtmlInputText();
            MyTxt.MaxLength = 7;
            MyTxt.Size = 4;
            MyTxt.ID = "Txt" + mCaption;
            MyTxt.Value = vChipMoney;
            MyTxt.Attributes.Add("onKeyPress", "return MoneyKey(event);");
            MyTxt.Attributes.Add("onKeyUp", "return Sum_Money()");
            MyTxt.Attributes.Add("class", "List_TmMoneyfont");
            // The chip attribute holds classId,typeId,caption, the same order as the first three
            // fields of a WagerSplit entry.
            MyTxt.Attributes.Add("chip", MyRow["tmClassId"] + "," + MyRow["TmTypeId"] + "," + mCaption);
            HtmlTableCell myTxtCell = new HtmlTableCell();
            myTxtCell.Controls.Add(MyTxt);
            myRow.Cells.Add(myTxtCell);
            myRow.Attributes.Add("class", "list_cen");
            myTab.Rows.Add(myRow);
            // Captions "01" and "02" give vChipCaption "01.02.", each caption followed by a dot.
            vChipCaption = vChipCaption + mCaption + ".";
        }
    }
    #endregion

    #region tmplshowChip
    //显示单一类型: 赔率及名称
    public void tmplshowChip(Page vPage, string vGameType, string vCono, string vUserLevelPl, string vWhereClassId, string vWhereChip,
        string vTabId, string vLabPlId, string vLabNameId, string vChipMoney, ref string vChipCaption)
    {
        // With ORDER BY plus LIMIT 1 only the lowest caption's row is used. When no row matches,
        // both labels and vChipCaption stay as they were.
        DataTable myTable = GetTable("SELECT TmTypeName, TmTypeCaption, " + vUserLevelPl + " FROM " + TypeTable(vGameType)
            + " WHERE (" + vWhereClassId + ") and (" + vWhereChip + ") and cono = ? ORDER BY TmTypeCaption LIMIT 1", null, vCono);
        if (myTable.Rows.Count > 0)
        {
            ((Label)vPage.FindControl(vLabPlId)).Text = myTable.Rows[0]["TmTypePl"].ToString();
            ((Label)vPage.FindControl(vLabNameId)).Text = myTable.Rows[0]["TmTypeName"].ToString();
            vChipCaption = myTable.Rows[0]["TmTypeCaption"].ToString();
        }
    }
    #endregion

    #region tmXnshowOnly
    //本期该类已下注金额
    public void tmXnshowOnly(Page vPage, string vGameType, string vCono, string vUserId, string vWhereClassId, string vTabId, string vLabSumId, string vLabNameId)
    {
        // An empty label id skips that part, so a caller can ask only for the sum or only for the
        // class name.
        if (vLabSumId != "")
        {
            // An aggregate without GROUP BY returns exactly one row, and IFNULL turns "no bets
            // this period" into 0, so Rows[0] is present. The period is the session's
            // game-prefixed Winno.
            DataTable myTable = GetTable("SELECT IFNULL(SUM(ChipJe), 0) AS SumJe FROM chipot WHERE (" + vWhereClassId + ") and GameType = ? and CoNo = ? and UserId = ? and WinNo = ?",
                null, vGameType, vCono, vUserId, Convert.ToString(vPage.Session[vGameType + "Winno"]));
            ((Label)vPage.FindControl(vLabSumId)).Text = myTable.Rows[0]["SumJe"].ToString();
        }
        if (vLabNameId != "")
        {
            DataTable myTable = GetTable("SELECT tmClassName FROM " + TypeTable(vGameType) + " WHERE (" + vWhereClassId + ") and cono = ? LIMIT 1", null, vCono);
            if (myTable.Rows.Count > 0)
            {
                ((Label)vPage.FindControl(vLabNameId)).Text = myTable.Rows[0]["tmClassName"].ToString();
            }
        }
    }
    #endregion

    #region WagerSplit
    //拆分注单: 类别,类型,内容,金额|...
    public void WagerSplit(string vWager, string vTypeStop, ref string vTypeIds, ref string vWhereClassType, ref string vTypeNameList, ref long vSumJe, ref ArrayList[] vList)
    {
        Split(vWager, true, ref vTypeIds, ref vWhereClassType, ref vTypeNameList, ref vSumJe, ref vList);
    }

    public void WagerLmSplit(string vWager, string vTypeStop, ref string vTypeIds, ref string vWhereClassType, ref string vTypeNameList, ref long vSumJe, ref ArrayList[] vList)
    {
        Split(vWager, false, ref vTypeIds, ref vWhereClassType, ref vTypeNameList, ref vSumJe, ref vList);
    }

    /// <summary>
    /// Entries are "class,type,content,amount" joined by '|'. For "A,01,5,100|A,01,7,50|" with
    /// vByCaption true, the result is two caption clauses joined by " or ", vTypeIds "01;",
    /// vTypeNameList "01;01", vList[0] ["5","7"], vList[1] [100,50] and vSumJe 150. The caller must
    /// pass an array with at least two slots, because both are replaced here.
    /// </summary>
    private void Split(string vWager, bool vByCaption, ref string vTypeIds, ref string vWhereClassType, ref string vTypeNameList, ref long vSumJe, ref ArrayList[] vList)
    {
        vTypeIds = "";
        vWhereClassType = "";
        vTypeNameList = "";
        vSumJe = 0;
        vList[0] = new ArrayList();
        vList[1] = new ArrayList();
        foreach (string mEntry in vWager.Split('|'))
        {
            // Skips empty pieces, such as the one after a trailing '|'.
            if (mEntry == "")
            {
                continue;
            }
            string[] mPart = mEntry.Split(',');
            // A non-numeric amount throws FormatException, and an entry with fewer than four
            // fields throws IndexOutOfRangeException.
            long mJe = long.Parse(mPart[3]);
            // Single quotes are doubled so each value stays inside its SQL string literal. Without
            // caption matching, "A,01,5" and "A,01,7" give the same clause.
            string mWhere = "(tmClassId='" + mPart[0].Replace("'", "''") + "' and TmTypeId='" + mPart[1].Replace("'", "''") + "'"
                + (vByCaption ? " and TmTypeCaption='" + mPart[2].Replace("'", "''") + "')" : ")");
            // A clause that is already present is not added again, so repeated entries do not
            // repeat in the where text.
            if (vWhereClassType.IndexOf(mWhere) < 0)
            {
                vWhereClassType = vWhereClassType + (vWhereClassType == "" ? "" : " or ") + mWhere;
            }
            // Wrapping both sides in ';' matches whole ids only, so "1" is not found inside "11;".
            if ((";" + vTypeIds).IndexOf(";" + mPart[1] + ";") < 0)
            {
                vTypeIds = vTypeIds + mPart[1] + ";";
            }
            // Not de-duplicated: it keeps one id per entry, in entry order, so index i lines up
            // with vList[0][i] and vList[1][i], which DataButtonBook relies on.
            vTypeNameList = vTypeNameList + (vTypeNameList == "" ? "" : ";") + mPart[1];
            vList[0].Add(mPart[2]);
            vList[1].Add(mJe);
            vSumJe = vSumJe + mJe;
        }
    }
    #endregion

    #region DataCheck
    //检测类型: 须为本公司类型且未封
    public bool DataCheck(Page vPage, string vGameType, string vCono, string vUserId, string vTypeStop, string vTypeIds)
    {
        // Stops at the first failing id and writes an alert script to the response. An empty id
        // list passes.
        foreach (string mTypeId in vTypeIds.Split(';'))
        {
            if (mTypeId == "")
            {
                continue;
            }
            // The stop list is ';'-terminated, such as "01;05;", as RefreshSessionStop builds it.
            // The leading ';' lets the first id match.
            if ((";" + vTypeStop).IndexOf(";" + mTypeId + ";") >= 0)
            {
                vPage.Response.Write("<script>alert('提示信息！ " + HttpUtility.JavaScriptStringEncode(mTypeId) + " 已封盘不能提交！ ')</script>");
                return false;
            }
            // Rejects an id that has no row for this company in the game's type table.
            if (GetTable("SELECT TmTypeId FROM " + TypeTable(vGameType) + " WHERE cono = ? and TmTypeId = ? LIMIT 1", null, vCono, mTypeId).Rows.Count == 0)
            {
                vPage.Response.Write("<script>alert('提示信息！ 投注类型不存在！ ')</script>");
                return false;
            }
        }
        return true;
    }
    #endregion

    #region DataClassCheck
    //检测单项限额: 本期已下注须少于 TmTypeMaxJe
    public bool DataClassCheck(Page vPage, string vGameType, string vCono, string vUserId, string vWhereClassType)
    {
        // An empty where clause would leave "()" in the SQL, so it returns early and passes.
        if (vWhereClassType == "")
        {
            return true;
        }
        // The placeholders appear in the subquery first, so the values are game, company, user and
        // period, then company again for the outer WHERE. The sum counts only bets stored before
        // this call.
        DataTable myTable = GetTable("SELECT TmTypeName, TmTypeMaxJe, (SELECT IFNULL(SUM(c.ChipJe), 0) FROM chipot c WHERE c.GameType = ? and c.CoNo = ? and c.UserId = ? and c.WinNo = ?"
            + " and c.TmTypeId = t.TmTypeId and c.TmTypeName = t.TmTypeName) AS SumJe FROM " + TypeTable(vGameType) + " t WHERE cono = ? and (" + vWhereClassType + ")",
            null, vGameType, vCono, vUserId, Convert.ToString(vPage.Session[vGameType + "Winno"]), vCono);
        foreach (DataRow MyRow in myTable.Rows)
        {
            // With TmTypeMaxJe 1000, a staked sum of 1000 is rejected and 999 passes; the amounts
            // in the new wager are not added.
            if (Convert.ToDecimal(MyRow["SumJe"]) >= Convert.ToDecimal(MyRow["TmTypeMaxJe"]))
            {
                vPage.Response.Write("<script>alert('提示信息！ " + HttpUtility.JavaScriptStringEncode(MyRow["TmTypeName"].ToString()) + " 已超过单项限额！ ')</script>");
                return false;
            }
        }
        return true;
    }
    #endregion

    #region DataSumCheck
    //检测总额: 不少于最低投注额, 不超过可用信用额
    public bool DataSumCheck(Page vPage, string vCono, string vUserId, double vSum)
    {
        // A cross join of one company row and one user row; Xynd is the credit still free, xynd
        // minus xyndyy.
        DataTable myTable = GetTable("SELECT c.MinJe, u.xynd - u.xyndyy AS Xynd FROM coinfo c, systemusers u WHERE c.CoNo = ? and u.UserId = ?", null, vCono, vUserId);
        // If the company or the user is missing, there are no rows, and this is reported as below
        // the minimum.
        if (myTable.Rows.Count == 0 || vSum < Convert.ToDouble(myTable.Rows[0]["MinJe"]))
        {
            vPage.Response.Write("<script>alert('提示信息！ 投注金额少于最低投注额！ ')</script>");
            return false;
        }
        // With xynd 5000 and xyndyy 4800, 200 is free: a sum of 200 passes and 250 fails.
        if (vSum > Convert.ToDouble(myTable.Rows[0]["Xynd"]))
        {
            vPage.Response.Write("<script>alert('提示信息！ 信用额度不足！ ')</script>");
            return false;
        }
        return true;
    }
    #endregion

    #region DataButtonCelar
    //注入数据库: 项目赔率
    public bool DataButtonCelar(Page vPage, string vGameType, string vChipSpeed, string vTimeZone, string vCono, string vUserId, string vTypeNameList, string vWinno,
        string vClientIP, string vUserLevel, string vUserLevelPl, string vPercentNumD, string vPercentNumC, string vPercentNumB, string vPercentNumA,
        int vRandomNo, string vSysNowDt, ArrayList[] vList, OleDbTransaction vTrans)
    {
        // Each item's odds are looked up by type id and its content as caption, at full odds.
        return DataButtonBook(vPage, vGameType, vChipSpeed, vTimeZone, vCono, vUserId, vTypeNameList, vWinno, vClientIP, vUserLevel, vUserLevelPl,
            vPercentNumD, vPercentNumC, vPercentNumB, vPercentNumA, vRandomNo, vSysNowDt, vList, true, 1);
    }

    //注入数据库: 类型赔率
    public bool DataButtonLmCelar(Page vPage, string vGameType, string vChipSpeed, string vTimeZone, string vCono, string vUserId, string vTypeNameList, string vWinno,
        string vClientIP, string vUserLevel, string vUserLevelPl, string vPercentNumD, string vPercentNumC, string vPercentNumB, string vPercentNumA,
        int vRandomNo, string vSysNowDt, ArrayList[] vList, OleDbTransaction vTrans)
    {
        // Looks up by type id only, so every item of a type gets the same odds row.
        return DataButtonBook(vPage, vGameType, vChipSpeed, vTimeZone, vCono, vUserId, vTypeNameList, vWinno, vClientIP, vUserLevel, vUserLevelPl,
            vPercentNumD, vPercentNumC, vPercentNumB, vPercentNumA, vRandomNo, vSysNowDt, vList, false, 1);
    }

    //注入数据库: 复式组合, 赔率除以组数
    public bool DataButtonFszhCelar(Page vPage, string vGameType, string vChipSpeed, string vTimeZone, string vCono, string vUserId, string vTypeNameList, string vWinno,
        string vClientIP, string vUserLevel, string vUserLevelPl, string vPercentNumD, string vPercentNumC, string vPercentNumB, string vPercentNumA,
        int vRandomNo, string vSysNowDt, ArrayList[] vList, int vGroupNum, OleDbTransaction vTrans)
    {
        // Odds are divided by vGroupNum and shown with up to three decimals: 9.5 over 4 gives
        // "2.375", 10 over 3 gives "3.333". A vGroupNum of 0 throws, which rolls back and shows an
        // alert.
        return DataButtonBook(vPage, vGameType, vChipSpeed, vTimeZone, vCono, vUserId, vTypeNameList, vWinno, vClientIP, vUserLevel, vUserLevelPl,
            vPercentNumD, vPercentNumC, vPercentNumB, vPercentNumA, vRandomNo, vSysNowDt, vList, false, vGroupNum);
    }

    private bool DataButtonBook(Page vPage, string vGameType, string vChipSpeed, string vTimeZone, string vCono, string vUserId, string vTypeNameList, string vWinno,
        string vClientIP, string vUserLevel, string vUserLevelPl, string vPercentNumD, string vPercentNumC, string vPercentNumB, string vPercentNumA,
        int vRandomNo, string vSysNowDt, ArrayList[] vList, bool vByCaption, int vGroupNum)
    {
        // All inserts and the credit update run in this one transaction, so a failure on any item
        // leaves no bets and no charge.
        OleDbTransaction myTrans = myConnection.BeginTransaction();
        try
        {
            SystemItemClsChipManage mChipOt = new SystemItemClsChipManage(vChipSpeed, vTimeZone);
            string[] mTypeIds = vTypeNameList.Split(';');
            long mSumJe = 0;
            for (int i = 0; i < vList[0].Count; i++)
            {
                string mContent = vList[0][i].ToString();
                // Type ids come from vTypeNameList by the same index as vList. The row must also
                // carry TmTypePl and TmTypePla, which vUserLevelPl has to supply.
                DataTable myTable = GetTable("SELECT tmClassId, TmTypeName, TmTypeValue, " + vUserLevelPl + " FROM " + TypeTable(vGameType)
                    + " WHERE cono = ? and TmTypeId = ?" + (vByCaption ? " and TmTypeCaption = ?" : "") + " LIMIT 1", myTrans, vByCaption ? new object[] { vCono, mTypeIds[i], mContent } : new object[] { vCono, mTypeIds[i] });
                if (myTable.Rows.Count == 0)
                {
                    // Thrown rather than skipped, so an unknown item aborts the whole order.
                    throw new Exception("投注项目不存在 " + mTypeIds[i] + " " + mContent);
                }
                DataRow MyRow = myTable.Rows[0];
                // Each bet gets kind "0", state "0" and random number vRandomNo + i, so the items
                // of one order get consecutive numbers.
                if (!mChipOt.ChipOt_Add(myConnection, myTrans, vGameType, "0", MyRow["tmClassId"].ToString(), vWinno, mTypeIds[i], MyRow["TmTypeName"].ToString(),
                    MyRow["TmTypeValue"].ToString(), mContent, (Convert.ToDecimal(MyRow["TmTypePl"]) / vGroupNum).ToString("0.###"),
                    (Convert.ToDecimal(MyRow["TmTypePla"]) / vGroupNum).ToString("0.###"), vCono, vUserId, vClientIP, vUserLevel,
                    vPercentNumD, vPercentNumC, vPercentNumB, vPercentNumA, vList[1][i].ToString(), (vRandomNo + i).ToString(), vSysNowDt, "0"))
                {
                    throw new Exception("注单写入失败");
                }
                mSumJe = mSumJe + Convert.ToInt64(vList[1][i]);
            }
            // Adds the order total to the used credit in the same transaction as the inserts.
            OleDbCommand myCommand = new OleDbCommand("update systemusers set xyndyy = xyndyy + ? where userid = ?", myConnection);
            myCommand.Parameters.AddWithValue("@SumJe", mSumJe);
            myCommand.Parameters.AddWithValue("@UserId", vUserId);
            myCommand.Transaction = myTrans;
            myCommand.ExecuteNonQuery();
            myTrans.Commit();

            // Runs only after commit, so the session changes only when the database did. Session
            // "5000"/"0" with a total of 150 becomes "4850"/"150".
            vPage.Session["UserTmXynd"] = (Double.Parse(vPage.Session["UserTmXynd"].ToString()) - mSumJe).ToString();
            vPage.Session["UserTmXyndyy"] = (Double.Parse(vPage.Session["UserTmXyndyy"].ToString()) + mSumJe).ToString();
            return true;
        }
        catch (Exception e)
        {
            // Quotes and CRLF in the message are replaced with spaces so the text stays inside the
            // script's string literal.
            myTrans.Rollback();
            vPage.Response.Write("<script>alert('提示信息！ " + e.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
            return false;
        }
    }
    #endregion

    #region CoInfo_CoBylaw
    //公司规则
    public bool CoInfo_CoBylaw(string vCono, ref string vCoBylaw, string vGameType)
    {
        // The game code becomes part of a column name (CoBylawTM etc.), so only the three known
        // codes get through. On false, vCoBylaw keeps its old value.
        if (vGameType != "TM" && vGameType != "D3" && vGameType != "P3")
        {
            return false;
        }
        DataTable myTable = GetTable("SELECT CoBylaw" + vGameType + " AS CoBylaw FROM coinfo WHERE CoNo = ?", null, vCono);
        if (myTable.Rows.Count == 0)
        {
            return false;
        }
        vCoBylaw = myTable.Rows[0]["CoBylaw"].ToString();
        return true;
    }
    #endregion
}
