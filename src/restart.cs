using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class restart : MonoBehaviour {

	private Button start;
	// Use this for initialization
	void Start () {
		start = GetComponent<Button> ();
		start.onClick.AddListener (reS);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Reloading the scene starts a new run. main and skill reset their statics in Start, and hero
	/// re-reads its counters.
	/// </summary>
	private void reS(){
		SceneManager.LoadScene ("ripigu_1_1");
	}
}
