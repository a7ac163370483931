// Sign-in stand-in: the program's own sign-in pages are not in this code. It matches UserId and
// Password against systemusers and, on a match, writes the session keys that the member pages read.
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI;

public partial class stubs_Login : System.Web.UI.Page
{
    public string mMessage = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.HttpMethod != "POST")
        {
            return;
        }
        OleDbConnection myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
        try
        {
            myConnection.Open();
            OleDbCommand myCommand = new OleDbCommand("SELECT u.*, c.CoName, c.MoneyName, c.OtMessage FROM systemusers u JOIN coinfo c ON c.CoNo = u.CoNo WHERE u.UserId = ? and u.Password = ?", myConnection);
            myCommand.Parameters.AddWithValue("@UserId", Request.Form["UserId"] ?? "");
            myCommand.Parameters.AddWithValue("@Password", Request.Form["Password"] ?? "");
            DataSet myDataSet = new DataSet();
            new OleDbDataAdapter(myCommand).Fill(myDataSet);
            if (myDataSet.Tables[0].Rows.Count == 0)
            {
                mMessage = "用户名或密码错误！";
                return;
            }
            DataRow MyRow = myDataSet.Tables[0].Rows[0];
            foreach (string mKey in new string[] { "UserId", "CoNo", "CoName", "MoneyName", "OtMessage", "UserLevel", "UserLevelPl", "PercentNumD", "PercentNumC", "PercentNumB", "PercentNumA", "TmsysUser", "D3sysUser", "P3sysUser" })
            {
                Session[mKey] = MyRow[mKey].ToString();
            }
            Session["UserTmXynd"] = (Convert.ToDouble(MyRow["xynd"]) - Convert.ToDouble(MyRow["xyndyy"])).ToString();
            Session["UserTmXyndyy"] = Convert.ToDouble(MyRow["xyndyy"]).ToString();
            Session["ClientIP"] = Request.UserHostAddress;
            ClsPlayStop PlayStop = new ClsPlayStop();
            foreach (string mGame in new string[] { "TM", "D3", "P3" })
            {
                PlayStop.RefreshSessionStop(this.Page, MyRow["CoNo"].ToString(), Application["TimeZone"].ToString(), myConnection, "tmwinend", mGame);
            }
            mMessage = "登录成功：" + MyRow["UserId"];
        }
        finally
        {
            myConnection.Close();
        }
    }
}
