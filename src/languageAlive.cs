using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class languageAlive : MonoBehaviour {
	
	private Button shop;
	// Use this for initialization
	void Start () {
		shop =  gameObject.GetComponent<Button>();
		shop.onClick.AddListener(setshop);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void setshop(){
		// Expects a sibling named "nodeLanguage" under the same parent. This click only activates
		// it.
		transform.parent.FindChild("nodeLanguage").gameObject.SetActive(true);
	}
}
