using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartAsync : MonoBehaviour {
	
	private Button start;
	// Use this for initialization
	void Start () {
		start =  gameObject.GetComponent<Button>();
		start.onClick.AddListener(reS);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void reS(){
		// Goes through the Loading scene, which then loads "ripigu_1_1" asynchronously.
		LoadingScreen.ChangeScene("ripigu_1_1");
	}
}
