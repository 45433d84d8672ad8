using UnityEngine;

/// <summary>
/// Starts each instance at a random normalized time so copies of the same animation don't play in
/// step.
/// </summary>
public class AnimationFrameSetter : MonoBehaviour
{

    public string animationName;
    public int animationLayer;
    public float minFrame;
    public float maxFrame;
    public Animator animator;

    // Use this for initialization
    void Start()
    {

        //sets the start of the animation so that not everything is all the same frame
        animator.Play(animationName, animationLayer, Random.Range(minFrame, maxFrame));

    }
}
