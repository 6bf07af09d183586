using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemySkillTests : GameTest
{
    static Vector3 HeroAt { get { return hero.ssssss.transform.position; } }

    [Fact]
    public void EnemiesComeEveryFiveSecondsWithASpawnEffectAndCloseIn()
    {
        StartRun();
        Wait(4.5f);
        Assert.Null(Enemy());
        Wait(0.6f);
        GameObject enemy = Enemy();
        Assert.Equal(1, main.enemyNum);
        Assert.Equal(enemy.transform.position, Clones("born").Single().transform.position);
        Wait(0.6f);
        Assert.Empty(Clones("born"));
        float far;
        for (int i = 0; i < 500 && (enemy.transform.position - HeroAt).magnitude > 3; i++) Touch(enemy.transform.position);
        Do("up Canvas/Panel 0 0");
        far = (enemy.transform.position - HeroAt).magnitude;
        Wait(2);
        Assert.True(Active("Canvas/GameOver") || (enemy.transform.position - HeroAt).magnitude < far);
        Wait(3);
        Assert.Equal(2, main.enemyNum);
    }

    [Fact]
    public void EnemyCapRisesAfterTwoMinutes()
    {
        StartRun();
        Wait(119);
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
        Assert.True(shade.gameObject.activeSelf);
        Assert.Single(Clones("skill1"));
        Touch(HeroAt + new Vector3(5, 0, 0));
        Assert.Equal(4.5f, hero.ssssss.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
        Do("up Canvas/Panel 0 0");
        Wait(1.48f);
        Assert.InRange(shade.fillAmount, 0.45f, 0.55f);
        Wait(2);
        Assert.Equal("null", skill.Astate);
        Assert.True(shade.fillAmount <= 0);
        Assert.Equal("0:11", Text("Canvas/skill/ButtonAccelated/Text"));
        Touch(HeroAt + new Vector3(5, 0, 0));
        Assert.Equal(3f, hero.ssssss.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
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
        Assert.True(enemy == null);
        Wait(0.02f);
        Assert.Single(Clones("die"));
        Assert.Equal(0, main.enemyNum);
        Assert.Equal(main.self.score.ToString(), Text("Canvas/score"));
        Assert.True(main.self.score >= 1);
        Assert.False(Active("Canvas/GameOver"));
        Assert.True(Active("Canvas/Panel"));
    }
}
