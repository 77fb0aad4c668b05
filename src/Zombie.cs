/*
 * Enemy AI driven by a NavMeshAgent and an Animator. Start picks one of four named targets, then
 * derives its stats from the current level through SetEnemy. Each Update maps the animator state
 * to animateID and then advances a cycle on theEnemyTime: head to the chosen target until
 * findOtherTime, chase the player until findPlayerTime, then stand and attack in range until
 * standTime, after which the clock resets. Hit lowers life and updates the shared life bar. Die
 * scores the kill and, when no enemies remain and all have spawned, ends the level or shows the
 * buy panel.
 */
using UnityEngine;

public class Zombie : MonoBehaviour
{
    private Transform mTransform;
    public int mRotSpeed = 90;
    private Transform thePlayerTransform;
    private NavMeshAgent mAgent;
    private Animator mAnimator;
    private AnimatorStateInfo stateInfo;
    public float OneShootTime = 1f;
    private float theFireTime = 0f;
    private float findOtherTime;
    private float findPlayerTime;
    private float standTime;
    private float standTimeDelay;
    private float life = 100f;
    private int damage = 20;
    private int fireDistance = 2;
    private bool bStandFirst = true;
    private bool bFindFirst = true;
    private bool bFindTheOtherFirst = true;
    private float temp = 0f;
    private float dis;
    private float stopDis=1.5f;
    private float theEnemyTime;
    private Transform theOther0;
    private Transform theOther1;
    private Transform theOther2;
    private Transform theOther3;
    private Transform theOther;

    private int nowLevel;
    private int mapID;

    public AudioClip dieSound;
    public AudioClip hitSound;
    public AudioClip attackSound;
    public AudioClip walkSound;
    public AudioClip runSound;

    private bool isDie;
    public static int enemyNumNow=0;

    public static int headShooteNum;

    private Level theLevel;

    public int fullLife;

    private bool shootOn;

    private Transform theLifeBarPosTransform;

    private int animateID;

    /// <summary>
    /// Waves 8 to 30 keep the 0.9 default. Wave 10 gives damage 20*0.9 = 18, life 200*0.9 = 180,
    /// attack interval 2.05 s and stand time 2.5 s. Wave 1 gives damage 6 and life 66.
    /// </summary>
    public void SetEnemy(int wave)
    {
        float multiplier=0.9f;
        if (wave < 4)
            multiplier = 0.6f;
        else if (wave > 3 && wave < 8)
            multiplier = 0.8f;
        else if (wave > 30 && wave < 43)
            multiplier = 1.0f;
        else if (wave > 42)
            multiplier = 1.2f;
        damage = (int)((10 + wave) * multiplier);
        fullLife=(int)((100+wave*10)*multiplier);
        // Life is capped at 300, e.g. wave 43 would give 530*1.2 = 636.
        if (fullLife > 300)
            fullLife = 300;
        gameObject.GetComponent<EnemyDamageReceiver>().hitPoints = fullLife;
        // The interval reaches its 0.5 s floor from wave 114, and the stand time reaches its floor
        // from wave 50.
        OneShootTime = 2.2f-wave*0.015f;
        if (OneShootTime < 0.5f)
            OneShootTime = 0.5f;
        float time = 3f - 0.05f * wave;
        if (time < 0.5f)
            time = 0.5f;
        standTimeDelay = time;
    }
    void Start()
    {
        mTransform = gameObject.transform;
        // Distances and attacks aim at the "theTarget" child of the Player-tagged object, not the
        // root.
        thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.FindChild("theTarget");
        mAgent = mTransform.GetComponent<NavMeshAgent>();
        // The same stoppingDistance is later used, plus 0.1, to detect reaching the player.
        mAgent.stoppingDistance = stopDis;
        mAnimator = GetComponent<Animator>();
        theLevel = GameObject.FindGameObjectWithTag("Level").GetComponent<Level>();
        theLifeBarPosTransform = mTransform.FindChild("LifeBarPos");
        {
            theOther0 = GameObject.Find("Target2").transform;
            theOther1 = GameObject.Find("Target1").transform;
            theOther2 = GameObject.Find("Target6").transform;
            theOther3 = GameObject.Find("Target5").transform;
            // Two coin flips give each of the four targets an equal chance.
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
            // The integer Random.Range excludes its maximum, so this is 4 to 7 seconds.
            findOtherTime = Random.Range(4, 8);
        }
        nowLevel = MyDefine.nowLevel;
        mapID = MyDefine.mapID;
        SetEnemy(nowLevel);
        // Life starts at fullLife only after SetEnemy has computed it.
        life = fullLife;
        gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
    }
    void Update()
    {
        // States not listed leave animateID at its previous value.
        stateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.nameHash == Animator.StringToHash("Base Layer.attack"))
        {
            animateID = 4;
        }
        else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.stand_idle"))
        {
            animateID = 1;
        }
        else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.stand_walk"))
        {
            animateID = 2;
        }
        else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.run"))
        {
            animateID = 3;
        }
        else if (stateInfo.nameHash == Animator.StringToHash("Base Layer.attacked"))
        {
            animateID = 5;
        }
        // The shoot bool and flag are cleared once the attack state has been entered.
        if (shootOn)
        {
            if (animateID == 4)
            {
                mAnimator.SetBool("shoot", false);
                shootOn = false;
            }
        }
        // Once dead, the die bool is cleared after its state is entered so the animation does not
        // restart, and all AI is skipped.
        if (isDie)
        {
            if (stateInfo.nameHash == Animator.StringToHash("Base Layer.dieA"))
            {
                mAnimator.SetBool("dieA", false);
            }
            if (stateInfo.nameHash == Animator.StringToHash("Base Layer.dieB"))
            {
                mAnimator.SetBool("dieB", false);
            }
            return;
        }
        if (life <= 0)
            return;
        if (MyDefine.isStoped)
            return;
        theEnemyTime += Time.deltaTime;
        if (theFireTime < OneShootTime)
        {
            theFireTime += Time.deltaTime;
        }
        // The animator speed comes from the agent's desired velocity.
        mAnimator.SetFloat("speed", mAgent.desiredVelocity.magnitude);
        dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);

        // Farther zombies move faster: beyond 20 units 8, beyond 5 units 4, otherwise 2.
        if (dis > 20)
        {
            mAgent.speed = 8;
        }
        else if (dis > 5)
        {
            mAgent.speed = 4;
        }
        else
        {
            mAgent.speed = 2;
        }

        // Target phase: the destination is set once, after any attack clip has finished
        // (normalizedTime at least 1). The chase window is 15 to 19 seconds beyond findOtherTime.
        if (theEnemyTime < findOtherTime)
        {
            if (bFindTheOtherFirst)
            {
                if (animateID == 4)
                {
                    if (stateInfo.normalizedTime >= 1.0)
                    {
                        mAgent.SetDestination(theOther.position);
                        bFindTheOtherFirst = false;
                        findPlayerTime = findOtherTime + Random.Range(15, 20);
                    }
                }
                else
                {
                    mAgent.SetDestination(theOther.position);
                    bFindTheOtherFirst = false;
                    findPlayerTime = findOtherTime + Random.Range(15, 20);
                }
            }
        }
        else if (theEnemyTime < findPlayerTime)
        {
            // Chase phase: the player's position is re-targeted every frame, again waiting out an
            // attack clip.
            if (animateID == 4)
            {
                if (stateInfo.normalizedTime >= 1.0)
                {
                    mAgent.SetDestination(thePlayerTransform.position);
                }
            }
            else
            {
                mAgent.SetDestination(thePlayerTransform.position);
            }

            // The first chase frame fixes when standing ends. Later frames within 1.6 units jump
            // the clock to findPlayerTime to start standing early.
            if (bFindFirst)
            {
                bFindFirst = false;
                standTime = findPlayerTime + standTimeDelay;
            }
            else
            {
                if (dis <= mAgent.stoppingDistance+0.1f)
                {
                    theEnemyTime = findPlayerTime;
                    mAnimator.SetBool("run", false);
                    mAnimator.SetFloat("speed", 0.0f);
                }
            }
        }
        else if (theEnemyTime < standTime)
        {
            // Stand phase: the path is cleared once. Afterwards, within 2 units the zombie turns
            // and attacks whenever the fire timer has reached OneShootTime.
            if (bStandFirst)
            {
                bStandFirst = false;
                mAgent.ResetPath();
            }
            else
            {
                if (dis < fireDistance)
                {
                    RotateTo();
                    if (theFireTime >= OneShootTime)
                    {
                        Shoot();
                        theFireTime = 0f;
                    }
                }
            }
        }
        else if (theEnemyTime > standTime)
        {
            mAgent.ResetPath();
            mAnimator.SetBool("shoot", false);
            theEnemyTime = 0.0f;
            findOtherTime = 0f;
            findPlayerTime = findOtherTime + Random.Range(15, 20);
            bStandFirst = true;
            bFindFirst = true;
            animateID = 0;
        }
    }
    /// <summary>
    /// Picks two of the four targets by which side of x = -65 and z = -67 the player is on, then
    /// chooses between them by coin flip.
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
    public void PlayWlakSound()
    {
    }
    public void PlayRunSound()
    {
    }
    public void ShootTrue()
    {
        // Distance is checked again when this runs, so a player who has stepped out of range takes
        // no damage.
        if (Vector3.Distance(mTransform.position, thePlayerTransform.position) < fireDistance)
        {
            thePlayerTransform.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void ShootFalse()
    {
    }
    void Shoot()
    {
        // Update clears the shoot bool and shootOn once the attack state is entered.
        mAnimator.SetBool("shoot", true);
        audio.PlayOneShot(attackSound);
        shootOn = true;
    }
    void RotateTo()
    {
        Vector3 oldEulerAngles = mTransform.eulerAngles;
        // LookAt is used only to read the yaw toward the player. The turn is then limited to
        // mRotSpeed degrees per second, about 1.5 degrees per frame at 90 and 60 fps, with pitch
        // and roll zeroed.
        mTransform.LookAt(thePlayerTransform);
        float targetAngle = mTransform.eulerAngles.y;
        float rotAngle = mRotSpeed * Time.deltaTime;

        float toAngle = Mathf.MoveTowardsAngle(oldEulerAngles.y, targetAngle, rotAngle);
        mTransform.eulerAngles = new Vector3(0, toAngle, 0);
    }
    void Hit(float cut)
    {
        audio.PlayOneShot(hitSound);
        // The bar receives the fraction before damage and the cut fraction, e.g. 180/180 and
        // 45/180 give 1.0 and 0.25. Hit never calls Die; life at or below 0 only halts Update.
        theLevel.SetEnemyLifeBar(life / fullLife, cut / fullLife, theLifeBarPosTransform);
        life -= cut;
    }
    private void LevelUp()
    {
        MyDefine.isStoped = true;
        GameObject.FindGameObjectWithTag("Player").BroadcastMessage("GameOver");
        if (mapID == 1)
        {
            // The next level is unlocked only when this level is the highest unlocked, and never
            // beyond 45.
            if (PlayerPrefs.GetInt("blockIDMap1",1) == nowLevel)
            {
                if(nowLevel<45)
                PlayerPrefs.SetInt("blockIDMap1", nowLevel + 1);
            }
        }
        else if (mapID == 2)
        {
            if (PlayerPrefs.GetInt("blockIDMap2",1) == nowLevel)
            {
                if(nowLevel<45)
                PlayerPrefs.SetInt("blockIDMap2", nowLevel + 1);
            }
        }
        Level.theLevel.isLevelUp = true;
    }
    void Die(int damage)
    {
        audio.PlayOneShot(dieSound);
        mAnimator.SetFloat("speed", 0.0f);
        // This damage is the parameter, not the zombie's attack damage. A hit above 1000 scores
        // 150 with label "l3", otherwise 100 with "l1".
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
            mAnimator.SetBool("dieA", true);
        }
        else
        {
            mAnimator.SetBool("dieB", true);
        }
        isDie = true;
        enemyNumNow--;

        mAgent.Stop();
        // The delayed destroy leaves five seconds for the death animation.
        Destroy(gameObject, 5f);
        
        // The level ends only when both this count and Enemy's static count reach zero and every
        // enemy has appeared.
        if (enemyNumNow<=0 && Enemy.enemyNumNow<=0 && Level.theLevel.isEnemyAllAppear)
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
        // The label appears one unit above the zombie's position.
        ScoreLabel.theScoreLabel.Show(mTransform.position + new Vector3(0, 1f, 0), name);
    }
}
