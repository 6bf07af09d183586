/*
 * When this button is clicked, it activates the sibling object "nodeShop".
 */
using UnityEngine;
using UnityEngine.UI;

public class shopAlive : MonoBehaviour {
	private Button shop;

	void Start () {
		shop=GetComponent<Button>();
		shop.onClick.AddListener(setshop);
	}

	void Update () {

	}
	void setshop(){
		transform.parent.FindChild("nodeShop").gameObject.SetActive(true);
	}
}
