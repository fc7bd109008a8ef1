using UnityEngine;

public class RandomAnim : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The int overload excludes the upper bound, so "Random" is 0 or 1.
        animator.SetInteger("Random", Random.Range(0, 2));
    }
}
