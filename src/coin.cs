/*
 * When a collider tagged "haoren" enters, the coin destroys itself, updates the score and
 * decrements main.coinNum.
 */
using UnityEngine;

public class coin : MonoBehaviour {
	void Start () {

	}
	
	void Update () {
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag== "haoren")
        {
            Destroy(gameObject);
            main.self.UpDateScore();
            main.coinNum-=1;
        }
    }
}
