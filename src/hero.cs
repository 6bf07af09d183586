using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Walks toward the last touched point. Start stores this instance in self, which touch, main and
/// skill use to reach the hero.
/// </summary>
public class hero : MonoBehaviour {

	public int fo;
	private Rigidbody2D body;
	private string state="idle";
	private Animator animator;
	private Vector2 dir ;
	private Vector2 target;
    private PointerEventData heldPointer;
	public static hero self;
	private GameObject gameover;
	private GameObject touchpanel;
    private int d_t;
    private int d_t2;
	// Use this for initialization
	void Start () {
		body = gameObject.GetComponent<Rigidbody2D> ();
		animator = gameObject.GetComponent<Animator> ();
		self = this;
		dir = new Vector2 (0f,0f);
		target = new Vector2 (0f,0f);
		touchpanel = GameObject.Find ("Canvas").transform.FindChild ("Panel").gameObject;
		gameover = GameObject.Find ("Canvas").transform.FindChild ("GameOver").gameObject;
		touchpanel.SetActive (true);
        d_t = PlayerPrefs.GetInt("d_time");
        d_t2 = PlayerPrefs.GetInt("d_timeS");
	}

	// Update is called once per frame
	void Update () {
		if (state == "move") {
            
            // The held pointer event is replayed every frame, so dir is recomputed from the
            // current position and the walk keeps aiming at the touch.
            HitMove(heldPointer);

            // Velocity is only driven while more than 0.1 units from the target; inside that
            // radius the hero stops and the animator switches to idle.
            if ((target - new Vector2(transform.position.x,transform.position.y)).magnitude > 0.1f){
                if (skill.Astate == "accelated")
                {
                    body.velocity = dir * fo * 1.5f;
                }
                else
                {
                    body.velocity = dir * fo;
                }
                // Direction codes: 1 right, 2 up, 3 left, 0 down. When |x| equals |y|, the
                // horizontal code wins.
                if (Mathf.Abs(dir.x) >= Mathf.Abs(dir.y) && dir.x > 0){
                    animator.SetBool("idle", false);
                    animator.SetBool("walk", true);
                    animator.SetFloat("direction", 1);
                    }
                if (Mathf.Abs(dir.x) < Mathf.Abs(dir.y) && dir.y > 0){
                    animator.SetBool("idle", false);
                    animator.SetBool("walk", true);
                    animator.SetFloat("direction", 2);
                }
                if (Mathf.Abs(dir.x) >= Mathf.Abs(dir.y) && dir.x < 0){
                    animator.SetBool("idle", false);
                    animator.SetBool("walk", true);
                    animator.SetFloat("direction", 3);
                }
                if (Mathf.Abs(dir.x) < Mathf.Abs(dir.y) && dir.y < 0){
                    animator.SetBool("idle", false);
                    animator.SetBool("walk", true);
                    animator.SetFloat("direction", 0);
                }
            }
            else
            {
                body.velocity = new Vector2(0f, 0f);
                animator.SetBool("idle", true);
                animator.SetBool("walk", false);
            }
		}
	}

	public void HitMove(PointerEventData eventData){
		if (state == "die") {return;}
        heldPointer = eventData;
		Ray ray = Camera.main.ScreenPointToRay (eventData.position);
		RaycastHit hit;
		// This is a 3D raycast. A touch counts only if it hits a 3D collider within 100 units;
		// otherwise dir, state and target stay as they were.
		if (Physics.Raycast (ray, out hit, 100f)) {
            dir = new Vector2(hit.point.x - transform.position.x, hit.point.y - transform.position.y);
            dir.Normalize();
            state = "move";
            target = new Vector2(hit.point.x, hit.point.y);
		}
	}

	public void StopMove(){
		if (state == "die") {return;}
		state = "idle";
		animator.SetBool ("idle", true);
		animator.SetBool ("walk", false);
		body.velocity = new Vector2 (0f, 0f);
	}

	private void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.tag == "huairen") {
			// While the call skill is active, enemy contact is ignored.
			if (skill.Cstate == "called") {return;}
			gameover.SetActive (true);
			touchpanel.SetActive (false);
			// Guard so repeated triggers after death are counted once.
			if(state != "die")
			{	
				state="die";
				body.velocity = new Vector2 (0f, 0f);
				PlayerPrefs.SetInt("d_time",d_t+1);
				// d_t was read in Start, so it is the count before this death. The interstitial
				// shows on every fifth death (d_t 4, 9, 14), unless h_buy is "true".
				if(PlayerPrefs.GetString("h_buy") != "true" && d_t%5 == 4)
				{
					ZaldelorAndTalrolio.ShowInterstitialAD();
				}
				GameObject.Find("death").GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt("d_timeS",d_t2+1);
			}
		}
	}
}
