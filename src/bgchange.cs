using UnityEngine;
using LitJson;

public class bgchange : MonoBehaviour {
	Sprite bg;

	void Start () {
		// Random.Range with ints excludes the top, so background1 to background3 are chosen.
		bg=Resources.Load<Sprite>("resource/background"+Random.Range(1,4));
		this.transform.GetComponent<SpriteRenderer>().sprite=bg;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
