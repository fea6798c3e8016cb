using UnityEngine;
using Xunit;

/// <summary>The start, login, saved password, registration, links and the copyright screen.</summary>
public class StartAndLoginTests
{
    static string[] T = pubvar.StrTable;

    [Fact]
    public void StartDrawsTheLoginScreenAndTypingFillsTheEmailField()
    {
        Assert.Contains("-> scene MainScene", Game.Start("MainScene"));
        foreach (string part in new[] { "示例學校", "第一個千字表(小學)英文測評系統", "texture emailTexture", "password ", "保存密碼",
            "button 免費試用", "button 說明書", "button 教學影片", "button Login", "button Quit", "button 公司網站", "Ver.20201130" })
            Assert.True(Game.Shows(part), part);
        // Type(0) picks the first field or password widget on the screen, here the email field.
        Game.Type(0, "typed@b.c");
        Assert.Contains("field typed@b.c", Game.Screen);
    }

    [Fact]
    public void LoginChecksTheEmailThenShowsTheServersRefusal()
    {
        Game.Start("MainScene");
        Game.Type(1, "pw");
        // Each bad address fails on its own: empty, a space, no dot after @, nothing before @, a
        // dot just before @, and a dot just after @; each shows T[6].
        foreach (string bad in new[] { "", "a @b.c", "a@bc", "@b.c", "a.@b.c", "a@.bc" })
        {
            Game.Type(0, bad);
            Game.Click("Login");
            Assert.True(Game.Shows(T[6]), bad);
        }
        // A valid address with an empty password also gives T[6], and neither check lets a login
        // request reach the server.
        Game.Type(0, "a@b.c");
        Game.Type(1, "");
        Game.Click("Login");
        Assert.True(Game.Shows(T[6]));
        Assert.Equal(0, Game.Requested("/testing/loginget3rd.php"));

        Game.Type(1, "pw");
        Game.Click("Login");
        Assert.True(Game.Shows(T[16]));
        Assert.Equal(1, Game.Requested("/testing/loginget3rd.php email=a@b.c"));
        Assert.Equal(0, pubvar.LoginSuccessFlag);
    }

    [Fact]
    public void LoginWithTheServerDownShowsTheNetworkMessage()
    {
        Game.Start("MainScene");
        // Taking the server down before the login makes the proxy answer 502 with an empty body,
        // which shows T[71].
        Game.ServerDown = true;
        Game.Type(0, "a@b.c");
        Game.Type(1, "pw");
        Game.Click("Login");
        Assert.True(Game.Shows(T[71]));
    }

    /// <summary>A reply of the test's own in the account format LoginToDB reads; each one is refused.</summary>
    [Theory]
    [InlineData("other", "2099-12-31", "000A00000000000000000000000001", 30)]
    [InlineData("pw", "2000-01-01", "000z00000000000000000000000001", 29)]
    [InlineData("pw", "2099-12-31", "000000000000000000000000000001", 27)]
    [InlineData("pw", "2099-12-31", "000A00000000000000000000000001", 28)]
    public void LoginToDBRefusesAWrongPasswordAnExpiredDateAndAnUnlicensedCode(string password, string deadline, string code, int message)
    {
        Game.Start("MainScene");
        // The reply is one JSON row of ten strings, with the password second, the deadline third
        // and the code fifth. Compared with the fourth case, a different password alone turns
        // message 28 into 30, a code of all zeros turns it into 27, and a past deadline with z in
        // the code gives 29.
        Game.Reply = path => path == "/testing/loginget3rd.php"
            ? "[[\"7\",\"" + password + "\",\"" + deadline + "\",\"1\",\"" + code + "\",\"5\",\"0\",\"P1\",\"0\",\"Amy\"]]"
            : null;
        Game.Type(0, "a@b.c");
        Game.Type(1, "pw");
        string shown = Game.Click("Login");
        Assert.True(Game.Shows(T[message]), Game.Screen);
        // No case reaches selecttestScene, whose scene event would otherwise appear in the text
        // the click returned.
        Assert.DoesNotContain("selecttestScene", shown);
        Assert.Equal(0, pubvar.LoginSuccessFlag);
    }

    [Fact]
    public void SavedEmailAndPasswordComeBackOnTheNextStart()
    {
        Game.Start("MainScene");
        Game.Type(0, "keep@b.c");
        Game.Type(1, "secret");
        // The toggle may already be checked from an earlier save in the same run, so it is clicked
        // only when unchecked, leaving it checked before Login.
        if (Game.Shows("[ ] 保存密碼")) Game.Click("保存密碼");
        Game.Click("Login");

        Game.Start("MainScene");
        Assert.Contains("field keep@b.c", Game.Screen);
        // Six asterisks, one for each letter of secret.
        Assert.Contains("password ******", Game.Screen);
        // Unchecking the toggle and logging in again keeps the email but drops the password on the
        // next start.
        Game.Click("保存密碼");
        Game.Click("Login");

        Game.Start("MainScene");
        Assert.Contains("field keep@b.c", Game.Screen);
        Assert.Contains("toggle [ ] 保存密碼", Game.Screen);
        Assert.DoesNotContain("password *", Game.Screen);
    }

    [Fact]
    public void RegistrationChecksEachFieldThenPostsAndShowsTheAnswer()
    {
        Game.Start("MainScene");
        Assert.Contains("-> scene RegScene", Game.Click("免費試用"));
        // Fields go by order: 0 is sent as permit_ID, 1 as xemail, 2 as xpasswd and 3 as xname, as
        // the posted body below shows; five digits here, and ten characters with letters next,
        // both give T[73] and T[86].
        Game.Type(0, "12345");
        Game.Type(1, "r@b.c");
        Game.Type(2, "pw");
        Game.Type(3, "Amy");
        Game.Click("註冊");
        Assert.True(Game.Shows(T[73] + T[86]));
        Game.Type(0, "09123abcde");
        Game.Click("註冊");
        Assert.True(Game.Shows(T[73] + T[86]));
        Game.Type(0, "0912345678");
        // Each later case breaks one field: an empty name gives T[76] and T[80], an email with no
        // dot after @ gives T[6], and an empty password gives T[75] and T[80]; none of them is
        // posted.
        Game.Type(3, "");
        Game.Click("註冊");
        Assert.True(Game.Shows(T[76] + T[80]));
        Game.Type(3, "Amy");
        Game.Type(1, "r@bc");
        Game.Click("註冊");
        Assert.True(Game.Shows(T[6]));
        Game.Type(1, "r@b.c");
        Game.Type(2, "");
        Game.Click("註冊");
        Assert.True(Game.Shows(T[75] + T[80]));
        Assert.Equal(0, Game.Requested("/testing/AAA-regsave.php"));

        Game.Type(2, "pw");
        Game.Click("註冊");
        Assert.True(Game.Shows(T[82]));
        Assert.Equal(1, Game.Requested("/testing/AAA-regsave.php permit_ID=0912345678&xname=Amy&xpasswd=pw&xemail=r@b.c&swIDcode=00zz"));
        Assert.Contains("-> open " + pubvar.ChatAddr, Game.Click("加公司的LINE"));
        Assert.Contains("-> scene MainScene", Game.Click("返回"));
    }

    [Fact]
    public void ManualVideoAndCompanySiteOpenTheirAddresses()
    {
        Game.Start("MainScene");
        Assert.Contains("-> open " + pubvar.WebStoreAddr, Game.Click("說明書"));
        Assert.Contains("-> open " + pubvar.WebVideoAddr, Game.Click("教學影片"));
        Assert.Contains("-> open " + pubvar.serverBaseAddr, Game.Click("公司網站"));
    }

    [Fact]
    public void QuitShowsTheCopyrightThenGoesBackOrEndsTheProgram()
    {
        Game.Start("MainScene");
        Game.Do("quit");
        Assert.False(Player.Ended);
        Assert.Contains("-> scene CopyrightScene", Game.Click("Quit"));
        Assert.True(Game.Shows("Copyright © 1998~2020"));
        Assert.Contains("-> scene MainScene", Game.Click("返回"));
        Game.Click("Quit");
        Assert.Contains("-> quit", Game.Click("離開"));
        Assert.True(Player.Ended);
    }

    [Fact]
    public void LeavingWhenLoggedInLogsOutAndBackGoesToTheSelectScreen()
    {
        // Logged in, 返回 goes to selecttestScene rather than MainScene.
        Game.Start("CopyrightScene", loggedIn: true);
        Assert.Contains("-> scene selecttestScene", Game.Click("返回"));

        Game.Start("CopyrightScene", loggedIn: true);
        // Logged in, 離開 logs out without quitting: it posts loginOnline.php with numOnLine=0 and
        // an empty email, since Game.Start cleared stringOfEmail, shows T[17] and sets
        // LoginSuccessFlag to 0.
        string shown = Game.Click("離開");
        Assert.DoesNotContain("-> quit", shown);
        Assert.True(Game.Shows(T[17]));
        Assert.Equal(1, Game.Requested("/testing/loginOnline.php email=&numOnLine=0"));
        Assert.Equal(0, pubvar.LoginSuccessFlag);

        Game.Start("CopyrightScene", loggedIn: true);
        // With the server down, the same logout shows T[138].
        Game.ServerDown = true;
        Game.Click("離開");
        Assert.True(Game.Shows(T[138]));
    }
}
