/*
 * Exercises the single-type order slip and the Lm slip: what they render, how a submit books
 * chipot rows and raises xyndyy, how a large stake lowers odds, and which refusals change nothing.
 * Chips and Used read those two values before and after, so tests compare against the prior state,
 * not fixed totals. Tests that change v_tmtype or tmNoWin restore them in finally blocks, because
 * other tests read the same rows.
 */
using System.Text.RegularExpressions;
using Xunit;

public class SlipTests
{
    const string Slip = "src/WebOt_FT_order.aspx?GameType=TM&tmClassId=01&TmTypeId=0101&TmJe=10";

    static int Chips(string vUserId) => Convert.ToInt32(Site.Sql("SELECT count(*) FROM chipot WHERE UserId = @p0", vUserId));
    static decimal Used(string vUserId) => Site.Number("SELECT xyndyy FROM systemusers WHERE UserId = @p0", vUserId);

    [Fact]
    public void SlipShowsTheTypesItemsWithOddsStakesAndLabels()
    {
        Site site = Site.SignIn("test01");
        string page = site.Get(Slip);
        // The 0101 slip lists 49 items with two-digit contents.
        Assert.Equal(49, Regex.Matches(page, "class=\"List_TmMoneyfont\" chip=\"01,0101,\\d\\d\"").Count);
        Assert.Contains("<td>特码02</td><td>42.000</td><td><input name=\"Txt02\" id=\"Txt02\" type=\"text\" maxlength=\"7\" size=\"4\" value=\"10\"", page);
        Assert.Equal("2026120", Site.Text(page, "Labtmwinno"));
        Assert.Equal("test01", Site.Text(page, "LabUsername"));
        Assert.Equal("HKD", Site.Text(page, "LabBzname"));
        // The credit shown is 10000 less the user's xyndyy.
        Assert.Equal(10000 - Used("test01"), decimal.Parse(Site.Text(page, "Labxynd")));
        // D3 and P3 items carry single-digit contents.
        Assert.Contains("chip=\"11,1101,1\"", site.Get("src/WebOt_FT_order.aspx?GameType=D3&tmClassId=11&TmTypeId=1101&TmJe=10"));
        Assert.Contains("chip=\"21,2101,2\"", site.Get("src/WebOt_FT_order.aspx?GameType=P3&tmClassId=21&TmTypeId=2101&TmJe=10"));
    }

    [Fact]
    public void SlipWithoutTypeGoesToTheGameSelect()
    {
        HttpResponseMessage r = Site.SignIn("test01").Open("src/WebOt_FT_order.aspx?GameType=D3&tmClassId=11");
        Assert.EndsWith("/App/select_lt.aspx?GameType=D3", r.Headers.Location!.ToString());
    }

    [Fact]
    public void SubmitBooksEachItemAndTakesTheCredit()
    {
        Site site = Site.SignIn("test01");
        int chips = Chips("test01");
        decimal used = Used("test01");
        // Stakes of 10 and 15 add two chipot rows and 25 to xyndyy, and the returned page already
        // shows the lower credit.
        string page = site.Submit(Slip, "01,0101,02,10|01,0101,03,15");
        Assert.Contains("金额提交完成", page);
        Assert.Equal(chips + 2, Chips("test01"));
        // The booked row also stores the item name, odds 42, the period and the game.
        Assert.Equal(1, Convert.ToInt32(Site.Sql("SELECT count(*) FROM chipot WHERE UserId = 'test01' and ChipContent = '03' and TmTypeName = '特码03' and ChipJe = 15 and ChipPl = 42 and WinNo = '2026120' and GameType = 'TM'")));
        Assert.Equal(used + 25, Used("test01"));
        Assert.Equal(10000 - used - 25, decimal.Parse(Site.Text(page, "Labxynd")));
    }

    [Fact]
    public void StakesPastTheAutoAmountLowerTheOdds()
    {
        Site site = Site.SignIn("test03");
        decimal pl = Site.Number("SELECT TmTypePl FROM v_tmtype WHERE TmTypeCaption = '01'");
        // For test03 a stake of 100 is past the auto amount. The item's odds in v_tmtype drop by
        // 0.5, and the next slip shows the lower value.
        site.Submit(Slip, "01,0101,01,100");
        Assert.Equal(pl - 0.5m, Site.Number("SELECT TmTypePl FROM v_tmtype WHERE TmTypeCaption = '01'"));
        Assert.Contains("<td>特码01</td><td>" + (pl - 0.5m).ToString("0.000") + "</td>", site.Get(Slip));
    }

    [Fact]
    public void LmSlipShowsTheChosenNumbersAndTheClassStakesAndBooks()
    {
        const string url = "src/FT_order_Lm.aspx?GameType=TM&tmClassId=01&TmNo=01;05;12&TmJe=10";
        Site site = Site.SignIn("test01");
        string page = site.Get(url);
        Assert.Equal(new[] { "01", "05", "12" }, Regex.Matches(page, "chip=\"01,0101,(\\d\\d)\"").Select(m => m.Groups[1].Value));
        Assert.Equal("特码", Site.Text(page, "LabCapName"));
        // LabDxA shows the user's total stake in this class and period; IFNULL makes it 0 when
        // nothing is booked.
        decimal staked = Site.Number("SELECT IFNULL(SUM(ChipJe), 0) FROM chipot WHERE UserId = 'test01' and tmClassId = '01' and WinNo = '2026120'");
        Assert.Equal(staked, decimal.Parse(Site.Text(page, "LabDxA")));
        page = site.Submit(url, "01,0101,05,10|01,0101,12,10");
        Assert.Contains("金额提交完成", page);
        Assert.Equal(staked + 20, decimal.Parse(Site.Text(page, "LabDxA")));
    }

    [Fact]
    public void RefusalsAlertAndBookNothing()
    {
        Site site = Site.SignIn("test02");
        int chips = Chips("test02");
        decimal used = Used("test02");
        // 20000 is over the credit, 1 is under the minimum stake, and a non-number gets the
        // general error.
        Assert.Contains("信用额度不足", site.Submit(Slip, "01,0101,02,20000"));
        Assert.Contains("少于最低投注额", site.Submit(Slip, "01,0101,02,1"));
        Assert.Contains("错误信息", site.Submit(Slip, "01,0101,02,abc"));

        Site.Sql("UPDATE v_tmtype SET TmTypeMaxJe = 0 WHERE TmTypeCaption = '04'");
        // With MaxJe 0 for 04 the whole two-item submit is refused, and the final counts show 03
        // was not booked either.
        try { Assert.Contains("特码04 已超过单项限额", site.Submit(Slip, "01,0101,03,10|01,0101,04,10")); }
        finally { Site.Sql("UPDATE v_tmtype SET TmTypeMaxJe = 500 WHERE TmTypeCaption = '04'"); }

        Site.Sql("UPDATE v_tmtype SET TmTypeStop = 1 WHERE TmTypeCaption = '06'");
        try { Assert.Contains("0101 已封盘不能提交", Site.SignIn("test02").Submit(Slip, "01,0101,05,10")); }
        finally { Site.Sql("UPDATE v_tmtype SET TmTypeStop = 0 WHERE TmTypeCaption = '06'"); }

        // Moving the period end three days back closes the slip.
        Site.Sql("UPDATE tmNoWin SET tmwinend = tmwinend - INTERVAL 3 DAY");
        try { Assert.Contains("已封盘不能提交", site.Submit(Slip, "01,0101,05,10")); }
        finally { Site.Sql("UPDATE tmNoWin SET tmwinend = tmwinend + INTERVAL 3 DAY"); }

        // No refusal booked a row or used credit.
        Assert.Equal(chips, Chips("test02"));
        Assert.Equal(used, Used("test02"));
    }
}
