/*
 * Writes one bet row into chipot, on the caller's connection and inside the caller's transaction,
 * and reports success only when exactly one row is inserted. The chip speed and time zone given to
 * the constructor are stored but play no part in the insert.
 */
using System;
using System.Data.OleDb;

public class SystemItemClsChipManage
{
    private string mChipSpeed;
    private string mTimeZone;

    public SystemItemClsChipManage(string vChipSpeed, string vTimeZone)
    {
        mChipSpeed = vChipSpeed;
        mTimeZone = vTimeZone;
    }

    //注单写入 chipot
    public bool ChipOt_Add(OleDbConnection vConnection, OleDbTransaction vTrans, string vGameType, string vChipKind, string vClassId, string vWinno,
        string vTypeId, string vTypeName, string vTypeValue, string vContent, string vPl, string vPla, string vCono, string vUserId, string vClientIP,
        string vUserLevel, string vPercentNumD, string vPercentNumC, string vPercentNumB, string vPercentNumA, string vChipJe, string vRandomNo,
        string vChipDate, string vChipState)
    {
        OleDbCommand myCommand = new OleDbCommand("INSERT INTO chipot (GameType, ChipKind, tmClassId, WinNo, TmTypeId, TmTypeName, TmTypeValue, ChipContent, ChipPl, ChipPla, CoNo, UserId, ClientIP, UserLevel, PercentNumD, PercentNumC, PercentNumB, PercentNumA, ChipJe, ChipRandomNo, ChipDate, ChipState) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", vConnection);
        // Must list values in the same order as the column list, since the "?" placeholders bind
        // by position.
        string[] mValues = { vGameType, vChipKind, vClassId, vWinno, vTypeId, vTypeName, vTypeValue, vContent, vPl, vPla, vCono, vUserId, vClientIP, vUserLevel, vPercentNumD, vPercentNumC, vPercentNumB, vPercentNumA, vChipJe, vRandomNo, vChipDate, vChipState };
        for (int i = 0; i < mValues.Length; i++)
        {
            // The cast to object lets a null string fall back to DBNull, which is stored as NULL.
            myCommand.Parameters.AddWithValue("@p" + i, (object)mValues[i] ?? DBNull.Value);
        }
        myCommand.Transaction = vTrans;
        return myCommand.ExecuteNonQuery() == 1;
    }
}
