// Talks to the site that run.sh started, as a browser would, and reads rows from its database.
using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each instance is one browser session: its cookie container keeps what sign-in sets. Redirects
/// are not followed, so tests can assert 302 responses and their Location. Tests share users and
/// database rows, which is why parallel runs are disabled for the assembly.
/// </summary>
public class Site
{
    const string Base = "http://127.0.0.1:8080/";
    readonly HttpClient mClient;

    public Site()
    {
        mClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = new Uri(Base) };
    }

    public static Site SignIn(string vUserId, string vPassword = "123456")
    {
        Site site = new Site();
        // The login response is never checked, so a wrong password still returns a Site, only
        // without a session.
        site.Post("stubs/Login.aspx", new Dictionary<string, string> { ["UserId"] = vUserId, ["Password"] = vPassword });
        return site;
    }

    public HttpResponseMessage Open(string vUrl) => mClient.GetAsync(vUrl).Result;

    public string Get(string vUrl)
    {
        HttpResponseMessage r = Open(vUrl);
        // Any status but 200 fails the test, so redirect checks must use Open.
        Assert.Equal(HttpStatusCode.OK, r.StatusCode);
        return r.Content.ReadAsStringAsync().Result;
    }

    public string Post(string vUrl, Dictionary<string, string> vFields) =>
        mClient.PostAsync(vUrl, new FormUrlEncodedContent(vFields)).Result.Content.ReadAsStringAsync().Result;

    // Opens the slip, then posts it back through ButOk with WagerTxt as the page's script fills it.
    public string Submit(string vUrl, string vWager)
    {
        string page = Get(vUrl);
        // Copies each hidden field named with a leading "__", decoded, so the postback carries the
        // page's ASP.NET form state.
        Dictionary<string, string> fields = Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // Items are "class,type,content,stake" joined by "|", for example
        // "01,0101,02,10|01,0101,03,15".
        fields["WagerTxt"] = vWager;
        fields["ButOk"] = "确定";
        return Post(vUrl, fields);
    }

    /// <summary>
    /// Returns the decoded text between the element with that id and the next tag, or an empty
    /// string when no element matches.
    /// </summary>
    public static string Text(string vHtml, string vId) => WebUtility.HtmlDecode(Regex.Match(vHtml, "id=\"" + vId + "\"[^>]*>([^<]*)<").Groups[1].Value);

    public static object Sql(string vSql, params object[] vValues)
    {
        using MySqlConnection conn = new MySqlConnection("Server=127.0.0.1;Port=3307;Database=backend;User ID=backend;Password=backend");
        conn.Open();
        using MySqlCommand cmd = new MySqlCommand(vSql, conn);
        // Every call opens and closes its own connection, and values bind in order as @p0, @p1 and
        // so on.
        foreach (object v in vValues) cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, v);
        return cmd.ExecuteScalar();
    }

    // The site's database connections, idle pooled ones included.
    public static long Connections() => Convert.ToInt64(Sql("SELECT count(*) FROM information_schema.PROCESSLIST WHERE USER = 'backend'"));

    public static decimal Number(string vSql, params object[] vValues) => Convert.ToDecimal(Sql(vSql, vValues));
}
