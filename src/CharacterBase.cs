/*
 * Base class for Spine-animated characters. Awake caches the transform and the SkeletonAnimation,
 * MeshRenderer, BoxCollider2D and PlatformerMotor2D found on the same GameObject. The facing, tint
 * and animation members all act on that cached skeleton, so calling them before Awake throws.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class CharacterBase : MonoBehaviour
{
    [HideInInspector]
    public Transform characterTrans;

    protected SkeletonAnimation skeletonAnimation;

    protected MeshRenderer meshRenderer;

    protected BoxCollider2D collider2D;
    protected PlatformerMotor2D _motor;

    protected string animationName;

    /// <summary>
    /// A subclass that overrides Awake must call base.Awake, or every cached reference stays null.
    /// </summary>
    public virtual void Awake()
    {
        characterTrans = transform;
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        meshRenderer = GetComponent<MeshRenderer>();
        collider2D = GetComponent<BoxCollider2D>();
        _motor = GetComponent<PlatformerMotor2D>();
    }

    public virtual void OnCollisionEnter2D(Collision2D col)
    {
    }

    public virtual void OnTriggerEnter2D(Collider2D col)
    {
    }


    public virtual void OnTriggerExit2D(Collider2D col)
    {
    }

    public bool FlipFace
    {
        get { return skeletonAnimation.skeleton.flipX; }
    }

    public void FlipFaceAsisX(bool flip)
    {
        FlipFaceAsisX(flip,null);
    }
    
    public void FlipFaceAsisX(bool flip, System.Action callback)
    {
        skeletonAnimation.skeleton.flipX = flip;

        callback?.Invoke();
    }

    public void FlipFaceAsisY(bool flip)
    {
        skeletonAnimation.skeleton.flipY = flip;
    }

    /// <summary>
    /// Stores the name so GetStateAnimation can report it; setting AnimationName on the component
    /// switches what plays.
    /// </summary>
    public void SetAnimationName(string animationName)
    {
        this.animationName = animationName;
        skeletonAnimation.AnimationName = animationName;
    }

    public void SetAnimationState(int trackIndex, string animationName, bool loop)
    {
        this.animationName = animationName;
        skeletonAnimation.state.SetAnimation(trackIndex, animationName, loop);
    }

    /// <summary>
    /// Only queues the animation and leaves animationName as it is, so GetStateAnimation still
    /// returns the name last set directly.
    /// </summary>
    public void AddAnimationState(int trackIndex, string animationName, bool loop, float time)
    {
        skeletonAnimation.state.AddAnimation(trackIndex, animationName, loop, time);
    }

    public string GetStateAnimation()
    {
        return animationName;
    }

    public void SetColor(Color color)
    {
        skeletonAnimation.skeleton.SetColor(color);
    }
}
