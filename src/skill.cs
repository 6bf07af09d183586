/*
 * Runs three timed skills behind three buttons, one per saved slot skill1, skill2 and skill3.
 * Activating a skill sets its static state string, which hero and main read. It then schedules the
 * state reset after the config's lastT seconds and the button re-enable after cooldT seconds. A
 * shadow image drains over lastT, then a per-second countdown shows the rest of the cooldown.
 * Activation needs gameconfigreader.self and hero.self.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class skill : MonoBehaviour {
	
	private Button accelate;
	private Button bonus;
	private Button call;

	private Image Ashade;
	private Image Bshade;
	private Image Cshade;

    private int deltaA;
    private int deltaB;
    private int deltaC;
	public static List<string> skilllist;

	/// <summary>
	/// Each state is "null" when idle and holds the skill's word while active; hero scales speed by
	/// 1.5 for accelated and ignores enemy contact for called, and main doubles pickup value for
	/// bonus.
	/// </summary>
	public static string Astate = "null";
	public static string Bstate = "null";
	public static string Cstate = "null";


	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("h_buy") != "true"){
			ZaldelorAndTalrolio.RequestBanner();
			ZaldelorAndTalrolio.RequestInterstitial();
		}
		// Statics survive scene reloads, so they are reset here in case a skill was active when
		// the previous round ended.
		Astate = "null";
		Bstate = "null";
		Cstate = "null";
		accelate = transform.FindChild ("ButtonAccelated").GetComponent<Button>();
		Ashade = transform.FindChild ("ButtonAccelated").FindChild ("shadow").GetComponent<Image>();
		bonus = transform.FindChild ("ButtonBonus").GetComponent<Button>();
		Bshade = transform.FindChild ("ButtonBonus").FindChild ("shadow").GetComponent<Image>();
		call = transform.FindChild ("ButtonCall").GetComponent<Button>();
		Cshade = transform.FindChild ("ButtonCall").FindChild ("shadow").GetComponent<Image>();
		skilllist = new List<string> ();


		// An empty slot gets placeholder text and no click listener, so its button does nothing; a
		// filled slot adds its id to skilllist.
		if(PlayerPrefs.GetString("skill1") == string.Empty){
			accelate.transform.FindChild ("Text").GetComponent<Text>().text = language.content("20");
		}else{
			skilllist.Add (PlayerPrefs.GetString ("skill1"));
			accelate.onClick.AddListener (() => {
				Accelate ();
			});
		}
		
		if(PlayerPrefs.GetString("skill2") == string.Empty){
			bonus.transform.FindChild ("Text").GetComponent<Text>().text = language.content("20");
		}else{
			skilllist.Add (PlayerPrefs.GetString ("skill2"));
			bonus.onClick.AddListener (() => {
				Bonus();
			});
		}

		if(PlayerPrefs.GetString("skill3") == string.Empty){
			call.transform.FindChild ("Text").GetComponent<Text>().text = language.content("20");
		}else{
			skilllist.Add (PlayerPrefs.GetString ("skill3"));
			call.onClick.AddListener (() => {
				Call();
			});
		}
	
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Repeat activations during the active period return early; the button also stays disabled
	/// until Acd runs.
	/// </summary>
	private void Accelate(){
		if (Astate == "accelated") {return;}
		Astate = "accelated";
		accelate.interactable = false;
        int lastT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill1"), "lastT"));
        int cooldT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill1"), "cooldT"));
        // This is the cooldown left after the effect ends; for lastT 5 and cooldT 20 it is 15
        // seconds, counted down by AcdremainT. int.Parse throws if the config value is not an
        // integer.
        deltaA = cooldT - lastT;
        Invoke("Atimer",lastT);
        Invoke ("Acd",cooldT);
		GameObject prefeb = Resources.Load<GameObject> ("prefeb/skill1");
		GameObject skillimage = Instantiate (prefeb, hero.self.transform.position+new Vector3(0f,0.43f,0f),hero.self.transform.rotation);
		skillimage.transform.parent = hero.self.transform;
		transform.FindChild ("ButtonAccelated").FindChild ("shadow").gameObject.SetActive (true);
		Ashade.fillAmount = 1;
		InvokeRepeating ("CDdownA",0f,0.025f);
	}

	private void Atimer(){
		Astate = "null";
	}

	private void CDdownA(){
		// Once the shadow is empty, shading stops and the text countdown takes over immediately at
		// one tick per second.
		if (Ashade.fillAmount <= 0) {
			CancelInvoke ("CDdownA");
			InvokeRepeating ("AcdremainT", 0f, 1f);
			return;
		}

		int lastT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill1"), "lastT"));
		// Each 0.025 s tick removes 0.025/lastT, so the fill empties in about lastT seconds; for
		// lastT 5 that is 0.005 per tick over 200 ticks. A lastT of 0 gives an infinite step and
		// empties the fill on the first tick.
		Ashade.fillAmount -= 0.025f / lastT;
	}

	private void Acd(){
		accelate.interactable = true;
	}

    private void AcdremainT()
    {
        if (deltaA <= 0)
        {
            CancelInvoke("AcdremainT");
            accelate.transform.FindChild("Text").GetComponent<Text>().text = string.Empty;
            return;
        }

        deltaA--;
        // Decrements first, then shows minutes and seconds; deltaA 75 displays as 1:14.
        accelate.transform.FindChild("Text").GetComponent<Text>().text = Mathf.FloorToInt(deltaA/60) + ":" + deltaA%60;

}

	/// <summary>
	/// Same timing as Accelate, but no effect prefab is spawned here; main spawns its effect on
	/// each pickup while Bstate is bonus.
	/// </summary>
	private void Bonus(){
		if (Bstate == "bonus") {return;}
		Bstate = "bonus";
		bonus.interactable = false;
        int lastT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill2"), "lastT"));
        int cooldT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill2"), "cooldT"));
        deltaB = cooldT - lastT;
        Invoke("Btimer",lastT);
        Invoke ("Bcd",cooldT);
		transform.FindChild ("ButtonBonus").FindChild ("shadow").gameObject.SetActive (true);
		Bshade.fillAmount = 1;
		InvokeRepeating ("CDdownB",0f,0.025f);
	}

	private void Btimer(){
		Bstate = "null";
	}

	private void CDdownB(){
		if (Bshade.fillAmount <= 0) {
			CancelInvoke ("CDdownB");
			InvokeRepeating ("BcdremainT", 0f, 1f);
			return;
		}

		int lastT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill2"), "lastT"));
		Bshade.fillAmount -= 0.025f / lastT;
	}

	private void Bcd(){
		bonus.interactable = true;
	}

    private void BcdremainT()
    {
        if (deltaB <= 0)
        {
            CancelInvoke("BcdremainT");
            bonus.transform.FindChild("Text").GetComponent<Text>().text = string.Empty;
            return;
        }

        deltaB--;
        bonus.transform.FindChild("Text").GetComponent<Text>().text = Mathf.FloorToInt(deltaB/60) + ":" + deltaB%60;

}

	/// <summary>
	/// Same timing as Accelate; the skill3 effect is parented to the hero 0.94 units above it, so
	/// it moves with the hero.
	/// </summary>
	private void Call(){
		if (Cstate == "called") {return;}
		Cstate = "called";
		call.interactable = false;
        int lastT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill3"), "lastT"));
        int cooldT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill3"), "cooldT"));
        deltaC = cooldT - lastT;
        Invoke("Ctimer",lastT);
        Invoke ("Ccd",cooldT);
		transform.FindChild ("ButtonCall").FindChild ("shadow").gameObject.SetActive (true);
		Cshade.fillAmount = 1;
		InvokeRepeating ("CDdownC",0f,0.025f);
		GameObject prefeb = Resources.Load<GameObject> ("prefeb/skill3");
		GameObject skillimage = Instantiate (prefeb, hero.self.transform.position+new Vector3(0f,0.94f,0f),hero.self.transform.rotation);
		skillimage.transform.parent = hero.self.transform;
	}

	private void Ctimer(){
		Cstate = "null";
	}

	private void CDdownC(){
		if (Cshade.fillAmount <= 0) {
			CancelInvoke ("CDdownC");
			InvokeRepeating ("CcdremainT", 0f, 1f);
			return;
		}

		int lastT = int.Parse(gameconfigreader.self.FindData("skill", PlayerPrefs.GetString("skill3"), "lastT"));
		Cshade.fillAmount -= 0.025f / lastT;
	}

	private void Ccd(){
		call.interactable = true;
	}

    private void CcdremainT()
    {
        // Once deltaC reaches zero the label is cleared and the countdown stops.
        if (deltaC <= 0)
        {
            CancelInvoke("CcdremainT");
            call.transform.FindChild("Text").GetComponent<Text>().text = string.Empty;
            return;
        }

        deltaC--;
        call.transform.FindChild("Text").GetComponent<Text>().text = Mathf.FloorToInt(deltaC / 60) + ":" + deltaC % 60;
    }
}
