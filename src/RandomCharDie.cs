/*
 * Animator state behaviour that picks a random death variant from 0 to 2 each time the state is
 * entered, since the integer upper bound is exclusive.
 */
using UnityEngine;

public class RandomCharDie : StateMachineBehaviour {

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("RandomDie", Random.Range(0, 3));
    }
}
