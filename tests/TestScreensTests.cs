/*
 * Drives the game's scenes through the Game harness and checks what they show, what they play,
 * which scene they open next, and what they leave in the static pubvar fields. Most tests begin
 * with Take, which opens the select scene logged in, sets the six test toggles, and presses OK.
 * Each Game call returns the output it produced, and tests search that output for "-> scene" and
 * "-> play" entries. Because scenes write their results into shared statics such as myoptions,
 * mypick and oxs, many assertions read those fields right after a click or a wait.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The select-tests screen, tests 1 to 6, their ending, and the PK round, behind the login.</summary>
public class TestScreensTests
{
    /// <summary>
    /// The static initializer copies the array reference once, so T keeps pointing at the old array
    /// if StrTable is later replaced.
    /// </summary>
    static string[] T = pubvar.StrTable;

    /// <summary>From the select screen, with only these tests chosen, presses OK.</summary>
    public static string Take(params int[] tests)
    {
        Game.Start("selecttestScene", loggedIn: true);
        // Clicking a title flips its toggle, so only tests whose state differs from the wanted one
        // are clicked; index 0 is left alone because testTitles[0] is the separate PK button.
        for (int i = 1; i <= 6; i++)
            if (pubvar.toggleTxt[i] != tests.Contains(i)) Game.Click(pubvar.testTitles[i]);
        return Game.Click(T[32]);
    }

    static string Option(int p)
    {
        // p is a 1-based position, so p = 1 gives xoopt1; a p outside 1 to 4 throws
        // IndexOutOfRangeException.
        return new[] { pubvar.xoopt1, pubvar.xoopt2, pubvar.xoopt3, pubvar.xoopt4 }[p - 1];
    }

    [Fact]
    public void SelectNeedsATestAndARankThenOpensTheFirstChosenTest()
    {
        // With no test chosen, OK keeps the select screen and shows T[62].
        Take();
        Assert.True(Game.Shows(T[62]));
        Game.Click(pubvar.testTitles[5]);
        Game.Click(pubvar.testTitles[3]);
        // Every rank toggle is clicked once, and OK still shows T[62], so no rank is on at that
        // point.
        for (int r = 1; r <= pubvar.NumRanks; r++) Game.Click(pubvar.RanktestTitles[r]);
        Game.Click(T[32]);
        Assert.True(Game.Shows(T[62]));
        Game.Click(pubvar.RanktestTitles[2]);
        // Test 5 was clicked before test 3, yet t3Scene opens, so the lowest-numbered chosen test
        // runs first, not the first one clicked.
        Assert.Contains("-> scene t3Scene", Game.Click(T[32]));

        Game.Start("selecttestScene", loggedIn: true);
        Assert.True(Game.Shows("button " + pubvar.testTitles[0]));
        // The PK button hides after a short wait once PKAuth changes, so the scene checks it while
        // running, not only at start.
        pubvar.PKAuth = "0";
        Game.Do("wait 0.1");
        Assert.False(Game.Shows("button " + pubvar.testTitles[0]));
        Assert.Contains("-> scene CopyrightScene", Game.Click(T[33]));
    }

    [Fact]
    public void Test1CountsATypedWordRightAWrongOneWrongAndSkipsAnEmptyAnswer()
    {
        Assert.Contains("-> scene t1Scene", Take(1));
        Assert.True(Game.Shows("label " + pubvar.mydic.chnword[pubvar.myoptions[0]]));
        Assert.Equal(pubvar.mydic.engword[pubvar.myoptions[0]], pubvar.xoopt1);
        Game.Type(0, pubvar.xoopt1);
        Game.Click(T[36]);
        // The score line reads right count, wrong count, then the number of the item now shown:
        // one right answer gives 1, 0 and item 2.
        Assert.True(Game.Shows(T[37] + 1 + T[38] + 0 + T[39] + 2 + T[40]));
        Game.Type(0, "zzz");
        Game.Do("key Return");
        Assert.True(Game.Shows(T[37] + 1 + T[38] + 1 + T[39] + 3 + T[40]));
        Game.Click(T[36]);
        // Pressing the answer button with an empty box leaves every count and the item number
        // unchanged.
        Assert.True(Game.Shows(T[37] + 1 + T[38] + 1 + T[39] + 3 + T[40]));
        Assert.True(Game.Shows(T[1] + "19:5"));
        // Test 1 stores answers from index 0, so item 2's typed text is at youranswer[2].
        Assert.Equal("zzz", pubvar.mypick.youranswer[2]);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    public void TestsTwoToSixShowTheItemAndScoreAKeyAndAButton(int test)
    {
        string shown = Take(test);
        Assert.Contains("-> scene t" + test + "Scene", shown);
        string word = pubvar.mydic.engword[pubvar.myoptions[0]];
        if (test == 2 || test == 6) Assert.True(Game.Shows("label " + word));
        if (test == 5) Assert.True(Game.Shows("label " + pubvar.mydic.chnword[pubvar.myoptions[0]]));
        // Tests 3 and 4 play the asked word's sound, while tests 5 and 6 play the sound of the
        // word at myoptions[1].
        if (test >= 3) Assert.Contains("-> play " + pubvar.mydic.fn[pubvar.myoptions[test >= 5 ? 1 : 0]], shown);
        if (test == 4)
        {
            string[] options = { pubvar.xoopt1, pubvar.xoopt2, pubvar.xoopt3, pubvar.xoopt4 };
            Assert.Equal(word, options[pubvar.myoptions[5] - 1]);
            Assert.Equal(4, options.Distinct().Count());
        }

        Game.Answer(right: true);
        Assert.True(Game.Shows(T[37] + 1 + T[38] + 0 + T[39] + 2 + T[40]));
        // Picks the position after the right one, wrapping around, so it never matches: a right
        // position of 4 gives 1, and 2 gives 3.
        int wrong = pubvar.myoptions[5] % 4 + 1;
        Game.Click(test >= 5 ? wrong.ToString() : Option(wrong));
        Assert.True(Game.Shows(T[37] + 1 + T[38] + 1 + T[39] + 3 + T[40]));
        // Answers are filed at (test - 1) * 100 + item, so test 3 item 2 lands at 202, stored as
        // the position text.
        Assert.Equal(wrong.ToString(), pubvar.mypick.youranswer[(test - 1) * 100 + 2]);

        Game.Do("click " + Game.At("button btn2Texture"));
        Assert.True(Game.Shows("button " + T[32]));
    }

    [Fact]
    public void Test4MisspellsAWordAndTheLongestWordOfAPhrase()
    {
        t4SceneCode t4 = new t4SceneCode();
        // genfakewords is private, so reflection reaches it by name, and renaming the method
        // breaks this lookup.
        MethodInfo genfakewords = typeof(t4SceneCode).GetMethod("genfakewords", BindingFlags.Instance | BindingFlags.NonPublic);
        genfakewords.Invoke(t4, new object[] { "banana" });
        Assert.Equal(3, t4.selectedfakestr.Distinct().Count());
        Assert.All(t4.selectedfakestr, fake => Assert.NotEqual("banana", fake));
        Assert.All(t4.selectedfakestr, fake => Assert.True(fake.Length >= 6));

        genfakewords.Invoke(t4, new object[] { "ice cream" });
        Assert.Equal(3, t4.selectedfakestr.Distinct().Count());
        // For a phrase only the later word is changed, so each fake keeps the "ice " prefix.
        Assert.All(t4.selectedfakestr, fake => Assert.StartsWith("ice ", fake));
        Assert.All(t4.selectedfakestr, fake => Assert.NotEqual("ice cream", fake.Trim()));
    }

    [Fact]
    public void ATestEndsAfterTheLastItemOrWhenTimeRunsOutAndLeadsOn()
    {
        Take(2, 3);
        for (int i = 0; i < 100; i++) Game.Answer(right: true);
        Assert.True(Game.Shows(T[143]));
        // oxs[0, t] counts right answers for test t, so all 100 answered items count.
        Assert.Equal(100, pubvar.oxs[0, 2]);
        Assert.Contains("-> scene t3Scene", Game.Click(T[42]));

        Game.Answer(right: false);
        Game.Do("wait 600");
        Assert.True(Game.Shows(T[143]));
        // oxs[2, 3] holds 600 after the 600-second wait.
        Assert.Equal(600, pubvar.oxs[2, 3]);
        Game.Answer(right: true);
        // An answer given after time has run out adds nothing to the right count.
        Assert.Equal(0, pubvar.oxs[0, 3]);
        Assert.Contains("-> scene FinalScoreScene", Game.Click(T[43]));
    }

    [Fact]
    public void StoppingATestAsksFirstNoStaysYesMovesOn()
    {
        Take(1, 4);
        Game.Click(T[41]);
        Assert.True(Game.Shows("box " + T[155]));
        // T[157] closes the box and leaves the test where it was; T[156] moves on to the next
        // chosen test.
        Game.Click(T[157]);
        Assert.False(Game.Shows("box " + T[155]));
        Game.Click(T[41]);
        Assert.Contains("-> scene t4Scene", Game.Click(T[156]));
    }

    [Fact]
    public void PKPlaysTheWordOnItsTimelineAndCountsTheStreak()
    {
        Game.Start("selecttestScene", loggedIn: true);
        string shown = Game.Click(pubvar.testTitles[0]);
        string sound = "-> play " + pubvar.mydic.fn[pubvar.myoptions[0]];
        Assert.Contains(sound, shown);
        Assert.True(Game.Shows("label " + pubvar.mydic.chnword[pubvar.myoptions[0]]));
        // Timeline from the click: the word plays at 0 and 2 s, plsAnswer at 5 s, countdownclock
        // at 7 s, StopAnswering at 19 s.
        Assert.Contains(sound, Game.Do("wait 2"));
        shown = Game.Do("wait 3");
        Assert.Contains("-> play plsAnswer", shown);
        Assert.True(Game.Shows(T[149]));
        Assert.Contains("-> play countdownclock", Game.Do("wait 2"));
        Assert.Contains("-> play StopAnswering", Game.Do("wait 12"));
        Assert.True(Game.Shows(T[150]));

        Game.Click("O" + T[54]);
        Game.Click("O" + T[54]);
        Assert.True(Game.Shows(T[147] + "<color=blue>2</color>"));
        Assert.Single(Regex.Matches(Game.Do("wait 6"), "play plsAnswer")); // an answer ends the last item's timeline
        Game.Click("X" + T[54]);
        // A wrong answer resets the streak from 2 to 0.
        Assert.True(Game.Shows(T[147] + "<color=blue>0</color>"));
        Game.Click(T[144]);
        Assert.True(Game.Shows("label " + pubvar.mydic.engword[pubvar.myoptions[0]]));
        Assert.True(Game.Shows(T[145]));
        Assert.Contains("-> scene selecttestScene", Game.Click(T[41]));
        Assert.Equal(101, pubvar.mypicknum); // the tests after a PK round still count 100 items as finished
    }

    [Fact]
    public void GenItemsKeepsToTheChosenRanksAsksNoWordTwiceAndEndsAfterTheLastItem()
    {
        Game.Start("selecttestScene", loggedIn: true);
        pubvar xxx = new pubvar();
        // Only rank 2 is switched on, and xitem restarts at 0 so GenItems starts from the first
        // item.
        for (int r = 1; r <= pubvar.NumRanks; r++) pubvar.RanktoggleTxt[r] = r == 2;
        pubvar.xitem = 0;
        HashSet<int> asked = new HashSet<int>();
        for (int i = 1; i <= 30; i++)
        {
            Assert.True(xxx.GenItems(false));
            int w = pubvar.myoptions[0];
            Assert.Equal(2, pubvar.mydic.rank[w]);
            Assert.True(asked.Add(w));
            int[] options = pubvar.myoptions.Skip(1).Take(4).ToArray();
            Assert.Equal(4, options.Distinct().Count());
            // myoptions[5] is the 1-based position of the asked word among options 1 to 4.
            Assert.Equal(w, options[pubvar.myoptions[5] - 1]);
        }
        Assert.True(xxx.GenItems(true));
        Assert.Equal(2, pubvar.mydic.rank[pubvar.myoptions[0]]);
        // With true, GenItems fills all four options with the asked word itself.
        Assert.All(pubvar.myoptions.Skip(1).Take(4), o => Assert.Equal(pubvar.myoptions[0], o));
        // Once xitem reaches numWdLearn, GenItems returns false and makes no further item.
        pubvar.xitem = pubvar.numWdLearn;
        Assert.False(xxx.GenItems(false));
    }
}
