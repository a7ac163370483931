/*
 * Checks the linked-number slip page: the rows it expands from the chosen numbers, the odds and
 * name it shows, and what a submit books in chipot and adds to xyndyy. Rows and Wager both scrape
 * the rendered page. Wager turns the page back into the WagerTxt string that Site.Submit posts, so
 * a submit books what the page showed.
 */
using System.Text.RegularExpressions;
using Xunit;

public class LinkedTests
{
    const string Page9z = "src/WebOt_FT_order_9z.aspx?GameType=TM&tmClassId=";

    /// <summary>
    /// Captures the bracketed text of each "&lt;td&gt;n: [...]" cell in page order, so
    /// "&lt;td&gt;1: [01;02;03;04]" yields "01;02;03;04".
    /// </summary>
    static string[] Rows(string vPage) => Regex.Matches(vPage, "<td>\\d+: \\[([^\\]]*)\\]").Select(m => m.Groups[1].Value).ToArray();

    // The wager as the page's script fills it: the type, each row's numbers (lab<n>) and its stake box.
    static string Wager(string vPage, string vChip) => string.Join("|", Regex.Matches(vPage, "id=\"lab\\d+\" class=\"cont_hidden\">([^<]*)</span><input[^>]* value=\"(\\d+)\"")
        .Select(m => vChip + "," + m.Groups[1].Value + "," + m.Groups[2].Value));

    [Fact]
    public void SlipShowsGroupsOfFourWithTheTypesOddsAndName()
    {
        string page = Site.SignIn("test01").Get(Page9z + "61&TmTypeId=6101&TmNo=01;02;03;04;05;&TmJe=5");
        // Five numbers taken four at a time give C(5,4) = 5 rows, with the dropped number moving
        // from last to first.
        Assert.Equal(new[] { "01;02;03;04", "01;02;03;05", "01;02;04;05", "01;03;04;05", "02;03;04;05" }, Rows(page));
        // Each of the five stake boxes is prefilled with the TmJe value 5.
        Assert.Equal(5, Regex.Matches(page, "class=\"cont_hidden\">[^<]*</span><input[^>]* value=\"5\"").Count);
        Assert.Equal("5000.000", Site.Text(page, "LabPL"));
        Assert.Equal("四全中", Site.Text(page, "LabTzName"));
    }

    [Theory]
    [InlineData("6102", "", 6, 5)]
    [InlineData("6103", "", 7, 6)]
    [InlineData("6104", "", 8, 7)]
    [InlineData("6105", "", 9, 8)]
    [InlineData("6101", "09", 10, 4)]
    [InlineData("6105", "09", 8, 8)]
    public void GroupSizesFollowTheTypeAndTheFixedNumber(string vTypeId, string vZNo, int vRows, int vNumbers)
    {
        // With no fixed number, vNumbers + 1 numbers taken vNumbers at a time give vNumbers + 1
        // rows; for 6102 that is six numbers in fives, so six rows. With 09 fixed, 6101 picks
        // three of five others, C(5,3) = 10 rows of four, and 6105 picks seven of eight, so 8 rows
        // of eight.
        string numbers = vRows == 10 ? "01;02;03;04;05;" : vZNo == "" ? string.Join("", Enumerable.Range(1, vNumbers + 1).Select(i => i.ToString("00") + ";")) : "01;02;03;04;05;06;07;08;";
        string[] rows = Rows(Site.SignIn("test01").Get(Page9z + "61&TmTypeId=" + vTypeId + "&TmNo=" + numbers + "&TmJe=5" + (vZNo == "" ? "" : "&TmZNo=" + vZNo)));
        Assert.Equal(vRows, rows.Length);
        Assert.All(rows, r => Assert.Equal(vNumbers, r.Split(';').Length));
        // A fixed number must lead every row.
        if (vZNo != "") Assert.All(rows, r => Assert.StartsWith(vZNo + ";", r));
    }

    [Fact]
    public void TeChuanTakesTheFirstNineteenCharacters()
    {
        string page = Site.SignIn("test01").Get(Page9z + "61&TmTypeId=6107&TmNo=01;02;03;04;05;06;07;08&TmJe=5");
        // The expected row is TmNo cut after nineteen characters, in the middle of a number.
        Assert.Equal(new[] { "01;02;03;04;05;06;0" }, Rows(page));
    }

    [Fact]
    public void SubmitBooksEachRowWithTheTypesOdds()
    {
        const string url = Page9z + "61&TmTypeId=6101&TmNo=01;02;03;04;05;&TmJe=5";
        Site site = Site.SignIn("test01");
        // Read first, so the check after the submit is relative: five rows at 5 each must raise
        // xyndyy by 25.
        decimal used = Site.Number("SELECT xyndyy FROM systemusers WHERE UserId = 'test01'");
        Assert.Contains("金额提交完成", site.Submit(url, Wager(site.Get(url), "61,6101")));
        Assert.Equal(5, Convert.ToInt32(Site.Sql("SELECT count(*) FROM chipot WHERE UserId = 'test01' and TmTypeId = '6101' and ChipPl = 5000 and ChipJe = 5")));
        Assert.Equal(1, Convert.ToInt32(Site.Sql("SELECT count(*) FROM chipot WHERE TmTypeId = '6101' and ChipContent = '01;02;04;05'")));
        Assert.Equal(used + 25, Site.Number("SELECT xyndyy FROM systemusers WHERE UserId = 'test01'"));

        // A link without GameType fails after the connection opens: alert, and the connection is closed.
        const string noGame = "src/WebOt_FT_order_9z.aspx?tmClassId=61&TmTypeId=6101&TmNo=01;02;03;04;05;&TmJe=5";
        // This call runs before the baseline, so any connection it leaves is already counted; the
        // three calls after it must not raise the count.
        site.Submit(noGame, "61,6101,01;02;03;04,5");
        long open = Site.Connections();
        for (int i = 0; i < 3; i++) Assert.Contains("错误信息", site.Submit(noGame, "61,6101,01;02;03;04,5"));
        Assert.True(Site.Connections() <= open);
    }

    [Fact]
    public void CombinationSplitsTheOddsAndBooksThemWithinItsLength()
    {
        const string url = Page9z + "63&TmTypeId=6301&TmNo=01*02;789&TmJe=5";
        Site site = Site.SignIn("test01");
        string page = site.Get(url);
        Assert.Equal(new[] { "01;02;789" }, Rows(page));
        // For 6301 the "*" in TmNo splits 01*02 into separate numbers, and the page shows odds 72.
        Assert.Equal("72", Site.Text(page, "LabPL"));
        Assert.Contains("金额提交完成", site.Submit(url, Wager(page, "63,6301")));
        Assert.Equal(1, Convert.ToInt32(Site.Sql("SELECT count(*) FROM chipot WHERE TmTypeId = '6301' and ChipContent = '01;02;789' and ChipPl = 72")));

        // A lone number cannot form the combination, so this submit books nothing and the 6301
        // count stays at one.
        site.Submit(Page9z + "63&TmTypeId=6301&TmNo=01&TmJe=5", "63,6301,01,5");
        Assert.Equal(1, Convert.ToInt32(Site.Sql("SELECT count(*) FROM chipot WHERE TmTypeId = '6301'")));
    }
}
