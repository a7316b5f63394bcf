/*
 * Applies animatorSpeed to the assigned Animator once, at Start.
 */
using UnityEngine;

public class SetAnimationSpeed : MonoBehaviour
{
    public Animator animator;
    public float animatorSpeed;

	void Start ()
    {
        animator.speed = animatorSpeed;
	}
}
