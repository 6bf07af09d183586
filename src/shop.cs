/*
 * Shop screen for three upgradable skills and eight buyable heroes, all kept in PlayerPrefs. Start
 * copies the saved gold into tGold, draws both panels and wires the purchase and restore buttons
 * to MyIAPManager, and Update redraws when language.lan changes. upgrade, buy and setPre change
 * PlayerPrefs and then call updateUI or updateHUI, which re-read PlayerPrefs and the config
 * through gameconfigreader and rebind the buttons. Skill slot i holds a config id in "skill"+i,
 * where empty means unowned, and hero i holds empty, "off" (owned) or "on" (selected).
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

//原理同main
// 初始化：将存档中的数据存到文字和变量中
// 进入设置界面/界面开启状态被更新：读取gameconfigure，更新存档，更新文字
// 金币只存主界面数值，金币减少之时，主界面金币更新

public class shop : MonoBehaviour
{
    int tGold;//存档金币数值，不可以中途变化，退出之前的选择瞬间更新至文字
    /// <summary>
    /// Records the language the labels were last drawn in, so Update can tell when they need
    /// redrawing.
    /// </summary>
    string lanBefore;
    void Start()
    {
        //刷新界面
        tGold = PlayerPrefs.GetInt("gold");
        lanBefore = language.lan;
        updateUI();
        updateHUI();
		h_buy = PlayerPrefs.GetString("h_buy");
		// The purchase handler must sit on this same GameObject: the buy button sends it a fixed
		// product id, and the restore button asks it to restore earlier purchases.
		buyZALDELORListen = this.GetComponent<MyIAPManager>();
		transform.Find("Scroll View/Viewport/Content/buy/buy")
			.GetComponent<Button>().onClick
			.AddListener(()=>{
				buyZALDELORListen.OnPurchaseClicked("com.telvovik.store.quguanggao");
			});
		transform.FindChild("Scroll View/Viewport/Content/buy/restore")
				.GetComponent<Button>().onClick
				.AddListener(()=>{
					buyZALDELORListen.RestorePurchases();
				});
    }
    void Update()
    {
        if(lanBefore!=language.lan)
        {
            updateUI();
            updateHUI();
            lanBefore=language.lan;
        }
    }
    public void upgrade(GameObject button)
    {
        // Takes the slot number from the button name after its first seven characters, so
        // "Upgrade2" gives "2".
        string pos=button.name.Substring(7);
        string sid=PlayerPrefs.GetString("skill"+pos);
        if(sid==string.Empty)//初始化的结果，或者null
        {
            //最初级的技能购买
            if(tGold>=50)
            {
                tGold-=50;
                PlayerPrefs.SetInt("gold",tGold);//存档金币数值只更新此处！
                // The first purchase sets the starting id to pos*5-3: slot 1 gets "2", slot 2 gets
                // "7" and slot 3 gets "12".
                PlayerPrefs.SetString("skill"+pos,""+((int.Parse(pos)*5)-3));
            }
            else
            {
                // Without enough gold, a hint prefab is spawned showing language entry 32, and
                // nothing is saved.
                GameObject hint=Resources.Load<GameObject>("prefeb/hint");
                GameObject gh=Instantiate(hint);
                gh.transform.FindChild("Text").GetComponent<Text>().text=language.content("32");
            }
        }
        else
        {
            // A nextid that reads as "null" marks the top level; the method returns before
            // charging anything or refreshing the UI.
            if(gameconfigreader.self.FindData("skill",sid,"nextid")=="null")
            {//满级
                return;
            }
            else 
            {
                // Example: if the current id costs 80 and tGold is 100, tGold becomes 20, is
                // saved, and the slot moves on to nextid.
                int tcost=int.Parse(gameconfigreader.self.FindData("skill",sid,"cost"));
                if(tGold>=tcost)
                {
                    tGold-=tcost;
                    PlayerPrefs.SetInt("gold",tGold);//存档金币数值只更新此处！
                    PlayerPrefs.SetString("skill"+pos,gameconfigreader.self.FindData("skill",sid,"nextid"));
                }
                else
                {
                    GameObject hint=Resources.Load<GameObject>("prefeb/hint");
                    GameObject gh=Instantiate(hint);
                    gh.transform.FindChild("Text").GetComponent<Text>().text=language.content("32");
                }
            }
        }
        updateUI();
    }
    void lightup(string pos)
    {
        // Reads the level of the saved skill id and activates Image1 through Image<level> in that
        // slot; it only turns images on, so lower levels stay lit.
        int tlevel=int.Parse(gameconfigreader.self.FindData("skill",PlayerPrefs.GetString("skill"+pos),"level"));
        for(int i=1;i<=tlevel;i++)
        {
            transform.FindChild("Scroll View/Viewport/Content/skill"+pos+"/Image/Image"+i).gameObject.SetActive(true);
        }
    }
	string h_buy;
	MyIAPManager buyZALDELORListen;
    /// <summary>
    /// Redraws the gold label and all three skill slots. An unowned slot shows placeholder text
    /// (entry 20) and the config cost of skill id 1, and an owned slot shows its config name,
    /// level, description, duration, cooldown and cost.
    /// </summary>
    public void updateUI()
    {
        transform.FindChild("Gold").GetComponent<TextMeshProUGUI>().text=tGold.ToString();
        for(int i=1;i<=3;i++)
        {
            //技能名字按钮需要设为空，数据存到scene里，初始化后访问，
            string sid=PlayerPrefs.GetString("skill"+i);
            if(sid==string.Empty)
            {
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skillDesc").GetComponent<Text>().text=language.content("20");
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skillName").GetComponent<Text>().text=language.content("20");
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skilllastT").GetComponent<Text>().text=language.content("21")+language.content("20")+"s";
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skillcdT").GetComponent<Text>().text=language.content("22")+language.content("20")+"s";
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/Upgrade"+i+"/Text").GetComponent<Text>().text=language.content("23");
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/cost").GetComponent<Text>().text=gameconfigreader.self.FindData("skill","1","cost");
            }
            else
            {
                Debug.Log(sid);
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skillName").GetComponent<Text>().text=language.content(gameconfigreader.self.FindData("skill",sid,"name"))+" LV "+gameconfigreader.self.FindData("skill",sid,"level");
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skillDesc").GetComponent<Text>().text=language.content(gameconfigreader.self.FindData("skill",sid,"desc"));
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skilllastT").GetComponent<Text>().text=language.content("21")+gameconfigreader.self.FindData("skill",sid,"lastT")+"s";
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/skillcdT").GetComponent<Text>().text=language.content("22")+gameconfigreader.self.FindData("skill",sid,"cooldT")+"s";
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/Upgrade"+i+"/Text").GetComponent<Text>().text=language.content("24");
                transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/cost").GetComponent<Text>().text=gameconfigreader.self.FindData("skill",sid,"cost");
                lightup(i.ToString());
            }
            // button is declared inside the loop body, so each delegate captures its own slot's
            // button, and RemoveAllListeners keeps repeated redraws from stacking handlers.
            GameObject button=transform.FindChild("Scroll View/Viewport/Content/skill"+i+"/Upgrade"+i).gameObject;
            button.GetComponent<Button>().onClick.RemoveAllListeners();//选择性删除事件监听，传参数出过问题
            button.GetComponent<Button>().onClick.AddListener(delegate(){
                upgrade(button);
            });
        }
    }
    /// <summary>
    /// Redraws the gold label and all eight hero entries from "hero"+i. Unbought heroes show their
    /// cost and bind buy, the selected hero hides its cost and disables its Button, and owned
    /// heroes hide their cost and bind setPre.
    /// </summary>
    public void updateHUI()
    {
        transform.FindChild("Gold").GetComponent<TextMeshProUGUI>().text=tGold.ToString();
        for(int i=1;i<=8;i++)
        {
            string pre=PlayerPrefs.GetString("hero"+i);
            transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/charaName").GetComponent<Text>().text=language.content(gameconfigreader.self.FindData("hero",i.ToString(),"name"));
            transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/charaDesc").GetComponent<Text>().text=language.content(gameconfigreader.self.FindData("hero",i.ToString(),"desc"));
            // Within this class a hero's value is only ever set to "off" or "on", so once bought
            // it never returns to this branch.
            if(pre==string.Empty)
            {
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/cost").GetComponent<Text>().text=gameconfigreader.self.FindData("hero",i.ToString(),"cost");
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/Get"+i+"/Text").GetComponent<Text>().text=language.content("8");
                GameObject button=transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/Get"+i).gameObject;
                button.GetComponent<Button>().onClick.RemoveAllListeners();//选择性删除事件监听，传参数出过问题
                button.GetComponent<Button>().onClick.AddListener(delegate(){
                    buy(button);
                });
            }
            else if(pre=="on")
            {
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/cost").gameObject.SetActive(false);
                // Disabling the Button component stops clicks on the selected hero while its
                // earlier listener stays attached.
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/Get"+i).GetComponent<Button>().enabled=false;
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/Get"+i+"/Text").GetComponent<Text>().text=language.content("6");
            }
            else if(pre=="off")
            {
                GameObject button=transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/Get"+i).gameObject;
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/cost").gameObject.SetActive(false);
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/Get"+i+"/Text").GetComponent<Text>().text=language.content("7");
                transform.FindChild("Scroll View/Viewport/Content/chara"+i+"/Get"+i).GetComponent<Button>().enabled=true;
                button.GetComponent<Button>().onClick.RemoveAllListeners();//选择性删除事件监听，传参数出过问题
                button.GetComponent<Button>().onClick.AddListener(delegate(){
                    setPre(button);//要先用h_id更新，再gameover获取
                });
            }
        }
    }
    /// <summary>
    /// Takes the hero id from the button name after "Get", so "Get5" gives "5". With enough gold it
    /// charges and saves the config cost, marks the hero "off" (owned but not selected) and redraws
    /// the hero panel.
    /// </summary>
    public void buy(GameObject butt)
    {
        string h_id=butt.name.Substring(3);
        int tcost=int.Parse(gameconfigreader.self.FindData("hero",h_id,"cost"));
        if(tGold>=tcost)
        {
            tGold-=tcost;
            PlayerPrefs.SetInt("gold",tGold);//存档金币数值只更新此处！
            PlayerPrefs.SetString("hero"+h_id,"off");
            updateHUI();
        }
        else
        {
            GameObject hint=Resources.Load<GameObject>("prefeb/hint");
            GameObject gh=Instantiate(hint);
            gh.transform.FindChild("Text").GetComponent<Text>().text=language.content("32");
        }
    }
    /// <summary>
    /// Turns any hero that is currently "on" to "off" before selecting this one, so at most one
    /// hero is "on" afterwards, and hero_id records the choice.
    /// </summary>
    public void setPre(GameObject butt)
    {
        string h_id=butt.name.Substring(3);
        for(int i=1;i<=8;i++)
        {
            if(PlayerPrefs.GetString("hero"+i)=="on")
            {
                PlayerPrefs.SetString("hero"+i, "off");
            }
        }
        PlayerPrefs.SetString("hero"+h_id,"on");
        PlayerPrefs.SetString("hero_id",h_id);
        updateHUI();
    }
}
