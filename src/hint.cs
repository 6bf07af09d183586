/*
 * Moves a Text element upward at speed_h units per second and destroys its parent object after
 * second_h seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class hint : MonoBehaviour {
	
	public int second_h;
	public int speed_h;
	
	Text tex;
	RectTransform texRe;
	// Use this for initialization
	void Start () {
		
		tex = transform.GetComponent<Text>();
		texRe = this.GetComponent<RectTransform>();
		
		Invoke("destoyH",second_h);
	}
	
	// Update is called once per frame
	void Update () {
		
		// The step is scaled by frame time. With speed_h 50, for example, the text rises 50 units
		// per second at any frame rate.
		texRe.position = new Vector3(texRe.position.x,texRe.position.y+speed_h*Time.deltaTime,texRe.position.z);
		
	}
	
   void destoyH(){
   		Destroy(transform.parent.gameObject);
	}
}
