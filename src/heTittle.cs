/*
 * Moves this object sideways in a repeating cycle of about four seconds, using the timer and the
 * two heights Ry and Ry1. For the first two seconds it moves at sp1 units per second; for the next
 * two it moves at sp2 at a random height. The object's Animator and the child "enemy" Animator get
 * direction values that match each phase.
 */
using UnityEngine;

public class heTittle: MonoBehaviour {
   	
		public int sp1;
		public int sp2;
		
    float timer;


    Animator animator;
	Animator enemyAnimator;

    float Ry;
    float Ry1;


    // Use this for initialization
    void Start () {
			
        animator = gameObject.GetComponent<Animator>();

			enemyAnimator = transform.FindChild("enemy").GetComponent<Animator>();
        animator.SetBool("idle", false);
        animator.SetBool("walk", true);
        Ry = transform.position.y;
        Ry1 = Ry;
    }
	
    // Update is called once per frame
    void Update() {
		
        // In the first phase, Ry1 is set to Ry, which holds the starting height on the first cycle
        // and a random height after that.
        if (timer <= 2)
        {
			if (Ry1 != Ry)
            {
                Ry1 = Ry;
            }
            timer = timer + Time.deltaTime;
             transform.position = new Vector3(transform.position.x + sp1 * Time.deltaTime, Ry1, 0);
            animator.SetFloat("direction", 1);
			enemyAnimator.SetFloat("dir", 1);
        }
        else if(timer<=4)
        {
			 // Ry1 equals Ry only on this phase's first frame, so one random height is drawn and
			 // held for the rest of the phase.
			 if (Ry1 == Ry)
                {
				   Ry1 = Random.Range(-4.4f,2.3f);
            }

            timer = timer + Time.deltaTime;
            transform.position = new Vector3(transform.position.x + sp2 * Time.deltaTime, Ry1, 0);
            animator.SetFloat("direction", 3);
			enemyAnimator.SetFloat("dir", 0);
        }
        else
        {
            // The frame that resets the timer does not move the object, and the new Ry becomes the
            // height for the next first phase.
            timer = 0;
			Ry = Random.Range(-4.4f,2.3f);
        }
    }
}
