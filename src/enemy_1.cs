/*
 * Large enemy that moves in timed surges: f_Time counts down from 3, and only while it is above
 * 1.5 is velocity set along the stored dir, provided the hero is within 5 units and no edge has
 * been hit. When f_Time runs out, dir is re-aimed at the hero, reversed while skill.Cstate is
 * "called" or zeroed after an edge hit, and the cycle restarts.
 */
using UnityEngine;

//big enemy
public class enemy_1 : MonoBehaviour
{
    public int speed;
    Rigidbody2D body;
    Animator animator;
    Vector2 dir;
    bool isCol;
    float timer;
    float f_Time=1;

    void Start()
    {
        body = gameObject.GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        if(timer <= 1)
        {
            timer += Time.deltaTime;
            return;
        }
        // f_Time starts at 1, so the first cycle sets no velocity and only re-aims after about one
        // second.
        if(f_Time>0)
        {
            // Example: after a reset to 3, velocity is driven for about 1.5 s; for the remaining
            // 1.5 s it is left as physics has it.
            if(f_Time >1.5 && !isCol)
            {
                if((hero.self.transform.position-transform.position).magnitude<5)
                {
                body.velocity = dir.normalized*speed;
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
            f_Time -= Time.deltaTime;
        }
        else
        {
            // With the hero 5 or more units away, dir keeps its previous value for the next surge.
            if((hero.self.transform.position-transform.position).magnitude<5)
            {
                dir = hero.self.transform.position-transform.position;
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
                }
                else
                {
                    isCol = false;
                }
            }
            f_Time = 3;
        }
        
    }

    /// <summary>
    /// The edge and "haoren" checks are exclusive here; a "haoren" hit kills only in the called
    /// state.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "edge")
        {
            body.velocity = new Vector2(0,0);
            isCol = true;
        }
        else if(coll.tag == "haoren")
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
    public void GetDamn()
    {
        Destroy(gameObject);
        GameObject g =GameObject.Find("death2");
        g.GetComponent<AudioSource>().Play();
    }
}
