/*
 * Keeps the main camera on the hero, one unit above it, following each axis only inside a band: x
 * while the hero's |x| ≤ 7.2, and y while |y + 1| ≤ 1.7. An axis outside its band keeps the
 * camera's current value, z stays at -10, and nothing happens while hero.self is null.
 */
using UnityEngine;

public class cameracontrol : MonoBehaviour {
    Vector3 screenPos;
	void Start () {
		
	}
	
	void Update () {

        if(hero.self==null)
        {
            return;
        }
        screenPos =Camera.main.WorldToScreenPoint(hero.self.transform.position);
        // With both axes outside their bands, none of the three branches runs and the camera stays
        // where it is.
        if(Mathf.Abs(hero.self.transform.position.x) <= 7.2f)
        {
            if(Mathf.Abs(hero.self.transform.position.y + 1) <= 1.7f)
            {
                Camera.main.transform.position = new Vector3(hero.self.transform.position.x,hero.self.transform.position.y + 1,-10);
            }
        }
        if(Mathf.Abs(hero.self.transform.position.x) > 7.2f)
        {
            if(Mathf.Abs(hero.self.transform.position.y + 1) <= 1.7f)
            {
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x,hero.self.transform.position.y + 1,-10);
            }
        }
        if(Mathf.Abs(hero.self.transform.position.x) <= 7.2f)
        {
            if(Mathf.Abs(hero.self.transform.position.y + 1) > 1.7f)
            {
                Camera.main.transform.position = new Vector3(hero.self.transform.position.x,Camera.main.transform.position.y,-10);
            }
        }

    }
}
