/*
 * Runs one round: Start zeroes the static coin and enemy counters, schedules coinFresh and
 * enemyFresh, publishes this instance in self and spawns the stored hero. Update only accumulates
 * elapsed time, which enemyFresh reads to raise its enemy cap. UpDateScore adds to the round score
 * and to the gold total in PlayerPrefs, reading skill.Bstate for the amount. bornhero needs
 * gameconfigreader.self to be set before this Start runs.
 */
using UnityEngine;
using TMPro;

public class main : MonoBehaviour 
{
	public GameObject Obj_Creat;
	public GameObject Ene_Creat;
	public Transform Tran_CreatPoint;

	public Vector3 V3_Random ;
	public int score;
	/// <summary>
	/// Statics keep their values across scene reloads, which is why Start zeroes them.
	/// </summary>
	public static int coinNum;
	public static int enemyNum; 
	public GameObject[] Ene_list = null;
    private float time;
    public static main self;

    public float f_Time = 1f;

    void Start () 
	{
		coinNum = 0;
		enemyNum = 0;
        // coinFresh first runs after 1 second, then every 3; enemyFresh first runs after 5, then
        // every 5.
        InvokeRepeating("coinFresh", 1, 3);
        InvokeRepeating ("enemyFresh",5,5);
        self = this;
        bornhero();
	}

	void Update () {
		
		time += Time.deltaTime;
			
	}

	/// <summary>
	/// Under the bonus skill, score and gold each rise by 2 and a skill2 effect is attached above
	/// the hero, so gold 10 becomes 12; otherwise both rise by 1. A hint prefab shows the amount.
	/// </summary>
	public void UpDateScore()
	{	int s = PlayerPrefs.GetInt ("gold");
		if (skill.Bstate == "bonus") {
			score += 2;
			s += 2;
			GameObject prefeb = Resources.Load<GameObject> ("prefeb/skill2");
			GameObject bonus = Instantiate (prefeb, hero.self.transform.position+new Vector3(0f,0.23f,0f),hero.self.transform.rotation);
			bonus.transform.parent = hero.self.transform;
			GameObject pref1 = Resources.Load<GameObject> ("prefeb/hint２");
			GameObject h1 = Instantiate (pref1);
			h1.transform.FindChild("TextMeshPro Text").GetComponent<TextMeshProUGUI> ().text = "+ 2";
			transform.FindChild ("GameObject").GetComponent<AudioSource> ().Play ();
		}else
		{
			score += 1;
			s +=1;
			GameObject pref2 = Resources.Load<GameObject> ("prefeb/hint２");
			GameObject h2 = Instantiate (pref2);
			h2.transform.FindChild("TextMeshPro Text").GetComponent<TextMeshProUGUI> ().text = "+ 1";
			transform.FindChild ("GameObject").GetComponent<AudioSource> ().Play ();
		}
			GameObject.Find ("score").GetComponent<TextMeshProUGUI> ().text = score.ToString ();
		PlayerPrefs.SetInt ("gold",s);
	}

    private void coinFresh()
    {
        if (coinNum < 10)
        {
            // Spawn area is x from -9 to 9 and y from -4.6 to 2.6; no coin spawns once ten are
            // counted.
            V3_Random = new Vector3(Random.Range(-9f, 9f), Random.Range(-4.6f, 2.6f), 0);
            Instantiate(Obj_Creat, V3_Random, Quaternion.identity);
            coinNum++;
        }
    }

	private void enemyFresh()
    {
		// The cap grows with elapsed time: 15 up to 120 s, 20 up to 240 s, 30 up to 360 s, then
		// 50. At 200 s with 20 counted, nothing spawns.
		if (time <= 120)
        {
			if (enemyNum < 15)
            {	
				V3_Random = new Vector3 (Random.Range (-9f, 9f), Random.Range (-4.6f, 2.6f), 0);
				// Random.Range with ints excludes the upper bound, so the index stays inside a
				// non-empty Ene_list.
				int enemySort = Random.Range (0, Ene_list.Length);
				Instantiate (Ene_list [enemySort], V3_Random, Quaternion.identity);
				GameObject born = Resources.Load<GameObject> ("prefeb/born");
				Instantiate (born, V3_Random, Quaternion.identity);
				enemyNum++;
            }
        }else if (time > 120 && time <= 240)
        {
            if (enemyNum < 20)
            {
				V3_Random = new Vector3 (Random.Range (-9f, 9f), Random.Range (-4.6f, 2.6f), 0);
				int enemySort = Random.Range (0, Ene_list.Length);
				Instantiate (Ene_list [enemySort], V3_Random, Quaternion.identity);
				GameObject born = Resources.Load<GameObject> ("prefeb/born");
				Instantiate (born, V3_Random, Quaternion.identity);
				enemyNum++;
            }
        }else if (time > 240 && time <= 360)
        {
            if (enemyNum < 30)
            {
				V3_Random = new Vector3 (Random.Range (-9f, 9f), Random.Range (-4.6f, 2.6f), 0);
				int enemySort = Random.Range (0, Ene_list.Length);
				Instantiate (Ene_list [enemySort], V3_Random, Quaternion.identity);
				GameObject born = Resources.Load<GameObject> ("prefeb/born");
				Instantiate (born, V3_Random, Quaternion.identity);
				enemyNum++;
            }
        }
        else {
			if (enemyNum < 50)
            {
				V3_Random = new Vector3 (Random.Range (-9f, 9f), Random.Range (-4.6f, 2.6f), 0);
				int enemySort = Random.Range (0, Ene_list.Length);
				Instantiate (Ene_list [enemySort], V3_Random, Quaternion.identity);
				GameObject born = Resources.Load<GameObject> ("prefeb/born");
				Instantiate (born, V3_Random, Quaternion.identity);
				enemyNum++;
			}
		}
    }
    
    private void bornhero()
    {
        string h_id = PlayerPrefs.GetString("hero_id");
        
        // With no hero id stored, hero 1 is used, saved and marked on.
        if(h_id == string.Empty)
        {
            h_id = "1";
            PlayerPrefs.SetString("hero_id","1");
            PlayerPrefs.SetString("hero1","on");
        
        }

        string p_name = gameconfigreader.self.FindData("hero",h_id,"prefeb");
        GameObject prefeb = Resources.Load<GameObject> ("prefeb/"+p_name);
        Instantiate (prefeb);
    }
}
