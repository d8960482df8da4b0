/*
 * Drives a character's Animator from a three-state machine. In STAY, a random delay of 1 to 12
 * seconds passes before the first idle trigger, and each AnimClipEnd call then picks another
 * random idle trigger. In SLEEP, AnimClipEnd fires the sleep trigger again. Entering STAY or SLEEP
 * clears the four direction flags. Entering MOVED plays a jump sound chosen by the parent
 * element's type and sets direction flags from the sign of the parent rigidbody's velocity.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

    public AnimState curAnimState;
    ElementController element;

    public enum AnimState
    {
        STAY,
        MOVED,
        SLEEP
    }

    private Animator anim;
    private Rigidbody2D rig;


    public bool animEnd;
    /// <summary>
    /// Set once the first idle trigger fires, so Update fires it only once per object.
    /// </summary>
    bool start;
    string[] triggers = {"stay_a","stay_b","stay_c","stay_d"};
    float delayToStart;


    void Start () {
        anim = GetComponent<Animator>();
        rig = GetComponentInParent<Rigidbody2D>();
        // Randomized per instance, so idle animations start at different times.
        delayToStart = Random.Range(1f, 12f);
        element = GetComponentInParent<ElementController>();
	}
	
	void Update () {

        if (curAnimState == AnimState.STAY)
        {            
           
            delayToStart -=Time.deltaTime;

            if (delayToStart <= 0 && !start)
            {
                anim.SetTrigger("stay_a");
                start = true;
            }               
                 
        }
	}

    public void SetAnimation(string trigger)
    {
        anim.SetTrigger(trigger);
    }

    /// <summary>
    /// Public so the end of each clip can request the next one; in MOVED it does nothing.
    /// </summary>
    public void AnimClipEnd()
    {
        if (curAnimState == AnimState.STAY)
        {
          
            animEnd = true;

            if (animEnd)
            {
                int randIndex = Random.Range(0, triggers.Length);
                anim.SetTrigger(triggers[randIndex]);
                animEnd = false;
            }            

        }

        if (curAnimState == AnimState.SLEEP)
        {
            anim.SetTrigger("sleep");
        }

     
    }


    /// <summary>
    /// Does nothing when the state is unchanged, so repeated calls neither replay sounds nor
    /// re-fire triggers.
    /// </summary>
    public void SwitchState(AnimState newState)
    {
        if (curAnimState != newState)
        {
            curAnimState = newState;

            switch (curAnimState)
            {

                case AnimState.STAY:
                  
                    anim.SetBool("left", false);
                    anim.SetBool("rigth", false);
                    anim.SetBool("down", false);
                    anim.SetBool("up", false);
                    // Starts an idle clip at once rather than waiting for the next clip end.
                    AnimClipEnd();
                    break;

                case AnimState.SLEEP:
                 
                    anim.SetBool("left", false);
                    anim.SetBool("rigth", false);
                    anim.SetBool("down", false);
                    anim.SetBool("up", false);
                    anim.SetTrigger("sleep");
                    break;

                case AnimState.MOVED:

                    //Sound
                    if (element.currentElemenType == ElementController.ElementType.SINGLE)
                    {
                      ESoundEffects.Instance.PlaySound("jump");
                    }
                    else if (element.currentElemenType == ElementController.ElementType.JUMPER)
                    {
                        ESoundEffects.Instance.PlaySound("jump_2");
                    }
                    else if (element.currentElemenType == ElementController.ElementType.LOCKED)
                    {
                        ESoundEffects.Instance.PlaySound("jump_3");
                    }

                    // Each axis is checked on its own, so a diagonal velocity sets two flags. For
                    // example, (-2, 3) sets left and up, and a zero component sets no flag for
                    // that axis.
                    if (rig.velocity.x < 0) {
                        anim.SetBool("left", true);
                    }

                    if (rig.velocity.x > 0)
                    {
                        anim.SetBool("rigth", true);
                    }

                    if (rig.velocity.y < 0)
                    {
                        anim.SetBool("down", true);
                    }

                    if (rig.velocity.y > 0)
                    {
                        anim.SetBool("up", true);
                    }

                    break;

            }

        }
    }

}
