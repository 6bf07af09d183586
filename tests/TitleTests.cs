/*
 * Checks the title screen from boot: the title's slide-in and the menu that follows it, the
 * walking hero, when the treasure button shows, and how the language is first taken from the
 * system culture and later chosen and saved. Tests call Player.Boot where the first frames matter
 * and Title where only the settled menu does.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void TitleSlidesInThenShowsTheMenuAndRequestsAds()
    {
        Player.Boot();
        // Right after boot no menu button is active, so a click on Start finds nothing.
        foreach (string button in new[] { "Start", "Shop", "Language", "aboutUS", "treasure" }) Assert.False(Active("Canvas/" + button));
        Assert.Equal("Coin", Text("Canvas/title/TextMeshPro Text1"));
        Assert.Equal("Dash", Text("Canvas/title/TextMeshPro Text3"));
        Assert.Equal("nothing to click at Canvas/Start\n", Player.Do("click Canvas/Start"));
        Wait(0.5f);
        // The title is still at y ≥ 270 after 0.5 s and below 270 by 1.5 s, when the menu shows.
        Assert.True(Player.Find("Canvas/title").GetComponent<RectTransform>().anchoredPosition.y >= 270);
        Wait(1);
        Assert.True(Player.Find("Canvas/title").GetComponent<RectTransform>().anchoredPosition.y < 270);
        foreach (string button in new[] { "Start", "Shop", "Language", "aboutUS" }) Assert.True(Active("Canvas/" + button));
        Assert.False(Active("Canvas/treasure"));
        Assert.Equal("Start", Text("Canvas/Start/Text"));
        Assert.Contains("Banner requested", Log);
        Assert.Contains("Interstitial requested", Log);
    }

    [Fact]
    public void TitleWalkerGoesRightThenLeftAtANewHeight()
    {
        Player.Boot();
        Transform walker = Player.Find("hero").transform;
        float x = walker.position.x, y = walker.position.y;
        Wait(1.9f);
        // After 1.9 s the walker is 5.7 units to the right at the same height, compared after
        // rounding to one decimal.
        Assert.Equal(x + 5.7f, walker.position.x, 1);
        Assert.Equal(y, walker.position.y);
        Wait(2);
        // Two seconds later x is back near its start (5.7 − 6 + 0.3 = 0), checked to whole units,
        // and y has changed.
        Assert.Equal(x + 5.7f - 6f + 0.3f, walker.position.x, 0);
        Assert.NotEqual(y, walker.position.y);
    }

    [Theory]
    [InlineData(6, false)]
    [InlineData(7, true)]
    public void TreasureShowsFromSevenDeaths(int deaths, bool shown)
    {
        // Six leaves the treasure hidden; seven shows it.
        PlayerPrefs.SetInt("d_timeS", deaths);
        Title();
        Assert.Equal(shown, Active("Canvas/treasure"));
    }

    [Theory]
    [InlineData("zh-CN", "chn", "开始")]
    [InlineData("ja-JP", "jpn", "スタート")]
    [InlineData("fr-FR", "eng", "Start")]
    public void FirstStartTakesTheSystemLanguage(string culture, string lan, string start)
    {
        // No language is saved yet, so this culture decides it, and French falls back to "eng".
        // The base class restores the culture afterwards.
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        Title();
        Assert.Equal(lan, PlayerPrefs.GetString("language"));
        Assert.Equal(start, Text("Canvas/Start/Text"));
    }

    [Fact]
    public void ChosenLanguageIsSavedAndRedrawsTheTexts()
    {
        Title();
        Do("click Canvas/Language");
        Assert.Equal("Language: English", Text("Canvas/nodeLanguage/Text"));
        Do("click Canvas/nodeLanguage/JPN");
        Assert.Equal("jpn", PlayerPrefs.GetString("language"));
        Assert.Equal("言語：日本語", Text("Canvas/nodeLanguage/Text"));
        Assert.Equal("ショップ", Text("Canvas/Shop/Text"));
        Assert.Equal("コイン", Text("Canvas/title/TextMeshPro Text1"));
        Do("click Canvas/nodeLanguage/CHN");
        Assert.Equal("语言：中文", Text("Canvas/nodeLanguage/Text"));
        Assert.Equal("金币", Text("Canvas/title/TextMeshPro Text1"));
    }

    [Fact]
    public void ExitClosesItsPanel()
    {
        Title();
        Do("click Canvas/Language");
        Do("click Canvas/nodeLanguage/exit");
        Assert.False(Active("Canvas/nodeLanguage"));
        Assert.True(Active("Canvas/Language"));
    }

    [Fact]
    public void AboutUsOpensItsPage()
    {
        Title();
        Do("click Canvas/aboutUS");
        Assert.True(Active("Canvas/nodeAboutus"));
        Assert.StartsWith("The hero walks where you touch", Text("Canvas/nodeAboutus/Text"));
    }
}
