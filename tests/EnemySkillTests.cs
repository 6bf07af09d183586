/*
 * Checks enemy spawning and the three enemy behaviours, then the Accelerate, Bonus and Call
 * skills, by driving runs through GameTest's helpers and asserting on positions, velocities,
 * sprites and saved prefs. Approach finds a run whose first enemy is the wanted kind and brings
 * the hero near it. Toward turns an enemy's velocity into an aim score. Tests that use a skill
 * store its PlayerPrefs key before StartRun.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemySkillTests : GameTest
{
    /// <summary>
    /// Read fresh on every use, because the hero moves between calls.
    /// </summary>
    static Vector3 HeroAt { get { return hero.self.transform.position; } }

    [Fact]
    public void EnemiesComeEveryFiveSecondsWithASpawnEffectAndCloseIn()
    {
        StartRun();
        // 4.5 s sees no enemy and 5.1 s sees one, which brackets the five-second spawn.
        Wait(4.5f);
        Assert.Null(Enemy());
        Wait(0.6f);
        GameObject enemy = Enemy();
        Assert.Equal(1, main.enemyNum);
        // The "born" effect must sit exactly where the enemy appeared, and it is gone 0.6 s later.
        Assert.Equal(enemy.transform.position, Clones("born").Single().transform.position);
        Wait(0.6f);
        Assert.Empty(Clones("born"));
        float far;
        // Each touch steers the hero toward the enemy until it is within 3 units. The 500 cap ends
        // the loop if the enemy is never reached.
        for (int i = 0; i < 500 && (enemy.transform.position - HeroAt).magnitude > 3; i++) Touch(enemy.transform.position);
        Do("up Canvas/Panel 0 0");
        far = (enemy.transform.position - HeroAt).magnitude;
        Wait(2);
        // Either the enemy already caught the hero, or the gap shrank over 2 s.
        Assert.True(Active("Canvas/GameOver") || (enemy.transform.position - HeroAt).magnitude < far);
        Wait(3);
        // About 10.7 s into the run, a second spawn has come.
        Assert.Equal(2, main.enemyNum);
    }

    /// <summary>Starts runs with one seed after another until the first enemy is of the kind, then
    /// walks the hero toward it until it is within reach.</summary>
    static GameObject Approach(string kind, float reach)
    {
        GameObject enemy = null;
        // The loop has no cap, so it keeps reseeding until some seed's first enemy is a clone of
        // that kind. Seeding before StartRun makes each run's random choices repeat.
        for (int seed = 1; enemy == null; seed++)
        {
            UnityEngine.Random.InitState(seed);
            StartRun();
            Wait(5.2f);
            enemy = Clones(kind).FirstOrDefault();
        }
        Wait(1);
        // Stops early if the panel is gone, meaning the run ended. The release on the next line
        // stops the hero.
        for (int i = 0; i < 500 && Active("Canvas/Panel") && (enemy.transform.position - HeroAt).magnitude > reach; i++) Touch(enemy.transform.position);
        Player.Do("up Canvas/Panel 0 0");
        return enemy;
    }

    /// <summary>
    /// Cosine of the angle between the enemy's velocity and the line to the hero: 1 is straight at
    /// it and -1 straight away. For example, velocity (0,2) and toHero (0,5) give 10/(2·5) = 1. A
    /// still enemy gives 0/0 = NaN, which fails both the &gt; and &lt; checks below.
    /// </summary>
    static float Toward(GameObject enemy)
    {
        Vector2 velocity = enemy.GetComponent<Rigidbody2D>().velocity, toHero = HeroAt - enemy.transform.position;
        return (velocity.x * toHero.x + velocity.y * toHero.y) / (velocity.magnitude * toHero.magnitude);
    }

    [Fact]
    public void EnemyChasesWithinFourUnits()
    {
        // 3.5 is inside the four-unit chase range, so 0.04 s later the enemy should already be
        // heading at the hero.
        GameObject enemy = Approach("enemy", 3.5f);
        Wait(0.04f);
        Vector2 velocity = enemy.GetComponent<Rigidbody2D>().velocity;
        Assert.InRange(velocity.magnitude, 0.4f, 2f);
        Assert.True(Toward(enemy) > 0.9f);
    }

    [Fact]
    public void Enemy1LungesAtFullSpeed()
    {
        GameObject enemy = Approach("enemy_1", 4.5f);
        Vector2 before = enemy.GetComponent<Rigidbody2D>().velocity;
        // Polls every 0.02 s for up to 3 s until the velocity changes, which marks the lunge.
        for (int i = 0; i < 150 && enemy.GetComponent<Rigidbody2D>().velocity.Equals(before); i++) Wait(0.02f);
        Assert.Equal(4f, enemy.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
        Assert.True(Toward(enemy) > 0.8f);
    }

    [Fact]
    public void Enemy2FadesOutAndReappearsNextToTheHero()
    {
        GameObject enemy = Approach("enemy_2", 4.5f);
        SpriteRenderer sprite = enemy.GetComponent<SpriteRenderer>();
        // Alpha first dropping below 1 marks the fade's start, and the collider must already be
        // off by then.
        for (int i = 0; i < 300 && sprite.color.a >= 1; i++) Wait(0.02f);
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);
        for (int i = 0; i < 300 && sprite.color.a > 0; i++) Wait(0.02f);
        Wait(0.12f);
        // Precision 1 means the distance rounds to 1.0 at one decimal, so roughly 0.95 to 1.05.
        Assert.Equal(1f, (enemy.transform.position - HeroAt).magnitude, 1);
        for (int i = 0; i < 300 && !enemy.GetComponent<BoxCollider2D>().enabled; i++) Wait(0.02f);
        Assert.True(sprite.color.a >= 1);
    }

    [Fact]
    public void CalledEnemy2StandsWhileHiddenAndReappearsFartherAway()
    {
        PlayerPrefs.SetString("skill3", "16");
        GameObject enemy = Approach("enemy_2", 4.5f);
        SpriteRenderer sprite = enemy.GetComponent<SpriteRenderer>();
        for (int i = 0; i < 300 && sprite.color.a >= 1; i++) Wait(0.02f);
        // Calling while the enemy is hidden: it must not move until fully faded, then it reappears
        // 2 units farther than it stood.
        Do("click Canvas/skill/ButtonCall");
        Vector3 hidden = enemy.transform.position;
        for (int i = 0; i < 300 && sprite.color.a > 0; i++) Wait(0.02f);
        Assert.Equal(hidden, enemy.transform.position);
        float near = (hidden - HeroAt).magnitude;
        Wait(0.12f);
        Assert.Equal(near + 2, (enemy.transform.position - HeroAt).magnitude, 3);
    }

    [Fact]
    public void CalledEnemyFleesUntilAnEdgeStopsIt()
    {
        PlayerPrefs.SetString("skill3", "16");
        GameObject enemy = Approach("enemy", 3);
        Do("click Canvas/skill/ButtonCall");
        Wait(0.04f);
        // Below -0.9 means the enemy runs almost straight away from the hero.
        Assert.True(Toward(enemy) < -0.9f);
        Wait(12);
        Vector3 at = enemy.transform.position;
        Assert.Equal(new Vector2(0, 0), enemy.GetComponent<Rigidbody2D>().velocity);
        // After 12 s it has stopped at some edge: |x| beyond 8.9, or y above 2.5 or below -4.5.
        Assert.True(System.Math.Abs(at.x) > 8.9f || at.y > 2.5f || at.y < -4.5f);
    }

    [Fact]
    public void EnemyCapRisesAfterTwoMinutes()
    {
        StartRun();
        Wait(119);
        // At 119 s the count is 15, and 1.5 s later it is 16.
        Assert.Equal(15, main.enemyNum);
        Wait(1.5f);
        Assert.Equal(16, main.enemyNum);
    }

    [Fact]
    public void AccelerateSpeedsTheHeroThenCountsDownItsCooldown()
    {
        PlayerPrefs.SetString("skill1", "2");
        StartRun();
        Button button = Player.Find("Canvas/skill/ButtonAccelated").GetComponent<Button>();
        Image shade = Player.Find("Canvas/skill/ButtonAccelated/shadow").GetComponent<Image>();
        Do("click Canvas/skill/ButtonAccelated");
        Assert.Equal("accelated", skill.Astate);
        Assert.False(button.interactable);
        Assert.True(Active("Canvas/skill/ButtonAccelated/shadow"));
        Assert.Single(Clones("skill1"));
        Touch(HeroAt + new Vector3(5, 0, 0));
        // 4.5 while accelerated, against 3 after the effect ends.
        Assert.Equal(4.5f, hero.self.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
        Do("up Canvas/Panel 0 0");
        Wait(1.48f);
        // At 1.48 s the shadow fill is near half, and by 3.48 s it is empty and the state is back
        // to "null".
        Assert.InRange(shade.fillAmount, 0.45f, 0.55f);
        Wait(2);
        Assert.Equal("null", skill.Astate);
        Assert.True(shade.fillAmount <= 0);
        // The label then counts down: "0:11" here, "0:1" ten seconds later, and empty once the
        // button is usable again.
        Assert.Equal("0:11", Text("Canvas/skill/ButtonAccelated/Text"));
        Touch(HeroAt + new Vector3(5, 0, 0));
        Assert.Equal(3f, hero.self.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
        Do("up Canvas/Panel 0 0");
        Wait(10);
        Assert.Equal("0:1", Text("Canvas/skill/ButtonAccelated/Text"));
        Assert.False(button.interactable);
        Wait(1.5f);
        Assert.True(button.interactable);
        Assert.Equal("", Text("Canvas/skill/ButtonAccelated/Text"));
    }

    [Fact]
    public void BonusMakesACoinWorthTwo()
    {
        PlayerPrefs.SetString("skill2", "11");
        StartRun();
        Wait(1);
        Do("click Canvas/skill/ButtonBonus");
        // With Bonus active, one coin adds 2 to both the score text and the saved gold.
        WalkInto(Clones("coin")[0], 5);
        Assert.Equal("2", Text("Canvas/score"));
        Assert.Equal(2, PlayerPrefs.GetInt("gold"));
        Assert.Equal("+ 2", Clones("hint２")[0].transform.Find("TextMeshPro Text").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Single(Clones("skill2"));
    }

    [Fact]
    public void CalledEnemiesFleeAndDieOnTouchWhileTheHeroIsUnharmed()
    {
        PlayerPrefs.SetString("skill3", "16");
        StartRun();
        Wait(6.5f);
        GameObject enemy = Enemy();
        Do("click Canvas/skill/ButtonCall");
        Assert.Equal("called", skill.Cstate);
        Assert.Single(Clones("skill3"));
        WalkInto(enemy, 6);
        // Unity's overloaded == reports a destroyed object as null. The "die" effect is checked a
        // frame later.
        Assert.True(enemy == null);
        Wait(0.02f);
        Assert.Single(Clones("die"));
        Assert.Equal(0, main.enemyNum);
        // Killing a called enemy adds score without ending the run.
        Assert.Equal(main.self.score.ToString(), Text("Canvas/score"));
        Assert.True(main.self.score >= 1);
        Assert.False(Active("Canvas/GameOver"));
        Assert.True(Active("Canvas/Panel"));
    }
}
