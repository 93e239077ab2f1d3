/*
 * Animates a rider from its car's steering. Each frame, steering eases the Animator float
 * "Direction" toward ±1 in steps of 0.05, and releasing the wheel brings it back toward 0 in steps
 * of 0.1. Public methods set the animator bools for level complete, level fail, death and
 * standing. An opponent rider waits until its car receives gas, then enables the attached
 * RCC_AICarController once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuardPlayerController : MonoBehaviour
{
    public bool isOpponent;
    public Animator animator;
    public GameObject Handle;
    float Direction;
    int IdleCount;
    float handleRotation;
    public RCC_CarControllerV3 carControllers, opponentCarControllers;

    /// <summary>
    /// Clears the end-of-level bools so that a reused animator starts in normal riding.
    /// </summary>
    void Start()
    {
        animator.SetBool("isLevelComplete", false);
        animator.SetBool("isLevelFail", false);
        Debug.Log("name of anim is :" + animator.GetCurrentAnimatorStateInfo(0).nameHash);

    }

    void Update()
    {
        // isOpponent is cleared so that the AI controller is enabled only on the first frame the
        // opponent car has nonzero gas.
        if (isOpponent && opponentCarControllers.gasInput != 0)
        {
            isOpponent = false;
            GetComponent<RCC_AICarController>().enabled = true;
        }

        // Steering right raises Direction by 0.05 per frame, so going from 0 to 1 takes about 20
        // frames. Steering left mirrors this.
        if (carControllers.steerInput > 0f)
        {
            if (Direction < 1f)
            {
                Direction = Direction + .05f;
                if (handleRotation < 5)
                {
                    handleRotation += .5f;
                }
            }
            animator.SetFloat("Direction", Direction);
        }
        else if (carControllers.steerInput < 0f)
        {
            if (Direction > -1f)
            {
                if (handleRotation > -5)
                {
                    handleRotation -= .5f;
                }
                Direction = Direction - .05f;
            }
            animator.SetFloat("Direction", Direction);
        }
        else if (Direction < 0f)
        {
            // Recentring in steps of 0.1 can overshoot 0; for example, -0.95 passes -0.05 and then
            // +0.05, flipping between branches. SetIdleCount forces an exact 0 after 8 such
            // frames.
            Direction = Direction + 0.1f;
            if (handleRotation < 5)
            {
                handleRotation += .5f;
            }
            animator.SetFloat("Direction", Direction);
            SetIdleCount();

        }
        else if (Direction > 0f)
        {
            Direction = Direction - 0.1f;

            if (handleRotation > -5)
            {
                handleRotation -= .5f;
            }

            animator.SetFloat("Direction", Direction);
            SetIdleCount();
        }
        else
        {
            // This branch is reached only when Direction is exactly 0.
            Direction = 0f;
            animator.SetFloat("Direction", Direction);
        }
    }

    public void setIdleAnimationFalse()
    {
        animator.SetBool("isIdle", false);
    }
    public void setLevelCompleteAnimationFalse()
    {
        animator.SetBool("isLevelComplete", false);
    }
    public void setLevelFailedAnimationFalse()
    {
        animator.SetBool("isLevelFail", false);
    }

    /// <summary>
    /// IdleCount is never cleared when steering resumes, so it carries over between releases. It
    /// resets only when the count reaches 8.
    /// </summary>
    void SetIdleCount()
    {
        IdleCount++;
        if (IdleCount == 8)
        {
            Direction = 0f;
            animator.SetFloat("Direction", Direction);
            IdleCount = 0;
        }
    }


    public void dolevelComplete()
    {
        Handle.transform.parent = transform;
        animator.SetBool("isLevelComplete", true);
        animator.SetBool("isIdle", false);
    }
    public void doIdle()
    {
        animator.SetBool("isLevelFail", false);
    }
    public void doLevelFail()
    {
        Handle.transform.parent = transform;
        animator.SetBool("isLevelFail", true);
        animator.SetBool("isIdle", false);
    }
    public void doStand()
    {
        animator.SetBool("isStanding", true);
    }
    public void doSit()
    {
        animator.SetBool("isStanding", false);
    }

    public void rotateHandleLeft()
    {
    }
    public void rotateHandleRight()
    {
    }

    /// <summary>
    /// After 1.5 seconds the coroutine moves the animator's object under this object's parent, so
    /// the body stops following this transform.
    /// </summary>
    public void doDeath()
    {
        Handle.transform.parent = transform;
        animator.SetBool("isDeath", true);
        StartCoroutine(changeCharacterParent());
    }

    IEnumerator changeCharacterParent()
    {
        yield return new WaitForSeconds(1.5f);
        animator.transform.parent = transform.parent;
    }
}
