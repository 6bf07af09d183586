/*
 * When this button is clicked, it hides its parent object, closing the panel it sits in.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopexit : MonoBehaviour {
	private Button shop;

	void Start () {
		shop=GetComponent<Button>();
		shop.onClick.AddListener(exitshop);
	}

	void Update () {

	}
	void exitshop(){
		transform.parent.gameObject.SetActive(false);
	}
}
