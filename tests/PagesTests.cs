/*
 * Checks two pages that book nothing: the header's game links for test02, and the draw page's
 * period and balls. It also checks that a draw request without a session redirects and leaves no
 * database connection open.
 */
using Xunit;

public class PagesTests
{
    [Fact]
    public void HeaderHidesTheGamesTheUserMayNotPlay()
    {
        string page = Site.SignIn("test02").Get("src/WebOt_lt_header.aspx");
        Assert.Contains("select_lt.aspx?GameType=TM", page);
        Assert.Contains("select_lt.aspx?GameType=P3", page);
        Assert.DoesNotContain("select_lt.aspx?GameType=D3", page);
    }

    [Fact]
    public void DrawShowsTheSeededBallsAndThePeriod()
    {
        Site site = new Site();
        string page = site.Get("src/WebOt_randomball_sub.aspx?GameType=TM&CoNo=A1");
        // With CoNo=A1 and no sign-in, the page shows the seeded period and balls; D3 shows three
        // balls, and a signed-in request without CoNo shows none.
        Assert.Contains("第2026120期", page);
        Assert.Contains("<span class=\"ball\">03</span>", page);
        Assert.Contains("<span class=\"ball\">08</span>", page);
        Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(site.Get("src/WebOt_randomball_sub.aspx?GameType=D3&CoNo=A1"), "class=\"ball\"").Count);
        Assert.DoesNotContain("class=\"ball\"", Site.SignIn("test01").Get("src/WebOt_randomball_sub.aspx?GameType=TM"));

        // Without a session the page goes to logout and keeps no connection open.
        site.Open("src/WebOt_randomball_sub.aspx?GameType=TM");
        // The request above runs before the baseline, so any pooled connection it opens is already
        // counted.
        long open = Site.Connections();
        for (int i = 0; i < 3; i++) Assert.Equal(System.Net.HttpStatusCode.Redirect, site.Open("src/WebOt_randomball_sub.aspx?GameType=TM").StatusCode);
        Assert.True(Site.Connections() <= open);
    }
}
