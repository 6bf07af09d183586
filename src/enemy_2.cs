/*
 * Enemy that chases the hero within 5 units, fleeing instead while skill.Cstate is "called". Every
 * 5 seconds, if the hero is near, it blinks: it stops, drops its collider, fades out, teleports
 * and fades back in. The fade runs through InvokeRepeating, with minus lowering alpha by 0.1 every
 * 0.1 s and then handing over to add, which raises it again until isblink clears. While isblink is
 * set, Update only refreshes dir.
 */
using UnityEngine;

//b.c.enemy : g.enemy & hide
public class enemy_2 : MonoBehaviour
{
    public int speed;
    Rigidbody2D body;
    Animator animator;
    Vector2 dir;
    SpriteRenderer sprite;
    bool isblink;
    BoxCollider2D col;
    bool isCol;
    float timer;
    float f_Time=1;
    float alpha=1;

    void Start()
    {
        body = gameObject.GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();
        sprite = gameObject.GetComponent<SpriteRenderer>();
        col = gameObject.GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        if(timer <= 1)
        {
            timer += Time.deltaTime;
            return;
        }
        // dir is refreshed before the isblink check so that minus teleports relative to the hero's
        // current position.
        dir = hero.self.transform.position-transform.position;
        if(isblink)
        {
            return;
        }
        // f_Time starts at 1, so the first blink check comes about one second after the spawn
        // delay.
        if(f_Time>0)
        {
            if(dir.magnitude < 5 && dir.magnitude >0.1)
            {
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
            f_Time -= Time.deltaTime;
        }
        else
        {
            // A hero 5 or more units away skips the blink, but f_Time is still reset to 5.
            if(dir.magnitude < 5 && isblink == false)
            {
                fadeaway();
            }
            f_Time = 5;
        }
        
    }
    void fadeaway()
    {
        isblink = true;
        body.velocity = new Vector2(0,0);
        // At 0.1 per step every 0.1 s, the fade-out takes about ten steps, roughly one second.
        InvokeRepeating("minus",0,0.1f);
        col.enabled = false;
    }
    void minus()
    {
        if(alpha <= 0)
        {
            CancelInvoke("minus");
            InvokeRepeating("add",0,0.1f);
            // Example in the called state: with the hero 3 units to the right, dir.normalized is
            // (1,0) and the enemy jumps 2 units left, away from the hero.
            if(skill.Cstate == "called")
            {
                if(!isCol)
                {
                    transform.position = new Vector3(transform.position.x-dir.normalized.x*2,transform.position.y-dir.normalized.y*2);
                }
                else
                {
                    // After an edge hit the enemy does not move, and this tick's alpha step is
                    // skipped.
                    return;
                }
            }
            else
            {
                // Otherwise it lands one unit past the hero on the far side: with the hero at
                // (0,0) and the enemy at (-3,0), it lands at (1,0).
                transform.position = new Vector3(hero.self.transform.position.x+dir.normalized.x,hero.self.transform.position.y+dir.normalized.y);
            }
            
        }
        alpha-=0.1f;
        sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,alpha);
    }
    void add()
    {
        if(alpha >= 1)
        {
            CancelInvoke("add");
            // The collider and the movement come back only when fully visible.
            col.enabled = true;
            isblink = false;
        }
        alpha+=0.1f;
        sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,alpha);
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
    /// Destroys the enemy and plays the "death2" audio, without scoring.
    /// </summary>
    public void GetDamn()
    {
        Destroy(gameObject);
        GameObject g =GameObject.Find("death2");
        g.GetComponent<AudioSource>().Play();
    }
}
