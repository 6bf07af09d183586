/*
 * Small enemy that waits one second after spawning, then sets its Rigidbody2D velocity toward the
 * hero whenever the hero is 0.1 to 4 units away, at a random 20–100% of speed each frame. While
 * skill.Cstate is "called" it flees instead, and a "haoren" collider then kills it, scoring,
 * decrementing main.enemyNum and spawning the die prefab.
 */
using UnityEngine;

public class enemy : MonoBehaviour
{
    public int speed;
    Rigidbody2D body;
    Animator animator;
    Vector2 dir;
    bool isCol;
    float timer;

    void Start()
    {
        body = gameObject.GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        // timer is never reset, so this delay happens only once per spawn.
        if(timer <= 1)
        {
            timer += Time.deltaTime;
            return;
        }
        dir = hero.self.transform.position-transform.position;
        if(dir.magnitude < 4 && dir.magnitude >0.1)
        {
            // After an edge hit, isCol holds the enemy still until the skill leaves the called
            // state.
            if(skill.Cstate == "called")
            {
                if(!isCol)
                {
                    dir = -dir;
                }
                else
                {
                    dir = new Vector2(0,0);
                }
                body.velocity = dir.normalized*speed;
            }
            else
            {
                body.velocity = dir.normalized*speed*Random.Range(0.2f,1f);
                isCol = false;
            }
            // A dir.x of exactly zero leaves the animator's facing unchanged.
            if(dir.x > 0)
            {
                animator.SetFloat("dir",1f);
            }
            if(dir.x <0)
            {
                animator.SetFloat("dir",0f);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "edge")
        {
            body.velocity = new Vector2(0,0);
            isCol = true;
        }
        if(coll.tag == "haoren")
        {
            if(skill.Cstate == "called")
            {
            Destroy(gameObject);
            main.self.UpDateScore();
            main.enemyNum-=1;
            GameObject die=Resources.Load<GameObject>("prefeb/die");
            Instantiate(die,transform.position+new Vector3(0,0.15f,0),Quaternion.identity);
            }
        }
    }
    /// <summary>
    /// Destroys the enemy and plays the "death2" audio, without touching the score or enemyNum.
    /// </summary>
    public void GetDamn()
    {
        Destroy(gameObject);
        GameObject g =GameObject.Find("death2");
        g.GetComponent<AudioSource>().Play();
    }
}
