/*
 * Checks sign-in behaviour: the rules page for each game, a redirect to logout when an order page
 * is opened without a session, and that a wrong password leaves the session signed out.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void RulesPageShowsTheCompanysRulesForEachGame()
    {
        Site site = Site.SignIn("test01");
        Assert.Contains("特码规则", site.Get("src/roul_lt_tw.aspx?GameType=TM"));
        Assert.Contains("3D规则", site.Get("src/roul_lt_tw.aspx?GameType=D3"));
    }

    [Fact]
    public void OrderPageWithoutSignInRedirectsToLogout()
    {
        HttpResponseMessage r = new Site().Open("src/WebOt_FT_order.aspx?GameType=TM&tmClassId=01&TmTypeId=0101");
        Assert.Equal(System.Net.HttpStatusCode.Found, r.StatusCode);
        Assert.EndsWith("/App/logout.aspx", r.Headers.Location!.ToString());
    }

    [Fact]
    public void WrongPasswordSignsNobodyIn()
    {
        // SignIn does not check its result, so this Site has no session. The order page redirects,
        // and the rules page lacks the rules text.
        Site site = Site.SignIn("test01", "wrong");
        Assert.Equal(System.Net.HttpStatusCode.Found, site.Open("src/WebOt_FT_order.aspx?GameType=TM&tmClassId=01&TmTypeId=0101").StatusCode);
        Assert.DoesNotContain("特码规则", site.Get("src/roul_lt_tw.aspx?GameType=TM"));
    }
}
