/*
 * Checks the final score screen, its upload, the per-test answer review and the bar chart by
 * driving scenes through Game and reading the drawn lines and the proxy's request log. Some tests
 * play tests through TestScreensTests.Take and Game.Answer. Others open FinalScoreScene directly,
 * with Scores filling pubvar.toggleTxt and pubvar.oxs in Game.Start's setup, which runs after
 * Game.Start's reset and before the scene loads. Expected text is built from StrTable indexes, so
 * reordering that table changes what each assertion checks.
 */
using UnityEngine;
using Xunit;

/// <summary>The final score with its upload, the answer review and the bar chart.</summary>
public class ScoreAndReviewTests
{
    static string[] T = pubvar.StrTable;
    const string Upload = "/VQScore/scoresave8.php";

    /// <summary>Scores as if the tests had been taken: right and wrong counts per test, 0 for one not chosen.</summary>
    static void Scores(params int[] rightAndWrong)
    {
        // Takes twelve numbers, right then wrong for tests 1 to 6 in turn: Scores(0, 0, 80, 20, 0,
        // ...) chooses only test 2, with 80 right and 20 wrong. A test counts as chosen when its
        // two numbers sum above 0, and fewer than twelve numbers throw IndexOutOfRangeException.
        for (int t = 1; t <= 6; t++)
        {
            pubvar.toggleTxt[t] = rightAndWrong[2 * t - 2] + rightAndWrong[2 * t - 1] > 0;
            pubvar.oxs[0, t] = rightAndWrong[2 * t - 2];
            pubvar.oxs[1, t] = rightAndWrong[2 * t - 1];
            // Row 2 gets 65 for every test, chosen or not; the summary test reads it back as 01:05
            // on test 3's line.
            pubvar.oxs[2, t] = 65;
        }
    }

    [Fact]
    public void FinalScoreShowsTheTakenTestAndUploadsItsTotalOnce()
    {
        TestScreensTests.Take(2);
        // Answers i = 0, 5, ..., 95 are wrong, giving 20 wrong and 80 right, which is the 80 in
        // the upload's s2 and sTotal below.
        for (int i = 0; i < 100; i++) Game.Answer(right: i % 5 != 0);
        Assert.Contains("-> scene FinalScoreScene", Game.Click(T[43]));
        Assert.True(Game.Shows(T[58] + 2 + T[59] + "<color=blue>80</color>" + T[166] + T[60]));
        Assert.True(Game.Shows(T[160] + T[70] + 866));
        Assert.True(Game.Shows(T[58] + 1 + T[62]));
        Assert.True(Game.Shows(T[63] + "<color=blue>80</color>" + T[167]));
        Assert.True(Game.Shows("[" + pubvar.RanktestTitles[1] + "]"));
        Assert.True(Game.Shows(T[69]));
        // Requested matches by prefix on path plus decoded body, so these fields must come in this
        // order; the count of 1 shows that entering the score screen sent the score once.
        Assert.Equal(1, Game.Requested(Upload + " permit_ID=A123456789&auth_ID=0&xgrade=4&s1=0&s2=80&s3=0&s4=0&s5=0&s6=0&s7=0&s8=0&sTotal=80"));

        // Going to the bar chart and back enters FinalScoreScene a second time; the count staying
        // at 1 shows that this second entry sends nothing.
        Game.Click(T[172]);
        Game.Click(T[0]);
        Assert.Equal(1, Game.Requested(Upload));
        Assert.Contains("-> scene selecttestScene", Game.Click(T[0]));
        // Leaving the score screen clears the scores: oxs[0, 2], which held 80, and oxs[2, 0] both
        // read 0.
        Assert.Equal(0, pubvar.oxs[0, 2] + pubvar.oxs[2, 0]);
    }

    [Fact]
    public void TheSummaryPassesAllSixFiveLaterOrNoneAndZeroesAnUnfinishedTest()
    {
        // Test 1 at 40 right, with the other five at 70, shows all three summary strings.
        Game.Start("FinalScoreScene", loggedIn: true, setup: () => Scores(40, 60, 70, 30, 70, 30, 70, 30, 70, 30, 70, 30));
        Assert.True(Game.Shows(T[162] + T[163] + T[164]));

        // At 39 right for test 1, T[163] is gone and T[161] appears, so in these numbers 40 is the
        // boundary for test 1.
        Game.Start("FinalScoreScene", loggedIn: true, setup: () => Scores(39, 61, 70, 30, 70, 30, 70, 30, 70, 30, 70, 30));
        Assert.True(Game.Shows(T[161] + T[70]));
        Assert.True(Game.Shows(T[162] + T[164]));
        Assert.False(Game.Shows(T[163]));

        // Test 3 has 50 + 20 = 70 answers where the others have 100, and the screen zeroes its
        // right count: the total is 40 + 70 + 0 + 69 + 70 + 70 = 319, and T[162] no longer shows.
        Game.Start("FinalScoreScene", loggedIn: true, setup: () => Scores(40, 60, 70, 30, 50, 20, 69, 31, 70, 30, 70, 30));
        Assert.True(Game.Shows(T[58] + 3 + T[61] + "01:05"));
        Assert.False(Game.Shows(T[162]));
        Assert.Equal(0, pubvar.oxs[0, 3]);
        Assert.True(Game.Shows(T[63] + "<color=blue>319</color>"));
    }

    [Fact]
    public void AFailedUploadOffersARetryThatSendsAgain()
    {
        // ServerDown makes the proxy answer 502 with an empty body, yet it still logs the request,
        // so this first upload counts toward the 3 below.
        Game.Start("FinalScoreScene", loggedIn: true, setup: () => { Scores(0, 0, 80, 20, 0, 0, 0, 0, 0, 0, 0, 0); Game.ServerDown = true; });
        Assert.True(Game.Shows(T[68]));
        Game.ServerDown = false;
        // With the server up but every path answered -1 by the test's own reply, the retry is sent
        // and fails again.
        Game.Reply = path => "-1";
        Game.Click(T[159]);
        Assert.True(Game.Shows(T[67] + T[68]));
        Game.Reply = null;
        Game.Click(T[159]);
        Assert.True(Game.Shows(T[67] + T[69]));
        Assert.False(Game.Shows("button " + T[159]));
        Assert.Equal(3, Game.Requested(Upload));
        Assert.True(pubvar.ScoreAlreadySent);
    }

    [Fact]
    public void ReviewStartsAtTheFirstWrongAnswerOfEachTestAndStepsThroughErrorsOnly()
    {
        // Each of the six tests gets three answers with the second one wrong, so item 2 is the
        // first wrong item in every test.
        TestScreensTests.Take(1, 2, 3, 4, 5, 6);
        for (int t = 1; t <= 6; t++)
        {
            for (int i = 1; i <= 3; i++)
            {
                // Test 1 is answered by typing into its field and pressing Return, the others by
                // option keys; pubvar.xoopt1 is typed as the right answer and "zzz" as a wrong
                // one.
                if (t > 1) Game.Answer(right: i != 2);
                else
                {
                    Game.Type(0, i != 2 ? pubvar.xoopt1 : "zzz");
                    Game.Do("key Return");
                }
            }
            Game.Click(T[41]);
            Game.Click(T[156]);
        }
        Assert.Contains("-> scene anasel", Game.Click(T[66]));
        for (int t = 1; t <= 6; t++)
        {
            Assert.Contains("-> scene anaT" + t, Game.Click(pubvar.testTitles[t]));
            Assert.True(Game.Shows(T[45] + 2 + T[40]), Game.Screen);
            // Items of test t are stored from (t - 1) * 100 + 1, so item 2 of test 3 is at index
            // 202.
            int item = (t - 1) * 100 + 2;
            // For test 1 the correct answer is the English word at pwid's entry; for the others it
            // is tx.
            string answer = t == 1 ? pubvar.mydic.engword[pubvar.mypick.pwid[item]] : pubvar.mypick.tx[item].ToString();
            Assert.True(Game.Shows(T[47] + T[49] + T[50] + answer), Game.Screen);
            Assert.True(Game.Shows(T[51] + pubvar.mypick.youranswer[item]));
            if (t == 1) Assert.True(Game.Shows(T[51] + "zzz"));
            // The texture button must print a "-> play " event in the review of each of the six
            // tests.
            Assert.Contains("-> play ", Game.Do("click " + Game.At("button btnTexture")));

            // From item 2, T[52] goes back to item 1 and T[54] forward to item 2; after the T[46]
            // toggle is clicked, T[54] reaches item 3, a right answer, whose line shows T[48]
            // where the wrong item 2 showed T[49] and T[50].
            Game.Click(T[52]);
            Assert.True(Game.Shows(T[45] + 1 + T[40]));
            Game.Click(T[54]);
            Assert.True(Game.Shows(T[45] + 2 + T[40]));
            Game.Click(T[46]);
            Game.Click(T[54]);
            Assert.True(Game.Shows(T[45] + 3 + T[40]));
            Assert.True(Game.Shows(T[47] + T[48]));
            Assert.Contains("-> scene anasel", Game.Click(T[0]));
        }
    }

    [Fact]
    public void ReviewOfATestAllRightStartsAtItsFirstItem()
    {
        TestScreensTests.Take(2);
        // With all 100 answers right there is no wrong item, so the review opens at item 1, index
        // 101 for test 2, with the T[46] toggle unchecked.
        for (int i = 0; i < 100; i++) Game.Answer(right: true);
        Game.Click(T[43]);
        Game.Click(T[66]);
        Game.Click(pubvar.testTitles[2]);
        Assert.True(Game.Shows(T[45] + 1 + T[40]));
        Assert.True(Game.Shows("label " + pubvar.mydic.engword[pubvar.mypick.pwid[101]]));
        Assert.True(Game.Shows("toggle [ ] " + T[46]));
    }

    [Fact]
    public void MoveNxtPreStopsShortOfTheNearestWrongAnswerInEitherDirection()
    {
        // Game.Start resets the shared pubvar fields; moveNxtPre is an instance method, so a new
        // pubvar is made only to call it.
        Game.Start("selecttestScene", loggedIn: true);
        pubvar xxx = new pubvar();
        // Items 101 to 110 are answered, with 103 and 108 wrong; the 100 passed to moveNxtPre
        // matches these 100 + i indexes, and xitem counts 1 to 10.
        for (int i = 1; i <= 10; i++)
        {
            pubvar.mypick.youranswer[100 + i] = "1";
            pubvar.mypick.rightwrong[100 + i] = i != 3 && i != 8;
        }
        pubvar.xitem = 5;
        // From 5 forward the nearest wrong item is 8, and xitem stops at 7; from 5 backward the
        // wrong item 3 stops it at 4.
        xxx.moveNxtPre(1, true, 100);
        Assert.Equal(7, pubvar.xitem);
        pubvar.xitem = 5;
        xxx.moveNxtPre(-1, true, 100);
        Assert.Equal(4, pubvar.xitem);
        // From 9 there is no wrong item ahead, so xitem stays at 9; with the flag false, a step
        // back from 9 also leaves it at 9.
        pubvar.xitem = 9;
        xxx.moveNxtPre(1, true, 100);
        Assert.Equal(9, pubvar.xitem);
        xxx.moveNxtPre(-1, false, 100);
        Assert.Equal(9, pubvar.xitem);
    }

    [Fact]
    public void TheBarChartDrawsEachTestsScoreAndGoesBack()
    {
        // Tests 1, 2 and 6 get 40, 70 and 100 right; tests 3 to 5 are 0 and unchosen.
        Game.Start("FinalScoreScene", loggedIn: true, setup: () => Scores(40, 60, 70, 30, 0, 0, 0, 0, 0, 0, 100, 0));
        Assert.Contains("-> scene bargraphScene", Game.Click(T[172]));
        Assert.True(Game.Shows("label " + pubvar.StrTable[170]));
        // Each label is "name value" followed by one '#' for every 5 of value: 40 gives 8, 70
        // gives 14 and 100 gives 20, while the unchosen test 3 is still drawn at 0 with no '#'
        // after its trailing space.
        Assert.True(Game.Shows("label 測驗1 40 ########"));
        Assert.True(Game.Shows("label 測驗2 70 ##############"));
        Assert.True(Game.Shows("label 測驗3 0 "));
        Assert.True(Game.Shows("label 測驗6 100 ####################"));
        Assert.Contains("-> scene FinalScoreScene", Game.Click(T[0]));
    }
}
