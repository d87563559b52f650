using DG.Tweening;
using UnityEngine;

public class EnemyBase : CharacterBase
{
    public float HP;
    public float bulletSpeed;
    protected Transform enemyTrans;

    public override void Awake()
    {
        base.Awake();
        enemyTrans = transform;
    }

    public void DeactiveMotorPlatform()
    {
        _motor.enabled = false;
    }

    public void ActiveMotorPlatform()
    {
        _motor.enabled = true;
    }

    /// <summary>
    /// The boss fight is over: every tween killed without running its callbacks, coroutines stopped,
    /// the level ended.
    /// </summary>
    public void EndGame()
    {
        DOTween.KillAll();
        StopAllCoroutines();
        ControllerManager.Instance.EndLevel();
    }
}
