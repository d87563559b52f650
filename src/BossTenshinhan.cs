/*
 * A boss enemy that loops a fixed attack cycle using DOTween timers. It fires a volley from a
 * stand point, flies to pointFly and fires eight-way rings, fires rings from one of two side
 * points, then moves to the other stand point and fires two opposite bullets before restarting
 * after two seconds. Each phase counts its shots in the shared indexCheck and starts the next
 * phase when the count reaches numberShoot. Melee or bullet hits go through Hurt, which updates
 * the health bar and calls Death at zero HP or below.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Rooster;

public class BossTenshinhan : EnemyBase
{
	[Header("Danh sách animation")]
	[SpineAnimation()]
	public string fireAnimation;
	[SpineAnimation()]
	public string walkAnimation;
	[SpineAnimation()]
	public string jumpAnimation;
	[SpineAnimation()]
	public string idleAnimation;
	[SpineAnimation()]
	public string deathAnimation;
	[SpineAnimation()]
	public string hitAnimation;
	[SpineAnimation()]
	public string defiantAnimation;
	
    [Header("Cấu hình boss")]
    public Transform pointStand1;
	public Transform pointStand2;
	public Transform pointFly;
	public GameObject FireBoss;
	public Transform pointBullet1;
	public Transform pointBullet2;
	public Transform gunTip;
	public float fireRate;
	public int numberShoot=4;
	public float timeSpawnBeam;
	public int numberStar;

	/// <summary>
	/// Pool keys for the four bullet kinds; each attack phase spawns its own key.
	/// </summary>
	string skill1=EncryptManager.decode("OC0YQgYQGjouCl0SVg=="),
	skill2=EncryptManager.decode("OC0YQgYQGjouCl0SUA=="),
	skill3=EncryptManager.decode("OC0YQgYQGjouCl0SVw=="),
	skill4=EncryptManager.decode("OC0YQgYQGjouCl0SUQ==");
	/// <summary>
	/// Shared shot counter for whichever phase is running. Shot i fires at fireRate*i, so with
	/// numberShoot 4 and fireRate 0.5 shots fire at 0.5, 1, 1.5 and 2 seconds, and the fourth hands
	/// off and resets the counter to 0.
	/// </summary>
	int indexCheck=0;
	/// <summary>
	/// Stand point the boss returns to; Start sets pointStand1 and GetTempStand alternates it.
	/// </summary>
	Transform tempStand;
	
	/// <summary>
	/// HP as read in Start, used as the health bar's maximum.
	/// </summary>
	float maxHP;

	bool isHurt = false;
	bool isDie = false;

	private void Start () 
	{
		tempStand=pointStand1;
		maxHP=HP;
		DeactiveMotorPlatform();
		// StartCoroutine with a string looks up a coroutine method on this behaviour by its name.
		StartCoroutine(EncryptManager.decode("IAcITQExBxUJBloICxg1AhUMFxc="));
		StartCoroutine(EncryptManager.decode("MB8MWQc3CwYB"));
		// Starts the attack loop; from here each phase schedules the next one itself.
		ActionShootSkill1();
	}

	IEnumerator SpawmBeam()
	{
		while (true) 
		{
			yield return new WaitForSeconds (timeSpawnBeam);
			// Spawns only while the shared LevelManager counter is below three; this loop only
			// increments it.
			if (LevelManager.Instance.LimitBeam < 3) 
			{
				// Random x between the two stand points, raised by half the collider height.
				float point=Random.Range(pointStand1.position.x,pointStand2.position.x);
				PoolUtils.Spawn(EncryptManager.decode("OC0ITwco"),new Vector3(point,pointStand1.position.y+collider2D.size.y/2),Quaternion.identity);
				LevelManager.Instance.LimitBeam++;
			}
		}
	}

	IEnumerator CheckDirectionPlayer()
	{
		while (true) 
		{
			// Turns toward the player every physics step while the player is alive.
			yield return new WaitForFixedUpdate();
			if(!ControllerManager.GetSongoku().isDie)
			{
				if(enemyTrans.position.x<ControllerManager.GetSongoku().transform.position.x)
				{
					FlipRight();
				}else{
					FlipLeft();
				}
			}
		}
	}

	void ActionShootSkill1()
	{
		enemyTrans.position=tempStand.position;
		for (int i=1; i<=numberShoot; i++) 
		{
			// The first shot comes after one fireRate, not at once. If numberShoot is 0 or less,
			// no shot is scheduled and the cycle never moves on.
			DOTween.Sequence().AppendInterval (fireRate*i).AppendCallback (() => {
				SoundManager.Instance.PlaySound(EncryptManager.decode("FwoDcRkeBwsAVA=="));
				SetAnimationState(1,fireAnimation,false);
				BulletBoss bullet=PoolUtils.Spawn<BulletBoss>(skill1,gunTip.position,Quaternion.identity);
				// Direction follows FlipFace at firing time, which the facing coroutine may change
				// between shots.
				bullet.Move(FlipFace,bulletSpeed);
				indexCheck++;
				if(indexCheck==numberShoot)
				{
					ActionShootSkill2();
					indexCheck=0;
				}
			});
		}
	}

	void ActionShootSkill2()
	{
		Vector3[] path=new Vector3[2];
		path[0] = enemyTrans.position;
		path[1] = pointFly.position;
		// After a one-second delay, moves in a straight line to pointFly over one second.
		enemyTrans.DOPath (path,1,PathType.Linear,PathMode.Ignore,10,Color.green)
			.SetDelay(1)
				.SetEase(Ease.Linear)
					.OnComplete(()=>{
							FireBoss.SetActive(true);
							for (int i=1; i<=numberShoot; i++) 
							{
								DOTween.Sequence().AppendInterval (fireRate*i).AppendCallback (() => {
									SetAnimationState(1,fireAnimation,false);
									SoundManager.Instance.PlaySound(EncryptManager.decode("FwoDcRkeBwsAVw=="));
									// Eight bullets at 45-degree steps cover the full circle.
									for (int j=0; j<8; j++) 
									{
										BulletBoss bullet=PoolUtils.Spawn<BulletBoss>(skill2,gunTip.position,Quaternion.Euler(0,0,45*j));
										bullet.Move(FlipFace,bulletSpeed);
									}
									indexCheck++;
									if(indexCheck==numberShoot)
									{
										ActionShootSkill2Expand();
										indexCheck=0;
									}
								});
							}
					});
	}
	
	void ActionShootSkill2Expand()
	{
		Transform[] PTrans ={pointBullet1,pointBullet2};
		for (int i=1; i<=numberShoot; i++) 
		{
			DOTween.Sequence().AppendInterval (fireRate*i).AppendCallback (() => {
				SoundManager.Instance.PlaySound(EncryptManager.decode("FwoDcRkeBwsAVA=="));
				SetAnimationState(1,fireAnimation,false);
				// The integer Random.Range excludes its upper bound, so this picks index 0 or 1.
				Vector3 point=PTrans[Random.Range(0,PTrans.Length)].position;
				for (int j=0; j<8; j++) 
				{
					BulletBoss bullet=PoolUtils.Spawn<BulletBoss>(skill4,point,Quaternion.Euler(0,0,45*j));
					bullet.Move(FlipFace,bulletSpeed);
				}
				indexCheck++;
				if(indexCheck==numberShoot)
				{
					ActionShootSkill3();
					indexCheck=0;
				}
			});
		}
	}

	void ActionShootSkill3()
	{
		Vector3[] path=new Vector3[2];
		path[0] = enemyTrans.position;
		// GetTempStand switches stands, so each cycle ends at the other stand point, where
		// ActionShootSkill1 then snaps the boss.
		path[1] = GetTempStand().position;
		enemyTrans.DOPath (path,0.5f,PathType.Linear,PathMode.Ignore,10,Color.green)
			.SetDelay(1)
				.SetEase(Ease.Linear)
					.OnComplete(()=>{
						SoundManager.Instance.PlaySound(EncryptManager.decode("FwoDcRkeBwsAVg=="));
						FireBoss.SetActive(false);
						SetAnimationState(1,fireAnimation,false);
						BulletBoss bullet=PoolUtils.Spawn<BulletBoss>(skill3,enemyTrans.position,Quaternion.identity);
						// The two bullets get opposite directions, true and false.
						bullet.Move(true,bulletSpeed);
						BulletBoss bullet2=PoolUtils.Spawn<BulletBoss>(skill3,enemyTrans.position,Quaternion.identity);
						bullet2.Move(false,bulletSpeed);
						DOTween.Sequence().AppendInterval (2).AppendCallback (() => {
							ActionShootSkill1();
						});
					});
	}


	/// <summary>
	/// Toggles the stand point: null becomes pointStand1, pointStand1 becomes pointStand2, and
	/// anything else becomes pointStand1.
	/// </summary>
	Transform GetTempStand()
	{
		if (tempStand == null) 
		{
			tempStand=pointStand1;
		} 
		else if(tempStand==pointStand1)
		{
			tempStand=pointStand2;
		}
		else
		{
			tempStand=pointStand1;
		}
		return tempStand;
	}

	void FlipLeft()
	{
		FlipFaceAsisX (false);
		// Mirrors the gun tip to x -0.51 and keeps its y.
		gunTip.localPosition=new Vector3(-0.51f,gunTip.localPosition.y);
	}
	
	void FlipRight()
	{
		FlipFaceAsisX (true);
		gunTip.localPosition=new Vector3(0.51f,gunTip.localPosition.y);
	}

	void Hurt()
	{
		// Hits within 0.5 seconds of the last counted hit are ignored entirely, damage included.
		if (!isHurt) 
		{
			SoundManager.Instance.PlaySound(EncryptManager.decode("FwoDcQIcGg=="));
			isHurt=true;
			SetAnimationState(1,hitAnimation,false);
			DOTween.Sequence().AppendInterval (0.5f).AppendCallback (() => {
				isHurt=false;
			});
			HP-=ControllerManager.GetSongoku().attack;
			if (HP <= 0) 
			{
				BossHP.Instance.Show(HP,maxHP);
				Death();
			} 
			else 
			{
				BossHP.Instance.Show(HP,maxHP);
			}
		}
	}

	void Death()
	{
		if (!isDie) 
		{			
			// Returns every active BulletBoss in the scene to the pool.
			BulletBoss[] bulletClear=FindObjectsOfType<BulletBoss>();
			if(bulletClear.Length>0)
			{
				for(int i=0;i<bulletClear.Length;i++)
				{
					PoolUtils.Despawn(bulletClear[i].transform);					
				}
			}
			// Set before anything else that could trigger Death again, so the death sequence runs
			// only once.
			isDie = true;
			SetAnimationState(0,deathAnimation,false);
			ActiveMotorPlatform();
			// EndGame kills all tweens without completing them, so no pending volley or path callback
			// runs, and stops the coroutines, so no attack or hazard spawn runs after this; the popup
			// tween is created afterward, so it survives.
			EndGame();
			DOTween.Sequence().AppendInterval (2f).AppendCallback (() => 
			{
				UIMainManager.Instance.ShowPopupFinishBoss(numberStar);
				Destroy(gameObject);
			});
		}
	}

	public override void OnTriggerEnter2D(Collider2D col)
	{
		// Both hit kinds spawn the same effect at the boss's mid-height; a player bullet is also
		// despawned.
		if (col.CompareTag (Tags.BOX_FIGHTING)) 
		{
			PoolUtils.Spawn<BulletBoss>(EncryptManager.decode("OCoLSA8WGjoqDFwEVg=="),new Vector3(enemyTrans.position.x,enemyTrans.position.y+collider2D.size.y/2),Quaternion.identity);
			Hurt();
		}
		else if(col.CompareTag(Tags.BULLET_PLAYER))
		{
			PoolUtils.Spawn<BulletBoss>(EncryptManager.decode("OCoLSA8WGjoqDFwEVg=="),new Vector3(enemyTrans.position.x,enemyTrans.position.y+collider2D.size.y/2),Quaternion.identity);
			PoolUtils.Despawn(col.transform);
			Hurt();
		}
	}
	
	public void EndGame()
	{		
		// Kills every tween in DOTween, not only this boss's tweens.
		DOTween.KillAll();
		StopAllCoroutines();		
		ControllerManager.Instance.EndLevel();
	}
}
