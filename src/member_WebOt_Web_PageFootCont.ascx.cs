/*
 * User control that only keeps a company name in CoName; its load handler is empty.
 */
using System;

public partial class member_WebOt_Web_PageFootCont : System.Web.UI.UserControl
{
    private string mCoName;

    public string CoName
    {
        get { return mCoName; }
        set { mCoName = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
