/*
 * Covers a run's life cycle: loading from the title, hero choice, walking and idling, camera
 * limits, coins, death with best score, the death counters and interstitial, then restart and
 * back. Die is the shared way to end a run. It waits for the first enemy and walks into it, so
 * every test that calls it depends on the five-second spawn.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    static hero Hero() { return hero.self; }

    static void Die()
    {
        Wait(5);
        // 30 is the step cap WalkInto gets, far enough to reach the first enemy. The 0.1 s wait
        // lets the game-over screen appear.
        WalkInto(Enemy(), 30);
        Wait(0.1f);
    }

    [Fact]
    public void StartLoadsTheDefaultHeroThroughLoading()
    {
        Title();
        Do("click Canvas/Start");
        // Loading appears at once and is gone within 0.2 s.
        Assert.NotNull(Player.Find("Loading"));
        Wait(0.2f);
        Assert.Null(Player.Find("Loading"));
        Assert.Single(Clones("hero1"));
        Assert.Equal("1", PlayerPrefs.GetString("hero_id"));
        Assert.Equal("on", PlayerPrefs.GetString("hero1"));
        Assert.Matches("^background[1-3]$", Player.Find("background").GetComponent<SpriteRenderer>().sprite.name);
        // With no skill1 pref, the label reads "None" and clicking leaves the state "null" with no
        // shadow.
        Assert.Equal("None", Text("Canvas/skill/ButtonAccelated/Text"));
        Do("click Canvas/skill/ButtonAccelated");
        Assert.False(Active("Canvas/skill/ButtonAccelated/shadow"));
        Assert.Equal("null", skill.Astate);
    }

    [Fact]
    public void SavedHeroIsTheOneBorn()
    {
        PlayerPrefs.SetString("hero_id", "3");
        StartRun();
        Assert.Single(Clones("hero3"));
        Assert.Empty(Clones("hero1"));
    }

    static void HeroStandsIdle()
    {
        // The position must stay exactly the same over 0.2 s, and the Animator must be in idle.
        Vector3 stopped = Hero().transform.position;
        Wait(0.2f);
        Assert.Equal(stopped, Hero().transform.position);
        Assert.True(Hero().GetComponent<Animator>().GetBool("idle"));
    }

    [Theory]
    [InlineData(3, 0, 1)]
    [InlineData(0, 2, 2)]
    [InlineData(-3, 0, 3)]
    [InlineData(0, -2, 0)]
    public void HeroWalksTowardTheTouchAndStopsOnRelease(float dx, float dy, float direction)
    {
        StartRun();
        Vector3 start = Hero().transform.position;
        Touch(start + new Vector3(dx, dy, 0));
        Wait(0.5f);
        Vector3 moved = Hero().transform.position - start;
        // A dot product with the touch offset; for dx=3 it needs more than 0.4 units of travel
        // along that axis, and for dy=2 more than 0.6.
        Assert.True(moved.x * dx + moved.y * dy > 1.2f);
        Assert.Equal(direction, Hero().GetComponent<Animator>().GetFloat("direction"));
        Assert.True(Hero().GetComponent<Animator>().GetBool("walk"));
        Do("up Canvas/Panel 0 0");
        HeroStandsIdle();
    }

    [Fact]
    public void HeldTouchStopsTheHeroAtTheTarget()
    {
        StartRun();
        // The touch is held, never released, so the hero must stop on reaching the point by
        // itself.
        Do("down Canvas/Panel 700 400");
        Wait(4);
        HeroStandsIdle();
    }

    [Fact]
    public void CameraFollowsTheHeroWithinItsLimits()
    {
        StartRun();
        Touch(new Vector3(5, 1, 0));
        Wait(1);
        Vector3 hero = Hero().transform.position, camera = Camera.main.transform.position;
        // The camera tracks the hero's x and sits 1 unit above it, within 0.1.
        Assert.True(System.Math.Abs(hero.x - camera.x) < 0.1f && System.Math.Abs(hero.y + 1 - camera.y) < 0.1f);
        Wait(2.5f);
        Assert.True(Hero().transform.position.x > 7.5f);
        // Once the hero is past 7.5, the camera stays at 7.3 or less.
        Assert.True(Camera.main.transform.position.x <= 7.3f);
    }

    [Fact]
    public void CoinScoresOnceAndFloatsAHint()
    {
        StartRun();
        Wait(1);
        WalkInto(Clones("coin")[0], 5);
        Assert.Empty(Clones("coin"));
        Assert.Equal("1", Text("Canvas/score"));
        Assert.Equal(1, PlayerPrefs.GetInt("gold"));
        Assert.True(Player.Find("main/GameObject").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("+ 1", Clones("hint２")[0].transform.Find("TextMeshPro Text").GetComponent<TMPro.TextMeshProUGUI>().text);
        // The "+ 1" hint disappears within 1.1 s.
        Wait(1.1f);
        Assert.Empty(Clones("hint２"));
    }

    [Fact]
    public void NoMoreThanTenCoinsAreCounted()
    {
        StartRun();
        // After 40 s, both the counter and the live coin clones stop at 10.
        Wait(40);
        Assert.Equal(10, main.coinNum);
        Assert.Equal(10, Clones("coin").Length);
    }

    [Fact]
    public void EnemyTouchEndsTheRun()
    {
        StartRun();
        Die();
        Assert.True(Active("Canvas/GameOver"));
        Assert.False(Active("Canvas/Panel"));
        Assert.Equal("Score: " + main.self.score, Text("Canvas/GameOver/Score"));
        Assert.Equal("Best: " + main.self.score, Text("Canvas/GameOver/hScore"));
        Assert.Equal(main.self.score, PlayerPrefs.GetInt("hScore"));
        Assert.True(Player.Find("death").GetComponent<AudioSource>().isPlaying);
        // Starting from no saved counts, one death makes both d_time and d_timeS equal 1, with no
        // interstitial.
        Assert.Equal(1, PlayerPrefs.GetInt("d_time"));
        Assert.Equal(1, PlayerPrefs.GetInt("d_timeS"));
        Assert.DoesNotContain("Interstitial shown", Log);
    }

    [Fact]
    public void BestScoreStaysWhenARunScoresLess()
    {
        PlayerPrefs.SetInt("hScore", 50);
        StartRun();
        Die();
        // A run that scores below the stored 50 leaves the best at 50.
        Assert.Equal("Best: 50", Text("Canvas/GameOver/hScore"));
        Assert.Equal(50, PlayerPrefs.GetInt("hScore"));
    }

    [Theory]
    [InlineData(3, false)]
    [InlineData(4, true)]
    public void EveryFifthDeathShowsTheInterstitial(int deaths, bool shown)
    {
        // Stored count 3 becomes 4 with no ad; stored 4 becomes 5 and shows it.
        PlayerPrefs.SetInt("d_time", deaths);
        StartRun();
        Die();
        Assert.Equal(deaths + 1, PlayerPrefs.GetInt("d_time"));
        Assert.Equal(shown, Log.Contains("Interstitial shown"));
    }

    [Fact]
    public void RestartResetsTheRunAndBackReturnsToTheTitle()
    {
        PlayerPrefs.SetString("skill1", "6");
        StartRun();
        Wait(5);
        Do("click Canvas/skill/ButtonAccelated");
        // Dying while Accelerate runs leaves Astate "accelated" until restart clears it.
        WalkInto(Enemy(), 6);
        Wait(0.1f);
        Assert.Equal("accelated", skill.Astate);
        Do("click Canvas/GameOver/restart");
        Assert.Equal("null", skill.Astate);
        Assert.Equal(0, main.coinNum);
        Assert.Equal(0, main.enemyNum);
        Assert.Equal("0", Text("Canvas/score"));
        Assert.True(Active("Canvas/Panel"));
        Assert.False(Active("Canvas/GameOver"));
        Assert.True(Player.Find("Canvas/skill/ButtonAccelated").GetComponent<Button>().interactable);
        Die();
        Do("click Canvas/GameOver/back");
        Assert.NotNull(Player.Find("Loading"));
        Wait(0.2f);
        Assert.NotNull(Player.Find("Canvas/title"));
    }
}
