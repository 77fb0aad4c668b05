/*
 * Runs one navmesh soldier through a repeating, clock-driven cycle: run to one of four named
 * waypoints, crouch to reload while firing, chase the player, strafe in an arc, then stand and
 * crouch while firing, and start over. Start looks up the player targets, the waypoints and the
 * Level object, then calls SetEnemy to scale accuracy, damage, life, sight and timing by the
 * current level number. Update advances theEnemyTime and picks the phase by comparing it with
 * deadlines that each phase computes on its first frame. Flags guard those first frames, and the
 * last branch of Update resets them. Die updates a static enemy count and can end the level.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	/// <summary>
	/// Degrees per second that RotateTo may turn; at 90 and 60 frames per second that is 1.5
	/// degrees a frame.
	/// </summary>
	public int mRotSpeed = 90;
	/// <summary>
	/// Full width of the sight cone in degrees; CanSeeTarget accepts half of it to either side.
	/// SetEnemy overwrites the Inspector value, as it does for viewRange.
	/// </summary>
	public float viewAngle;
	public float viewRange;
	public float hearRange;
	/// <summary>
	/// Layers that Physics.Linecast in CanSeeTarget treats as blocking sight.
	/// </summary>
	public LayerMask blocksVision;
	private Transform mTransform;
	/// <summary>
	/// The player's theTarget child is used for distance, chasing, turning and the sight line;
	/// theTarget1 below is used only for the angle test.
	/// </summary>
	private Transform thePlayerTransform;
	private Transform theTarget1Transfrom;
	private NavMeshAgent mAgent;
	Animator mAnimator;
	AnimatorStateInfo stateInfo;
	public Transform theFirePositionTransform;
	/// <summary>
	/// Seconds since the last shot attempt, counted up only until it reaches OneShootTime.
	/// </summary>
	float theFireTime;
	public float OneShootTime = 1;
	/// <summary>
	/// True from Shoot raising the shoot bool until Update sees a shoot state playing.
	/// </summary>
	bool shootOn = false;

	/// <summary>
	/// Scales stats by wave with a multiplier: 0.6 below wave 4, 0.8 for waves 4 to 7, 1 for
	/// 31 to 42, 1.2 above 42, and 0.9 otherwise. For wave 10, hit percentage is
	/// (int)((15+6.5)*0.9) = 19.
	/// </summary>
	public void SetEnemy(int wave)
	{
		float multiplier = 0.9f;
		if (wave< 4)
		{
			multiplier = 0.6f;
		}
		else if (wave > 3 && wave < 8)
		{
			multiplier = 0.8f;
		}
		else if (wave > 30 && wave < 43)
		{
			multiplier = 1f;
		}
		else if(wave>42)
		{
			multiplier = 1.2f;
		}
		// At wave 20 the multiplier is 0.9, giving (int)((15+13)*0.9) = 25.
		gameObject.GetComponent<EnemyShoot>().SetHitPercentage((int)((15+wave *0.65f)*multiplier));
		// Start sets mapID just before it calls SetEnemy.
		if (mapID > 3)
		{
			// Maps above 3 use half the base damage: at wave 1 that is (int)(9*0.6) = 5 against
			// (int)(18*0.6) = 10.
			gameObject.GetComponent<EnemyShoot>().SetDamage((int)(9*multiplier));
		}
		else
		{
			gameObject.GetComponent<EnemyShoot>().SetDamage((int)(18*multiplier));
		}
		// The multiplier scales fullLife itself, so the life bar and hitPoints share one value: at
		// wave 1 both are (int)(101*0.6) = 60.
		fullLife = (int)((100 + wave) * multiplier);
		gameObject.GetComponent<EnemyDamageReceiver>().hitPoints = fullLife;
		// EnemyShoot.waitTime drops 0.04 per wave from 0.6 and is clamped at 0.1, which happens
		// from wave 13 on.
		float time = 0.6f - wave * 0.04f;
		if (time < 0.1f)
		{
			time = 0.1f;
		}
		gameObject.GetComponent<EnemyShoot>().waitTime = time;
		// Both values are truncated to whole numbers; at wave 2, (30+4)*0.6 gives a range of 20
		// and (35+2)*0.6 an angle of 22.
		viewRange = (int)((30 + wave * 2) * multiplier);
		viewAngle = (int)((35 + wave) *multiplier);
		// Shot interval drops 0.015 s per wave: about 2.05 s at wave 10, clamped to 0.5 s from
		// wave 114.
		OneShootTime = 2.2f - wave * 0.015f;
		if (OneShootTime < 0.5f)
		{
			OneShootTime = 0.5f;
		}
		// Turning toward the player starts inside this distance, while firing stays limited to the
		// fixed fireDistance of 15; wave 10 gives 60.
		rotateDistance = 30+wave*3;
		// Length of the stand phase after the strafe: about 9 s at wave 10, never below 2 s, which
		// is reached from wave 34.
		time = 12-0.3f*wave;
		if (time < 2)
		{
			time = 2;
		}
		standTimeDelay = time;
	}

	// Use this for initialization
	void Start ()
	{
		mTransform = gameObject.transform;

		// If no object carries the Player tag, the .transform access throws, so the player must
		// exist before any enemy starts.
		thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.FindChild("theTarget");
		theTarget1Transfrom = GameObject.FindGameObjectWithTag("Player").transform.FindChild("theTarget1");
		mAgent = mTransform.GetComponent<NavMeshAgent>();
		mAnimator = GetComponent<Animator>();
		theLevel = GameObject.FindGameObjectWithTag("Level").GetComponent<Level>();
		theLifeBarPosTransform = mTransform.FindChild("LifeBarPos");
		
		theOther0 = GameObject.Find("Target2").transform;
		theOther1 = GameObject.Find("Target1").transform;
		theOther2 = GameObject.Find("Target6").transform;
		theOther3 = GameObject.Find("Target5").transform;
		// Two nested coin flips give each of the four waypoints a one in four chance for the first
		// run.
		if (Random.Range(0, 2) == 0)
		{
			if (Random.Range(0, 2) == 0)
			{
				theOther = theOther0;
			}
			else
			{
				theOther = theOther1;
			}
		}
		else
		{
			if (Random.Range(0, 2) == 0)
			{
				theOther = theOther2;
			}
			else
			{
				theOther = theOther3;
			}
		}
		mAgent.SetDestination(theOther.position);
		dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);
		// Random.Range with ints excludes the upper bound, so the first waypoint run lasts 4 to 7
		// seconds; later cycles use 3 to 5.
		findOtherTime = Random.Range(4, 8);
		nowLevel = MyDefine.nowLevel;
		mapID = MyDefine.mapID;
		SetEnemy(nowLevel);
		// life starts equal to fullLife, so the ratio life / fullLife that Hit sends to the life
		// bar begins at 1.
		life = fullLife;
		gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
	}

	/// <summary>
	/// The agent halts 8 units short of the player when chasing, and 1 unit from a waypoint.
	/// </summary>
	int findPlayerStopDis = 8;
	int findOtherStopDis = 1;


	/// <summary>
	/// Each flag lets a phase run its setup on its first frame only; the restart branch of Update
	/// sets them all back to true.
	/// </summary>
	bool bStandFirst = true;
	bool bFindFirst = true;
	bool bFindTheOtherFirst = true;
	bool bCrouchFirst = true;
	bool bJumpFirst = true;
	/// <summary>
	/// The chase destination is refreshed at most every 0.5 s; the elapsed counter starts at the
	/// limit, so the first chase frame already sets one.
	/// </summary>
	float setDesTime = 0.5f;
	float setDesTimeElapse = 0.5f;
	int rotateDistance = 30;
	int fireDistance = 15;
	float temp;
	/// <summary>
	/// The stand phase crouches once at its start and stands up once at its midpoint; these flags
	/// keep each SetBool to a single frame.
	/// </summary>
	bool standCrouchFirst = true;
	bool standCrouchLast = true;
	void Update()
	{
		stateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
		// The shoot bool is cleared once a shoot state is playing, so the trigger is not held.
		if (shootOn)
		{
			if (
		 stateInfo.nameHash == Animator.StringToHash("Base Layer.runShoot") ||
		  stateInfo.nameHash == Animator.StringToHash("Base Layer.walkShoot") ||
		stateInfo.nameHash == Animator.StringToHash("Base Layer.crouch_shoot") ||
		stateInfo.nameHash == Animator.StringToHash("Base Layer.stand_shoot")
				)
			{
				mAnimator.SetBool("shoot", false);
				shootOn = false;
			}
		}
		// While dying, each die bool is cleared once its state is playing so the animation is not
		// retriggered, and Update returns before any AI runs.
		if (isDie)
		{
			if (stateInfo.nameHash == Animator.StringToHash("Base Layer.leftDie"))
			{
				mAnimator.SetBool("leftDie", false);
			}
			if (stateInfo.nameHash == Animator.StringToHash("Base Layer.backDie"))
			{
				mAnimator.SetBool("backDie", false);
			}
			if (stateInfo.nameHash == Animator.StringToHash("Base Layer.frontDie"))
			{
				mAnimator.SetBool("frontDie", false);
			}
			if (stateInfo.nameHash == Animator.StringToHash("Base Layer.rightDie"))
			{
				mAnimator.SetBool("rightDie", false);
			}
			return;
		}
		// The AI also halts once life is used up or while MyDefine.isStoped is set, which LevelUp
		// does.
		if (life <= 0 || MyDefine.isStoped)
		{
			return;
		}
		// theEnemyTime is the cycle clock. The branches below test it in order against
		// findOtherTime, crouchTime, findPlayerTime, jumpTime and standTime, each an absolute time
		// set in the first frame of the phase before it.
		theEnemyTime += Time.deltaTime;
		if (theFireTime < OneShootTime)
		{
			theFireTime += Time.deltaTime;
		}
		setDesTimeElapse += Time.deltaTime;
		// The animator's speed follows the agent's desired velocity every frame; some phases then
		// override it.
		mAnimator.SetFloat("speed", mAgent.desiredVelocity.magnitude);
		dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);
		// The agent runs at 8 when more than 20 units from the player and slows to 4 nearer in.
		if (dis > 20)
		{
			mAgent.speed = 8;
		}
		else
		{
			mAgent.speed = 4;
		}
		// Waypoint run: it lasts the full findOtherTime even if the agent arrives earlier.
		if (theEnemyTime < findOtherTime)
		{
			
			if (bFindTheOtherFirst)
			{
				
				mAgent.SetDestination(theOther.position);
				mAgent.stoppingDistance = findOtherStopDis;
				bFindTheOtherFirst = false;
				mAnimator.Play(Animator.StringToHash("Base Layer.run"));
				// The crouch phase ends 3 to 7 s later; with findOtherTime 5 and a roll of 6, it
				// ends at clock 11.
				crouchTime = findOtherTime + Random.Range(3, 8);
			}
			else
			{

			}
		}
		else if (theEnemyTime < crouchTime)
		{
			if (bCrouchFirst)
			{
				// ResetPath stops the agent in place for the crouch.
				mAgent.ResetPath();
				mAnimator.SetBool("isCrouch", true);
				mAnimator.SetBool("isReload", true);
				bCrouchFirst = false;
				// The chase gets a 100 s deadline, so it normally ends when the player is reached.
				findPlayerTime = crouchTime + 100;
			}
			else
			{
				// Turning and firing have separate ranges, so an enemy may face the player without
				// shooting.
				if (dis < rotateDistance)
				{
					RotateTo();
				}
				if (dis < fireDistance)
				{
					AimAt();
					if (theFireTime >= OneShootTime)
					{
						Shoot();
						theFireTime = 0f;
					}
				}
			}
		}
		else if (theEnemyTime < findPlayerTime)
		{
			// Re-paths toward the player no more often than setDesTime.
			if (setDesTimeElapse > setDesTime)
			{
				mAgent.SetDestination(thePlayerTransform.position);
				setDesTimeElapse = 0;
			}
			if (bFindFirst)
			{
				mAgent.stoppingDistance = findPlayerStopDis;
				mAnimator.SetBool("isCrouch", false);
				mAnimator.SetBool("isReload", false);
				mAnimator.SetFloat("speed", 0.4f);
				mAnimator.Play(Animator.StringToHash("Base Layer.run"));
				bFindFirst = false;
				// The strafe lasts 0.5 to 2 seconds; jumpTimeDelay is then halved, so
				// findPlayerTime + jumpTimeDelay is its midpoint.
				jumpTimeDelay = Random.Range(1, 5) * 0.5f;
				jumpTime = findPlayerTime + jumpTimeDelay;
				jumpTimeDelay *= 0.5f;
			}
			else
			{
				// Inside stoppingDistance + 1, which is 9 units, the clock jumps to
				// findPlayerTime, so the strafe starts next frame.
				if (dis <= mAgent.stoppingDistance+1)
				{
					theEnemyTime = findPlayerTime;
				}
				if (dis < rotateDistance)
				{
					RotateTo();
				}
				if (dis < fireDistance)
				{
					AimAt();
					if (theFireTime >= OneShootTime)
					{
						Shoot();
						theFireTime = 0f;
					}
				}
				else
				{

				}
			}
		}
		else if (theEnemyTime < jumpTime)
		{
			// The strafe moves the transform directly rather than through the agent, turning 120
			// degrees per second.
			mAnimator.SetFloat("speed", 0.4f);
			if (bJumpFirst)
			{
				bJumpFirst = false;
				// The stand phase spans standTimeDelay after the strafe and is crouched for its
				// first half; with 9 s, it is crouched from jumpTime to jumpTime + 4.5.
				standTime = jumpTime + standTimeDelay;
				standCrouchTime = jumpTime + standTimeDelay * 0.5f;
			}
			else
			{
				// Positive yaw at 5 units per second until the midpoint, then negative yaw at 6,
				// so the path bends one way and then back.
				if (theEnemyTime < findPlayerTime + jumpTimeDelay)
				{
					mTransform.Rotate(0, 120 * Time.deltaTime, 0);
					mTransform.Translate(Vector3.forward * 5 * Time.deltaTime);
				}
				else
				{
					mTransform.Rotate(0, -120 * Time.deltaTime, 0);
					mTransform.Translate(Vector3.forward * 6 * Time.deltaTime);
				}
			}
		}
		else if (theEnemyTime < standTime)
		{
			// The agent stops and the reload bool is raised once at the start of standing.
			if (bStandFirst)
			{
				bStandFirst = false;
				mAgent.ResetPath();
				mAnimator.SetBool("isReload", true);
			}
			else
			{
				if (theEnemyTime < standCrouchTime)
				{
					if (standCrouchFirst)
					{
						mAnimator.SetBool("isCrouch", true);
						standCrouchFirst = false;
					}
					else
					{

					}
				}
				else
				{
					if (standCrouchLast)
					{
						standCrouchLast = false;
						mAnimator.SetBool("isCrouch", false);
					}
				}
				if (dis < rotateDistance)
				{
					RotateTo();
				}
				if (dis < fireDistance)
				{
					AimAt();
					if (theFireTime >= OneShootTime)
					{
						// Shots only start from the idle stand or crouch state, so a shot does not
						// cut into a stance change or reload. Outside those states theFireTime
						// stays full, so the shot comes on the first idle frame in range.
						if (stateInfo.IsName("Base Layer.stand_idle") || stateInfo.IsName("Base Layer.crouch_idle"))
						{
							if (theFireTime >= OneShootTime)
							{
								Shoot();
								theFireTime = 0;
							}
							theFireTime = 0f;
						}
					}
				}
				
			}
		}
		else if (theEnemyTime > standTime)
		{
			// Restart: flags return to true, the next waypoint run lasts 3 to 5 s, and SetTheOther
			// picks its waypoint from the player's position.
			theEnemyTime = 0;
			bStandFirst = true;
			bFindFirst = true;
			bCrouchFirst = true;
			bFindTheOtherFirst = true;
			bJumpFirst = true;
			standCrouchFirst = true;
			standCrouchLast = true;
			findOtherTime = Random.Range(3, 6);
			mAnimator.SetBool("isReload", false);
			SetTheOther();
		}
	}

	/// <summary>
	/// Splits the map at x = -65 and z = -67 and picks one of two waypoints for the player's
	/// quarter, 50/50. A player at x 0, z -80 gets theOther1 or theOther3.
	/// </summary>
	private void SetTheOther()
	{
		
		if (thePlayerTransform.position.x > -65)
		{
			if (thePlayerTransform.position.z > -67)
			{
				if (Random.Range(0, 2) == 0)
				{
					theOther = theOther0;
				}
				else
				{
					theOther = theOther2;
				}
			}
			else
			{
				if (Random.Range(0, 2) == 0)
				{
					theOther = theOther1;
				}
				else
				{
					theOther = theOther3;
				}
			}
		}
		else
		{
			if (thePlayerTransform.position.z > -67)
			{
				if (Random.Range(0, 2) == 0)
				{
					theOther = theOther1;
				}
				else
				{
					theOther = theOther3;
				}
			}
			else
			{
				if (Random.Range(0, 2) == 0)
				{
					theOther = theOther0;
				}
				else
				{
					theOther = theOther2;
				}
			}
		}
	}

	/// <summary>
	/// Visibility is checked again when this runs; if the target is still seen, Attack is sent with
	/// true to this object's components and the gun flash is shown. ShootFalse does the same with
	/// false.
	/// </summary>
	public void ShootTrue()
	{
		if (CanSeeTarget())
		{
			SendMessage("Attack", true);
			shootEffect.GetComponent<EnemyGunEffect>().OneShow();
		}
	}

	public void ShootFalse()
	{
		if (CanSeeTarget())
		{
			SendMessage("Attack", false);
			shootEffect.GetComponent<EnemyGunEffect>().OneShow();
		}
	}
	public void NoShoot()
	{
	}

	/// <summary>
	/// Only raises the animator's shoot bool, and only when the target is visible; the Attack
	/// message itself comes from ShootTrue or ShootFalse.
	/// </summary>
	void Shoot()
	{
		if (CanSeeTarget())
		{
			mAnimator.SetBool("shoot", true);
			shootOn = true;
		}
	}

	void AimAt()
	{

	}

	/// <summary>
	/// Needs three things: dis under viewRange, the target within half of viewAngle of the gun's
	/// forward on the horizontal plane, and no blocksVision collider on the line from this object
	/// to theTarget. With viewAngle 40, the target must lie within 20 degrees.
	/// </summary>
	private bool CanSeeTarget()
	{
		//create a flag value to hold can see, and set it to false.
		bool canSee = false;
		//cast a vector from the game object to the target, cast a vector from the object to forward. 
		Vector2 targetDirection = new Vector2(theTarget1Transfrom.position.x - theFirePositionTransform.position.x , theTarget1Transfrom.position.z - theFirePositionTransform.position.z);
		Vector2 objectForward = new Vector2(theFirePositionTransform.forward.x, theFirePositionTransform.forward.z);
		//find the angle to the target. 
		float angleToTarget = Vector2.Angle(targetDirection, objectForward);
		//if the distance and angle are within range...
		if (dis < viewRange && Mathf.Abs(angleToTarget) < viewAngle / 2.0f)
		{
			//cast a line from the object to the target and check to see if it collides. 
			if (Physics.Linecast(transform.position, thePlayerTransform.position, blocksVision) == false)
			{
				//set the can see flag to true!
				canSee = true;
			}
		}
		//the can see flag has been possibly overwritten, so pass it back to the caller.
		return canSee;
	}

	/// <summary>
	/// Cycle clock in seconds; the restart branch sets it back to 0, and chase and arrival checks
	/// pull it forward.
	/// </summary>
	float theEnemyTime;

	/// <summary>
	/// LookAt is used only to read the yaw that faces the player; the rotation is then rebuilt as a
	/// yaw-only turn of at most mRotSpeed * deltaTime. MoveTowardsAngle takes the short way round,
	/// so from 350 to 10 it turns 20 degrees, not 340.
	/// </summary>
	void RotateTo()
	{
		Vector3 oldEulerAngles = mTransform.eulerAngles;
		mTransform.LookAt(thePlayerTransform);
		float targetAngle = mTransform.eulerAngles.y;
		float maxSpeed = mRotSpeed*Time.deltaTime;
		float newAngle = Mathf.MoveTowardsAngle(oldEulerAngles.y, targetAngle, maxSpeed);
		mTransform.eulerAngles = new Vector3(0, newAngle, 0);
	}

	public AudioClip dieSound;
	public AudioClip hitSound;

	Transform theOther0;
	Transform theOther1;
	Transform theOther2;
	Transform theOther3;

	/// <summary>
	/// Distance to the player's theTarget, refreshed each Update and also read by CanSeeTarget.
	/// </summary>
	float dis;

	Transform theOther;
	int nowLevel;
	int mapID;
	bool isDie = false;
	public static int headShooteNum = 0;
	private Level theLevel;
	public GameObject shootEffect;
	public int fullLife;
	/// <summary>
	/// Replaced by fullLife in Start; Hit subtracts from it.
	/// </summary>
	float life = 100f;
	Transform theLifeBarPosTransform;
	
	/// <summary>
	/// The life bar gets the fraction left before the hit and the fraction this hit removes, then
	/// life drops. With fullLife 60, life 60 and cut 20, that is 1 and 0.33, leaving 40. Hit does
	/// not call Die; life at or below 0 only stops the AI in Update.
	/// </summary>
	void Hit(float cut)
	{

		gameObject.audio.PlayOneShot(hitSound);
		theLevel.SetEnemyLifeBar(life / fullLife, cut/ fullLife, theLifeBarPosTransform);
		life -= cut;
	}

	#region ÇÐ»»¹Ø¿¨²¿·Ö

	/// <summary>
	/// Stops the game and broadcasts GameOver through the player's hierarchy. For maps 1 to 3 it
	/// unlocks the next level only if the saved value, default 1, equals this level and the level
	/// is below 45. Saved 7 on level 7 becomes 8, level 45 stays 45, and replaying level 3 with 7
	/// saved changes nothing.
	/// </summary>
	void LevelUp()
	{
		MyDefine.isStoped = true;
		GameObject.FindGameObjectWithTag("Player").BroadcastMessage("GameOver");
		if (mapID == 1)
		{
			if (PlayerPrefs.GetInt("blockIDMap1", 1) == nowLevel)
			{
				if (nowLevel < 45)
				{
					PlayerPrefs.SetInt("blockIDMap1", nowLevel + 1);
				}
			}
		}
		else if (mapID == 2)
		{
			if (PlayerPrefs.GetInt("blockIDMap2", 1) == nowLevel)
			{
				if (nowLevel < 45)
				{
					PlayerPrefs.SetInt("blockIDMap2", nowLevel + 1);
				}
			}
		}
		else if (mapID == 3)
		{
			if (PlayerPrefs.GetInt("blockIDMap3", 1) == nowLevel)
			{
				if (nowLevel < 45)
				{
					PlayerPrefs.SetInt("blockIDMap3", nowLevel + 1);
				}
			}
		}
		Level.theLevel.isLevelUp = true;
	}
	#endregion
	/// <summary>
	/// Scores 150 and shows l3 when damage exceeds 1000, otherwise 100 and l1. Each of the four die
	/// bools has a one in four chance.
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
		// enemyNumNow is shared by every Enemy and is only decremented here.
		enemyNumNow--;
		mAgent.Stop();
		// The object is destroyed 5 s later, leaving time for the die animation.
		Destroy(gameObject, 5);
		// The level ends when both this counter and Zombie's are at or below zero and Level
		// reports that every enemy has appeared; maps 1 to 3 advance, others show the buy panel.
		if(enemyNumNow<=0 && Zombie.enemyNumNow<=0 && Level.theLevel.isEnemyAllAppear)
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
		// The score label appears one unit above the enemy.
		ScoreLabel.theScoreLabel.Show(mTransform.position + new Vector3(0, 1, 0), name);
	}

	public static int enemyNumNow = 0;

	/// <summary>
	/// Phase deadlines, all absolute values of theEnemyTime.
	/// </summary>
	float findOtherTime;
	float crouchTime;
	float findPlayerTime;
	float jumpTime;
	/// <summary>
	/// After halving, the offset from findPlayerTime to the strafe's turning point.
	/// </summary>
	float jumpTimeDelay;
	float standTime;
	float standTimeDelay;
	float standCrouchTime;
}
