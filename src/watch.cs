using UnityEngine;
using UnityEngine.UI;

public class watch : MonoBehaviour {
    static UnityEngine.Events.UnityAction gc;
    void Start () {
        //监听广告推荐跳转
		GetComponent<Button>().onClick.AddListener(()=>{
			// Each click requests a rewarded ad; the reward is handled elsewhere.
			ZaldelorAndTalrolio.ShowRewardedAd();
		});
	}

	// Update is called once per frame
	void Update () {
	}
}
