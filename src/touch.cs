/*
 * Forwards pointer presses on its UI object to the hero: a press starts movement toward the touch
 * via HitMove, and a release stops it. Both do nothing until a hero has set hero.self.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class touch : MonoBehaviour
    , IPointerDownHandler, IPointerUpHandler, IMoveHandler
    {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	

	public void OnPointerDown (PointerEventData eventData)
	{   if (hero.self == null) {return;}
		hero.self.HitMove (eventData);
	}

   public void OnMove(AxisEventData eventData){
		
	}
    public void OnPointerUp(PointerEventData eventData)
    {	if (hero.self == null) {return;}
        hero.self.StopMove();
    }

}
