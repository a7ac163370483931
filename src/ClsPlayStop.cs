/*
 * Refreshes one game's period state for a company: it reads the newest row of the game's period
 * table and the company's stopped type ids, stores the period number, date, play/stop flag and
 * stop list in the session under game-prefixed keys, and returns the flag. ClsDataManage later
 * reads these keys.
 */
using System;
using System.Data.OleDb;
using System.Web.UI;

public class ClsPlayStop
{
    //刷新本期期数及封盘状态, 返回 play 或 stop
    public string RefreshSessionStop(Page vPage, string vCono, string vTimeZone, OleDbConnection vConnection, string vEndColumn, string vGameType)
    {
        string mWinno = "";
        string mWindate = "";
        string mPlayStop = "stop";
        string mTypeStop = "";

        // vEndColumn is inserted as a column name and read back as that period's closing time.
        OleDbCommand myCommand = new OleDbCommand("SELECT tmwinno, tmwindate, " + vEndColumn + " FROM " + ClsDataManage.WinTable(vGameType) + " WHERE CoNo = ? ORDER BY tmwindate DESC LIMIT 1", vConnection);
        myCommand.Parameters.AddWithValue("@CoNo", vCono);
        OleDbDataReader myReader = myCommand.ExecuteReader();
        if (myReader.Read())
        {
            mWinno = myReader["tmwinno"].ToString();
            mWindate = Convert.ToDateTime(myReader["tmwindate"]).ToString("yyyy-MM-dd HH:mm:ss");
            // Open only while the zone's current time is before the closing time. With no period
            // row, the flag stays "stop" and the number is "".
            if (ClsGetNow.GetNowTimeZone(vTimeZone) < Convert.ToDateTime(myReader[vEndColumn]))
            {
                mPlayStop = "play";
            }
        }
        // Closed before the next command, which runs on the same connection.
        myReader.Close();

        myCommand = new OleDbCommand("SELECT DISTINCT TmTypeId FROM " + ClsDataManage.TypeTable(vGameType) + " WHERE cono = ? and TmTypeStop = 1", vConnection);
        myCommand.Parameters.AddWithValue("@CoNo", vCono);
        myReader = myCommand.ExecuteReader();
        while (myReader.Read())
        {
            // Builds a ';'-terminated list such as "01;05;", the form DataCheck searches.
            mTypeStop = mTypeStop + myReader["TmTypeId"].ToString() + ";";
        }
        myReader.Close();

        vPage.Session[vGameType + "Winno"] = mWinno;
        vPage.Session[vGameType + "Windate"] = mWindate;
        vPage.Session[vGameType + "Stop"] = mPlayStop;
        vPage.Session[vGameType + "TypeStop"] = mTypeStop;
        return mPlayStop;
    }
}
