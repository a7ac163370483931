/*
 * Holds two member-side routines. One checks at each call that the signed-in user still exists,
 * redirecting to a logout page when not. The other lowers odds step by step as bets on a type
 * reach set amounts in the newest period. The first opens and closes its own connection from
 * SqlConn. The second uses a connection the caller has opened.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Web.UI;

public class SystemItemClass
{
    private string mTimeZone;
    private string mSqlConn = "";

    public SystemItemClass(string vTimeZone)
    {
        mTimeZone = vTimeZone;
    }

    public string SqlConn
    {
        get { return mSqlConn; }
        set { mSqlConn = value; }
    }

    //登录验证: 会员不在线或已删除则转到退出页
    public bool User_Login_Verification(Page vPage, string vLogoutUrl)
    {
        // A missing UserId key and a user with no systemusers row both end in the redirect.
        if (vPage.Session["UserId"] != null)
        {
            OleDbConnection myConnection = new OleDbConnection(mSqlConn);
            myConnection.Open();
            OleDbCommand myCommand = new OleDbCommand("SELECT count(*) FROM systemusers WHERE UserId = ?", myConnection);
            myCommand.Parameters.AddWithValue("@UserId", vPage.Session["UserId"].ToString());
            long mCount = Convert.ToInt64(myCommand.ExecuteScalar());
            myConnection.Close();
            if (mCount > 0)
            {
                return true;
            }
        }
        vPage.Response.Redirect(vLogoutUrl);
        return false;
    }

    //自动降赔率: 每满 TmTypeAutoJe 降 TmTypeAutoPl
    public void Systme_AutoPlOt(string vGameType, string vClassId, string vCoNo, OleDbConnection vConnection)
    {
        // A type with TmTypeAutoJe 1000, TmTypeAutoPl 0.5 and TmTypeAutoNum 2 that has 3500 staked
        // this period gives Steps floor(3.5) = 3. Since 3 > 2, its odds drop by (3 - 2) * 0.5 =
        // 0.5 and TmTypeAutoNum becomes 3. Calling again with the same stakes changes nothing, so
        // each step is applied once.
        string mTable = ClsDataManage.TypeTable(vGameType);
        OleDbCommand myCommand = new OleDbCommand("SELECT tmwinno FROM " + ClsDataManage.WinTable(vGameType) + " WHERE CoNo = ? ORDER BY tmwindate DESC LIMIT 1", vConnection);
        myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
        // With no period row the scalar is null, which Convert.ToString turns into "", and so the
        // join finds no bets.
        string mWinno = Convert.ToString(myCommand.ExecuteScalar());

        // LEFT JOIN keeps types with no bets, at Steps 0. The TmTypeAutoJe > 0 filter keeps the
        // division from dividing by zero.
        myCommand = new OleDbCommand("SELECT t.TmTypeId, t.TmTypeCaption, t.TmTypeAutoNum, FLOOR(IFNULL(SUM(c.ChipJe), 0) / t.TmTypeAutoJe) AS Steps FROM " + mTable
            + " t LEFT JOIN chipot c ON c.GameType = ? and c.CoNo = t.cono and c.WinNo = ? and c.TmTypeId = t.TmTypeId and c.TmTypeName = t.TmTypeName"
            + " WHERE t.cono = ? and t.tmClassId = ? and t.TmTypeAutoJe > 0 GROUP BY t.TmTypeId, t.TmTypeCaption, t.TmTypeAutoNum, t.TmTypeAutoJe", vConnection);
        myCommand.Parameters.AddWithValue("@GameType", vGameType);
        myCommand.Parameters.AddWithValue("@WinNo", mWinno);
        myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
        myCommand.Parameters.AddWithValue("@ClassId", vClassId);
        ArrayList mRows = new ArrayList();
        OleDbDataReader myReader = myCommand.ExecuteReader();
        while (myReader.Read())
        {
            long mSteps = Convert.ToInt64(myReader["Steps"]);
            if (mSteps > Convert.ToInt64(myReader["TmTypeAutoNum"]))
            {
                // Rows are kept in memory because the updates can only run on this connection
                // after the reader is closed.
                mRows.Add(new object[] { myReader["TmTypeId"], myReader["TmTypeCaption"], mSteps });
            }
        }
        myReader.Close();

        foreach (object[] mRow in mRows)
        {
            // The step count is sent three times, one value per "?", because positional binding
            // cannot reuse a value. There is no transaction, so each update commits on its own.
            myCommand = new OleDbCommand("UPDATE " + mTable + " SET TmTypePl = TmTypePl - (? - TmTypeAutoNum) * TmTypeAutoPl, TmTypePla = TmTypePla - (? - TmTypeAutoNum) * TmTypeAutoPl, TmTypeAutoNum = ? WHERE cono = ? and tmClassId = ? and TmTypeId = ? and TmTypeCaption = ?", vConnection);
            myCommand.Parameters.AddWithValue("@Steps1", mRow[2]);
            myCommand.Parameters.AddWithValue("@Steps2", mRow[2]);
            myCommand.Parameters.AddWithValue("@Steps3", mRow[2]);
            myCommand.Parameters.AddWithValue("@CoNo", vCoNo);
            myCommand.Parameters.AddWithValue("@ClassId", vClassId);
            myCommand.Parameters.AddWithValue("@TypeId", mRow[0]);
            myCommand.Parameters.AddWithValue("@Caption", mRow[1]);
            myCommand.ExecuteNonQuery();
        }
    }
}
