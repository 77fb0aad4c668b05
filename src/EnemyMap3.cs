/*
 * Enemy AI that picks random cover and firing points from objects tagged TargetHide and
 * TargetShoot. Update runs a clock-driven cycle: run to a hide point, wait 1 to 3 s, run to a
 * shoot point, then fire for 8 to 13 s, swapping stance at the midpoint. After that it restarts
 * either from the hide run or straight from the shoot-point run. Each run ends when the agent gets
 * within 0.1 units of its destination, because its deadline is set 1000 s ahead. Stats, hits,
 * death and level unlocks follow the same scheme as Enemy, with this class's own static count.
 */
using UnityEngine;

public class EnemyMap3 : MonoBehaviour
{
	public int mRotSpeed = 90;
	public float viewAngle;

	public float hearRange;
	public LayerMask blocksVision;
	private Transform mTransform;
	private Transform thePlayerTransform;
	private Transform theTarget1Transfrom;
	private NavMeshAgent mAgent;
	Animator mAnimator;
	AnimatorStateInfo stateInfo;
	AnimatorStateInfo stateInforNext;
	public Transform theFirePositionTransform;
	float theFireTime;
	public float OneShootTime = 1;

	bool shootOn = false;

	/// <summary>
	/// Same scheme as Enemy's SetEnemy, with higher base accuracy and without view range or stand
	/// timings. At wave 20: hit (int)((25+14)*0.9) = 35, and damage (int)(18*0.9) = 16 on maps 1 to
	/// 3.
	/// </summary>
	public void SetEnemy(int wave)
	{
		float multiplier = 0.9f;
		if (wave < 4)
		{
			multiplier = 0.6f;
		}
		else if (wave > 3 && wave < 8)
		{
			multiplier = 0.8f;
		}
		else if (wave > 30 && wave < 40)
		{
			multiplier = 1f;
		}
		else if (wave > 40)
		{
			multiplier = 1.2f;
		}
		gameObject.GetComponent<EnemyShoot>().SetHitPercentage((int)((25 + wave *0.7f)* multiplier));
		if (mapID > 3)
		{
			gameObject.GetComponent<EnemyShoot>().SetDamage((int)(9 * multiplier));
		}
		else
		{
			gameObject.GetComponent<EnemyShoot>().SetDamage((int)(18 * multiplier));
		}
		// Here the multiplier scales fullLife itself, so the life bar and hitPoints share one value.
		// Waves 40 and below 4 use different cut points than in Enemy.
		fullLife = (int)((100 + wave) * multiplier);
		gameObject.GetComponent<EnemyDamageReceiver>().hitPoints = fullLife;
		// Clamped to 0.1 from wave 11.
		float time = 0.5f - wave * 0.04f;
		if (time < 0.1f)
		{
			time = 0.1f;
		}
		gameObject.GetComponent<EnemyShoot>().waitTime = time;
		// The sight angle is not scaled by the multiplier: wave 10 gives 45 degrees.
		viewAngle = 35 + wave;
		// About 2 s at wave 10, clamped to 0.5 from wave 86.
		OneShootTime = 2.2f - wave * 0.02f;
		if (OneShootTime < 0.5f)
		{
			OneShootTime = 0.5f;
		}
		
	}

	// Use this for initialization
	void Start()
	{
		mTransform = gameObject.transform;
		thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.FindChild("theTarget");
		theTarget1Transfrom = GameObject.FindGameObjectWithTag("Player").transform.FindChild("theTarget1");
		mAgent = mTransform.GetComponent<NavMeshAgent>();
		mAnimator = GetComponent<Animator>();
		theLifeBarPosTransform = mTransform.FindChild("LifeBarPos");
		GameObject[] points;
		// Cover and firing points are gathered once, by tag. Each list needs at least one entry,
		// since SetTheOther indexes it with Random.Range(0, Length).
		points = GameObject.FindGameObjectsWithTag("TargetHide");
		targetsHide = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			targetsHide[i] = points[i].transform;
		}
		points = GameObject.FindGameObjectsWithTag("TargetShoot");
		targetShoot = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			targetShoot[i] = points[i].transform;
		}
		// A deadline 1000 s ahead means the hide run ends on arrival, not by time.
		findHideTime = 1000;
		
		nowLevel = MyDefine.nowLevel;
		mapID = MyDefine.mapID;
		SetEnemy(nowLevel);
		life = fullLife;
		gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
	}

	int fireDistance = 15000;
	bool bShootFirst = true;
	bool bFindShootPosFirst = true;
	bool findHideFirst = true;
	bool bHideWaitingFirst = true;
	bool bJumpFirst = true;
	bool shootFirstHalfFirst = true;
	bool shootSecondHalfFirst = true;
	/// <summary>
	/// Whether the first half of the shooting phase is spent standing; chosen from the parity of
	/// its length.
	/// </summary>
	bool isShootFirstHalfStand = true;
	void Update()
	{
		// The shoot and die bools are cleared when the next state, the one a transition is heading
		// into, matches.
		stateInforNext = mAnimator.GetNextAnimatorStateInfo(0);
		if (shootOn)
		{
			if (
					 stateInforNext.IsName("Base Layer.runShoot") ||
					  stateInforNext.IsName("Base Layer.walkShoot") ||
					stateInforNext.IsName("Base Layer.crouch_shoot") ||
					stateInforNext.IsName("Base Layer.stand_shoot")
				)
			{
				mAnimator.SetBool("shoot", false);
			}
			shootOn = false;
		}
		// Once dying, Update stops here every frame.
		if (isDie)
		{
			if (stateInforNext.IsName("Base Layer.leftDie"))
			{
				mAnimator.SetBool("leftDie", false);
			}
			if (stateInforNext.IsName("Base Layer.backDie"))
			{
				mAnimator.SetBool("backDie", false);
			}
			if (stateInforNext.IsName("Base Layer.frontDie"))
			{
				mAnimator.SetBool("frontDie", false);
			}
			if (stateInforNext.IsName("Base Layer.rightDie"))
			{
				mAnimator.SetBool("rightDie", false);
			}
			return;
		}
		stateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);

		// The AI halts at zero life or while MyDefine.isStoped is set.
		if (life <= 0 || MyDefine.isStoped)
		{
			return;
		}

		theEnemyTime += Time.deltaTime;

		if (theFireTime < OneShootTime)
		{
			theFireTime += Time.deltaTime;
		}
		mAnimator.SetFloat("speed", mAgent.desiredVelocity.magnitude);
		// Hide run. Phases are picked by comparing the clock with findHideTime, waitTime,
		// findShootPosTime and shootTime in turn.
		if (theEnemyTime < findHideTime)
		{
			if (findHideFirst)
			{
				SetTheOther(true);
				mAgent.SetDestination(theOther.position);
				findHideFirst = false;
				mAnimator.SetBool("isCrouch", false);
				mAnimator.Play("run");
				// Waiting lasts 1 to 3 s after findHideTime.
				waitTime = findHideTime + Random.Range(1, 4);
			}
			else
			{
				// On arrival the clock jumps to findHideTime, starting the wait next frame.
				if (mAgent.remainingDistance < 0.1f)
				{
					theEnemyTime = findHideTime;
				}
			}
		}
		else if (theEnemyTime < waitTime)
		{
			if (bHideWaitingFirst)
			{
				// mAgent.Stop halts movement for the wait.
				mAgent.Stop();
				bHideWaitingFirst = false;
				// Again 1000 s ahead, so the next run ends on arrival.
				findShootPosTime = waitTime+1000;
			}
			else
			{

			}
		}
		else if (theEnemyTime < findShootPosTime)
		{
			if (bFindShootPosFirst)
			{
				SetTheOther(false);
				mAgent.SetDestination(theOther.position);
				bFindShootPosFirst = false;
				mAnimator.SetBool("isCrouch", false);

				mAnimator.Play("run");
				// 8 to 13 s of shooting, split at its midpoint. An odd length such as 9 crouches
				// for the first 4.5 s and stands for the rest; an even one does the reverse.
				int shootTimeThere = Random.Range(8, 14);
				shootTime = findShootPosTime+ shootTimeThere;
				shootHalfTime = findShootPosTime + shootTimeThere*0.5f;
				if ((shootTimeThere & 1) == 1)
				{
					isShootFirstHalfStand = false;
				}
				else
				{
					isShootFirstHalfStand = true;
				}
			}
			else
			{
				// Arrival jumps the clock to findShootPosTime, starting the shooting phase.
				if(mAgent.remainingDistance<0.1f)
				{
					theEnemyTime = findShootPosTime;
				}
				
			}
		}
		else if (theEnemyTime < shootTime)
		{
			if (bShootFirst)
			{
				mAgent.Stop();
				bShootFirst = false;
			}
			else
			{
				if (theEnemyTime < shootHalfTime)
				{
					if (shootFirstHalfFirst)
					{
						if (isShootFirstHalfStand == false)
						{
							mAnimator.SetBool("isCrouch", true);
						}
						shootFirstHalfFirst = false;
					}
					else
					{
						// Turning toward the player happens only in the first half.
						RotateTo();
						// theFireTime resets after each attempt even when the target is not seen,
						// so the next check waits a full OneShootTime.
						if (theFireTime >= OneShootTime)
						{
							if (theFireTime >= OneShootTime)
							{
								if (isShootFirstHalfStand == false)
								{
									if (CanSeeTarget())
									{
										// Shots play the shoot state directly; the Attack message
										// comes from ShootTrue or ShootFalse.
										mAnimator.Play("crouch_shoot");
									}
									
								}
								else
								{
									
									if (CanSeeTarget())
									{
										mAnimator.Play("stand_shoot");
									}
								}
								
							}
							theFireTime = 0f;
						}
					}
				}
				else
				{
					// At the midpoint the stance swaps and the matching reload state plays once.
					if (shootSecondHalfFirst)
					{
						shootSecondHalfFirst = false;
						if (isShootFirstHalfStand == false)
						{
							mAnimator.SetBool("isCrouch", false);
							mAnimator.Play("stand_reload");
						}
						else
						{
							mAnimator.SetBool("isCrouch", true);
							mAnimator.Play("crouch_reload");
						}
					}
					else
					{
						if (theFireTime >= OneShootTime)
						{
							if (theFireTime >= OneShootTime)
							{
								if (isShootFirstHalfStand == false)
								{
									if (CanSeeTarget())
									{
										mAnimator.Play("stand_shoot");
									}
									
								}
								else
								{
									if (CanSeeTarget())
									{
										mAnimator.Play("crouch_shoot");
									}
								}
							}
							theFireTime = 0f;
						}
					}
				}
			}
		}
		else if (theEnemyTime > shootTime)
		{
			// Restart: the flags reset and findHideTime returns to 1000.
			bShootFirst = true;
			bFindShootPosFirst = true;
			bHideWaitingFirst = true;
			findHideFirst = true;
			shootFirstHalfFirst = true;
			shootSecondHalfFirst = true;
			findHideTime = 1000f;
			// One time in three the clock goes to 0 for a new hide run. Otherwise it goes to the
			// old waitTime, which falls inside the shoot-point run, so a new shoot point is chosen
			// without hiding.
			if (Random.Range(0, 3) == 1)
			{
				theEnemyTime = 0;
			}
			else
			{
				theEnemyTime = waitTime;
			}
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so every point in the chosen list is
	/// equally likely.
	/// </summary>
	private void SetTheOther(bool isHide)
	{
		if (isHide)
		{
			theOther = targetsHide[Random.Range(0, targetsHide.Length)];
		}
		else
		{
			theOther = targetShoot[Random.Range(0, targetShoot.Length)];
		}
		
	}

	/// <summary>
	/// Unlike Enemy, there is no visibility check here; Attack is sent with true to this object's
	/// components and the gun flash shows.
	/// </summary>
	public void ShootTrue()
	{
		SendMessage("Attack", true);
		shootEffect.GetComponent<EnemyGunEffect>().OneShow();
	}

	public void ShootFalse()
	{
		SendMessage("Attack", false);
		shootEffect.GetComponent<EnemyGunEffect>().OneShow();
	}
	public void NoShoot()
	{
	}

	/// <summary>
	/// There is no distance test here; the sight line runs from the fire position to theTarget1,
	/// the same points as the angle test.
	/// </summary>
	private bool CanSeeTarget()
	{
		//create a flag value to hold can see, and set it to false.
		bool canSee = false;
		//cast a vector from the game object to the target, cast a vector from the object to forward. 
		Vector2 targetDirection = new Vector2(theTarget1Transfrom.position.x - theFirePositionTransform.position.x, theTarget1Transfrom.position.z - theFirePositionTransform.position.z);
		Vector2 objectForward = new Vector2(theFirePositionTransform.forward.x, theFirePositionTransform.forward.z);
		//find the angle to the target. 
		float angleToTarget = Vector2.Angle(targetDirection, objectForward);
		//if the angle is within range...
		if (Mathf.Abs(angleToTarget) < viewAngle / 2.0f)
		{
			//cast a line from the object to the target and check to see if it collides. 
			if (Physics.Linecast(theFirePositionTransform.position, theTarget1Transfrom.position, blocksVision) == false)
			{
				//set the can see flag to true!
				canSee = true;
			}
		}
		//the can see flag has been possibly overwritten, so pass it back to the caller.
		return canSee;
	}

	float theEnemyTime;

	/// <summary>
	/// Yaw-only turn toward the player of at most mRotSpeed * deltaTime degrees, as in Enemy.
	/// </summary>
	void RotateTo()
	{
		Vector3 oldEulerAngles = mTransform.eulerAngles;
		mTransform.LookAt(thePlayerTransform);
		float targetAngle = mTransform.eulerAngles.y;
		float maxSpeed = mRotSpeed * Time.deltaTime;
		float newAngle = Mathf.MoveTowardsAngle(oldEulerAngles.y, targetAngle, maxSpeed);
		mTransform.eulerAngles = new Vector3(0, newAngle, 0);
	}

	public AudioClip dieSound;
	public AudioClip hitSound;


	Transform[] targetsHide;
	Transform[] targetShoot;
	float temp;
	Transform theOther;
	int nowLevel;
	int mapID;
	bool isDie = false;
	public static int headShooteNum = 0;
	public GameObject shootEffect;
	public int fullLife;
	float life = 100f;
	Transform theLifeBarPosTransform;
	/// <summary>
	/// The life bar gets the fraction left before the hit and the fraction removed; Hit does not
	/// call Die.
	/// </summary>
	void Hit(float cut)
	{

		gameObject.audio.PlayOneShot(hitSound);
		Level.theLevel.SetEnemyLifeBar(life / fullLife, cut / fullLife, theLifeBarPosTransform);
		life -= cut;
	}

	#region ÇÐ»»¹Ø¿¨²¿·Ö


	/// <summary>
	/// Same unlock rule as Enemy but without the cap at 45.
	/// </summary>
	void LevelUp()
	{
		MyDefine.isStoped = true;
		GameObject.FindGameObjectWithTag("Player").BroadcastMessage("GameOver");
		if (mapID == 1)
		{
			if (PlayerPrefs.GetInt("blockIDMap1", 1) == nowLevel)
			{
				PlayerPrefs.SetInt("blockIDMap1", nowLevel + 1);
			}
		}
		else if (mapID == 2)
		{
			if (PlayerPrefs.GetInt("blockIDMap2", 1) == nowLevel)
			{
				PlayerPrefs.SetInt("blockIDMap2", nowLevel + 1);
			}
		}
		else if (mapID == 3)
		{
			if (PlayerPrefs.GetInt("blockIDMap3", 1) == nowLevel)
			{
				PlayerPrefs.SetInt("blockIDMap3", nowLevel + 1);
			}
		}
		Level.theLevel.isLevelUp = true;
	}
	#endregion
	/// <summary>
	/// Scoring and the choice of die animation match Enemy.
	/// </summary>
	void Die(int damage)
	{
		gameObject.audio.PlayOneShot(dieSound);

		mAnimator.SetFloat("speed", 0);

		if (damage > 1000)
		{
			Level.theLevel.AddScore(150);
			ShowScore("l3");
		}
		else
		{
			Level.theLevel.AddScore(100);
			ShowScore("l1");
		}
		if (Random.Range(0, 2) == 1)
		{
			if (Random.Range(0, 2) == 1)
			{
				mAnimator.SetBool("rightDie", true);
			}
			else
			{
				mAnimator.SetBool("leftDie", true);
			}
		}
		else
		{
			if (Random.Range(0, 2) == 1)
			{
				mAnimator.SetBool("frontDie", true);
			}
			else
			{
				mAnimator.SetBool("backDie", true);
			}
		}
		isDie = true;
		enemyNumNow--;
		mAgent.Stop();
		Destroy(gameObject, 5);
		// Only EnemyMap3's own static counter is checked before the level ends.
		if (enemyNumNow <= 0 && Level.theLevel.isEnemyAllAppear)
		{
			if (mapID < 4)
			{
				LevelUp();
			}
			else
			{
				Level.theLevel.ShowBuyPanel();
			}
		}
	}

	void ShowScore(string name)
	{
		ScoreLabel.theScoreLabel.Show(mTransform.position + new Vector3(0, 1, 0), name);
	}

	/// <summary>
	/// Shared by every EnemyMap3 and separate from Enemy.enemyNumNow.
	/// </summary>
	public static int enemyNumNow = 0;

	/// <summary>
	/// Phase deadlines as absolute values of theEnemyTime.
	/// </summary>
	float findHideTime;
	float waitTime;
	float findShootPosTime;
	float jumpTime;
	float jumpTimeDelay;
	float shootTime;
	float shootHalfTime;

}
