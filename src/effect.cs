using UnityEngine;

public class effect : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
    }
    public void killself()
    {
        // Removes the effect object, whatever calls it.
        Destroy(gameObject);
    }
}
