/*
 * Title screen: Start hides five buttons and fills the title texts. Unless PlayerPrefs "h_buy" is
 * "true", it also requests a banner and an interstitial ad ahead of time. Each frame the title
 * slides down at 180 units per second while its anchored y is at least 270. Once it drops below,
 * the buttons are shown, and the treasure button only if PlayerPrefs "d_timeS" is at least 7.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;
using UnityEngine.Purchasing;

public class title : MonoBehaviour {
	private Text tit;
	private Button sta;
	private Button sho;
	private Button lan;
	private Button abo;
	private Button tre;
	private bool isshow;
	private float timer;

	void Start () {
		tit= transform.FindChild("title").GetComponent<Text>();
		sta= transform.FindChild("Start").GetComponent<Button>();
		sho= transform.FindChild("Shop").GetComponent<Button>();
		lan =transform.FindChild("Language").GetComponent<Button>();
		abo =transform.FindChild("aboutUS").GetComponent<Button>();
		tre =transform.FindChild("treasure").GetComponent<Button>();
		setInvisable(sta);
		setInvisable(sho);
		setInvisable(lan);
		setInvisable(abo);
        setInvisable(tre);
		timer=0;
		updateTi();
		string h_buy = PlayerPrefs.GetString("h_buy");
		if(h_buy!="true"){
			ZaldelorAndTalrolio.RequestBanner();//广告预读取
			ZaldelorAndTalrolio.RequestInterstitial();//广告预读取
		}
	}

	// Update is called once per frame
	void Update () {
		// isshow is cleared while the title is sliding, so the buttons are switched on only on the
		// first frame after it drops below 270.
		if(tit.rectTransform.anchoredPosition.y>=270){
			tit.rectTransform.Translate(new Vector2(0,-180*Time.deltaTime));
			isshow=false;
		}
		else if(isshow==false){
			isshow=true;
			setVisable(sta);
			setVisable(sho);
			setVisable(lan);
			setVisable(abo);
            if(PlayerPrefs.GetInt("d_timeS")>=7){
                setVisable(tre);
            }
		}
		if(lanBefore!=language.lan)
        {
            updateTi();
        }
	}
	public void setInvisable(Button butt){
		butt.gameObject.SetActive(false);
	}
	public void setVisable(Button butt){
		butt.gameObject.SetActive(true);
	}
	string lanBefore;
    void updateTi()
    {
        for(int i=1;i<=3;i++)
        {
            // i+36 maps the three texts to language entries 37, 38 and 39.
            transform.FindChild("title/TextMeshPro Text"+i).GetComponent<TMPro.TextMeshProUGUI>().text=language.content((i+36).ToString());
        }
        lanBefore=language.lan;
    }
}
