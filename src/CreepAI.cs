/*
 * Drives one melee creature that idles until the player (TheDest) comes within half the global
 * detect range or it takes damage, then chases on a NavMeshAgent. It punches or roars while the
 * player's area trigger overlaps it. Update reads flags that the trigger callbacks and coroutines
 * set: AttackTrigger from the player area, HittingShield from a shield, and StatusCheck, where 0
 * allows movement and attacks, 5 marks a knockback and 9 marks death. Damage sources only lower
 * EnemyHealth; Update notices a value at or below zero and starts the death coroutine, which
 * grants experience and kill counts and shows the item object. Knockback stops all running
 * coroutines, including an attack, footstep or ice slow, before playing a hit reaction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class CreepAI : MonoBehaviour
{

    /// <summary>
    /// Base health before Start scales it by difficulty; Update also compares it against 50 to pick
    /// the walk clip.
    /// </summary>
    public int EnemyHealth = 900;
    public int EnemyExp = 90;

    public GameObject TheDest;
    /// <summary>
    /// Each is added to the matching area manager's creep counter when this creature dies.
    /// </summary>
    public int ForestKill, AshlandsKill, NekroGateKill, AbandonedCityKill;


    [SerializeField] ParticleSystem HitParticle;
    [SerializeField] ParticleSystem MSParticle;
    [SerializeField] ParticleSystem FFParticle;

    float TheDistance;
    /// <summary>
    /// HealthCheck holds the scaled starting health so Update can wake the creature on any damage;
    /// StatusCheck is 0 when free to act, 5 during knockback and 9 once dead.
    /// </summary>
    int HealthCheck, StatusCheck;
    float acceleration;
    int DeathGen,parryGen,DamSoundGen;


    public AudioSource ParryImpact1, ParryImpact2, ParryImpact3, ParryImpact4;
    public AudioSource ImpactEnemy1, ImpactEnemy2, ImpactEnemy3, ImpactEnemy4, ImpactEnemy5, ImpactEnemy6;
    public AudioSource SlashEnemy1, SlashEnemy2, SlashEnemy3, SlashEnemy4, SlashEnemy5, SlashEnemy6;
    public AudioSource SkSwordSwipe,SkMagicHit,SkMagicSwordHit;
    public AudioSource SwampyDie1, SwampyRoar1,SwampyRoar2;
    public AudioSource FireDamage;
    public AudioSource IceDamage;
    public GameObject TheEnemy, BonePart,BoneHold;

    public GameObject SkCollider, SwingBox;

    bool IsAlert;
    NavMeshAgent TheAgent;
    /// <summary>
    /// AttackTrigger is set while the player's area overlaps and IsAttacking while InflictDamage
    /// runs, so Update starts at most one attack at a time.
    /// </summary>
    bool AttackTrigger, IsAttacking;
    /// <summary>
    /// Keeps the last attack choice; a roar (4 or 5) limits the next pick to punches.
    /// </summary>
    int AttackGen;
    /// <summary>
    /// doIdle makes the idle pose be chosen once; idleGen (1 to 4) also decides whether waking is
    /// instant or goes through a get-up clip.
    /// </summary>
    bool doIdle;
    int idleGen;

    float TargetDistance;

    int KnockBackGen;

    /// <summary>
    /// True while a shield trigger overlaps; punches then send a block signal instead of opening
    /// SwingBox.
    /// </summary>
    bool HittingShield;

    public GameObject ItemSpawn;

    public GameObject IceSlowEffect;

    /// <summary>
    /// True while the ice slow is applied; it also doubles the footstep interval.
    /// </summary>
    bool iceEffect;


    int stepGen;
    /// <summary>
    /// doingStep is true while a footstep coroutine waits; stepActive turns footsteps off during
    /// attacks, knockback and death.
    /// </summary>
    bool doingStep, stepActive;

    /// <summary>
    /// Set by the WaterWalk trigger to choose water footstep sounds.
    /// </summary>
    bool inWater;
    public AudioSource EnemyStep1, EnemyStep2, EnemyStep3, EnemyStep4, EnemyStep5;
    public AudioSource WaterStep1, WaterStep2, WaterStep3, WaterStep4, WaterStep5;



    /// <summary>
    /// Caches the agent, faces the target and scales health: with the default 900, level 1 gives
    /// 450, level 2 gives 1800, level 3 gives 3600, and any other level keeps 900.
    /// </summary>
    void Start()
    {
        TheAgent = GetComponent<NavMeshAgent>();
        transform.LookAt(TheDest.transform);

        if (GlobalStats.DifficultyLvl == 1)
        {
            EnemyHealth /= 2;
        }
        if (GlobalStats.DifficultyLvl == 2)
        {
            EnemyHealth *= 2;
        }
        if (GlobalStats.DifficultyLvl == 3)
        {
            EnemyHealth *= 4;
        }

        // Taken after scaling, so the scaling itself does not count as damage in Update.
        HealthCheck = EnemyHealth;

    }
    /// <summary>
    /// Runs the dormant and wake logic, then chase, attack and footsteps while alert and unpaused,
    /// then the death check.
    /// </summary>
    void Update()
    {
        TheDistance = Vector3.Distance(transform.position, TheDest.transform.position);

        if (IsAlert == false)
        {
            if (StatusCheck == 0)
            {
                // Holds the agent in place while dormant, but not during knockback or death.
                TheAgent.SetDestination(transform.position);
            }

            if (doIdle == false)
            {
                // Random.Range with ints excludes the maximum, so this picks 1 to 4.
                idleGen = Random.Range(1, 5);
                if (idleGen == 1)
                {
                    TheEnemy.GetComponent<Animation>().Play("Swampy_Idle1");
                }
                if (idleGen == 2)
                {
                    TheEnemy.GetComponent<Animation>().Play("Swampy_Idle2");
                }
                if (idleGen == 3)
                {
                    TheEnemy.GetComponent<Animation>().Play("Swampy_Idle3");
                }
                if (idleGen == 4)
                {
                    TheEnemy.GetComponent<Animation>().Play("Swampy_Idle4");
                }
                doIdle = true;
            }





            // Integer division: a detect range of 15 gives 7.
            int TheCheckDist = GlobalStats.EnemyDetectRange / 2;

            if (TheDistance < TheCheckDist)
            {
                // Idles 1 and 2 wake at once; idles 3 and 4 play a get-up clip first and become
                // alert 2.3 seconds later.
                if (idleGen <= 2)
                {
                    IsAlert = true;
                    stepActive = true;
                }
                else
                {
                    StartCoroutine(EnemyGetUpIdle());
                }
            }
            // Any hit before waking moves health off the snapshot and wakes the creature even when
            // out of range.
            if (HealthCheck != EnemyHealth)
            {
                if (idleGen <= 2)
                {
                    IsAlert = true;
                    stepActive = true;
                }
                else
                {
                    StartCoroutine(EnemyGetUpIdle());
                }
            }
        }

        // While paused, the else branch holds the agent still unless it is in knockback or dead.
        if (PauseMenu1.PauseMenuActive == false && IsAlert == true)
        {
            // Only one footstep coroutine runs at a time; it clears doingStep when it finishes.
            if (stepActive == true && doingStep == false && StatusCheck == 0)
            {
                StartCoroutine(AmbientSoundEvent());
                doingStep = true;
            }

            if (AttackTrigger == false && IsAttacking == false && StatusCheck == 0)
            {
                // Stops steering once within one unit of the target.
                if (TheDistance > 1)
                {
                    TheAgent.SetDestination(TheDest.transform.position);
                }


                // Below 50 health the second walk clip plays.
                if (EnemyHealth >= 50)
                {
                    TheEnemy.GetComponent<Animation>().Play("Swampy_Walk1");
                }
                if (EnemyHealth < 50)
                {
                    TheEnemy.GetComponent<Animation>().Play("Swampy_Walk2");
                }

            }

            if (AttackTrigger == true && IsAttacking == false && StatusCheck == 0)
            {
                // Stops moving and starts one attack; InflictDamage sets IsAttacking at once, so
                // the next frame does not start another.
                TheAgent.SetDestination(transform.position);
                StartCoroutine(InflictDamage());
            }
        }
        else
        {
            if (StatusCheck == 0)
            {
                TheAgent.SetDestination(transform.position);
            }

        }


        // Death waits for StatusCheck 0, so a killing blow during knockback takes effect once
        // KnockBackDelay resets it about half a second later; StatusCheck 9 then prevents a second
        // start.
        if (EnemyHealth <= 0 && StatusCheck == 0)
        {
            StopAllCoroutines();
            StartCoroutine(DeathofEnemy());
        }
    }

    /// <summary>
    /// Always subtracts the bash damage, and unless already dead cancels the current attack and
    /// every other coroutine, shows the hit particle, sets Swing1HSword.BashImpactCk and starts a
    /// knockback.
    /// </summary>
    void BashEnemy(int KnockBackDamage)
    {
        EnemyHealth -= KnockBackDamage;

        if (StatusCheck != 9)
        {
            // Stopping all coroutines also ends a running ice slow or footstep; KnockBackDelay
            // restores speed and step state.
            StopAllCoroutines();
            IsAttacking = false;
            AttackTrigger = false;
            HitParticle.Play();
            Swing1HSword.BashImpactCk = true;
            StartCoroutine(KnockBackDelay());


        }



    }



    /// <summary>
    /// Acts on the tag of whatever enters: the player area arms an attack, water switches
    /// footsteps, and each player weapon tag plays its sound or effect and subtracts its damage.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Not armed during an attack or knockback; OnTriggerStay arms it again once the attack
        // ends.
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;


        }



        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = true;
        }



        if (other.gameObject.tag == "KnockbackArea")
        {
            // Picks one of four parry sounds, 1 to 4.
            parryGen = Random.Range(1, 5);
            if (parryGen == 1)
            {
                ParryImpact1.Play();
            }
            if (parryGen == 2)
            {
                ParryImpact2.Play();
            }
            if (parryGen == 3)
            {
                ParryImpact3.Play();
            }
            if (parryGen == 4)
            {
                ParryImpact4.Play();
            }
            // Knockback and dash hits deal the global bonus and interrupt the creature unless it
            // is dead.
            EnemyHealth -= GlobalStats.KnockbackBonus;

            if (StatusCheck != 9)
            {
                StopAllCoroutines();

                IsAttacking = false;


                StartCoroutine(KnockBackDelay());
            }
        }

        if (other.gameObject.tag == "Dash")
        {
            parryGen = Random.Range(1, 5);
            if (parryGen == 1)
            {
                ImpactEnemy1.Play();
            }
            if (parryGen == 2)
            {
                ImpactEnemy2.Play();
            }
            if (parryGen == 3)
            {
                ImpactEnemy3.Play();
            }
            if (parryGen == 4)
            {
                ImpactEnemy4.Play();
            }
            EnemyHealth -= GlobalStats.KnockbackBonus;

            if (StatusCheck != 9)
            {
                StopAllCoroutines();

                IsAttacking = false;


                StartCoroutine(KnockBackDelay());
            }
        }


        if (other.gameObject.tag == "PlayerWeaponDamage")
        {

            // For character 6 holding weapon 1, each hit has a 1 in 4 chance (rand of 1 out of 1
            // to 4) to add MagicDamage to the player's health.
            if (CharacterConfig.CharacterInPlay == 6)
            {
                if (WeaponSwap.WeaponEquip == 1)
                {


                    int rand = Random.Range(1, 5);

                    if (rand == 1)
                    {
                        GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                    }
                }
            }


            StartCoroutine(SlashHitPlay());


            HitParticle.Play();

            // Health has no lower bound here and may go negative; Update only checks for at or
            // below zero.
            EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;

        }


        if (other.gameObject.tag == "BoltDamage")
        {

            // Same chance of healing the player as the weapon branch above.
            if (CharacterConfig.CharacterInPlay == 6)
            {
                if (WeaponSwap.WeaponEquip == 1)
                {


                    int rand = Random.Range(1, 5);

                    if (rand == 1)
                    {
                        GlobalHealth.CurrentHealth += GlobalStats.MagicDamage;
                    }
                }
            }


            StartCoroutine(ImpactHitPlay());


            HitParticle.Play();

            EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;

        }





        if (other.gameObject.tag == "MagicBall")  //player weapon
        {
            SkMagicHit.Play();
            // This tag always deals a fixed 20.
            EnemyHealth -= 20;

        }

        if (other.gameObject.tag == "MagicBallP")  //player weapon
        {
            SkMagicHit.Play();

            // Weapon 4 deals the total base damage; any other weapon deals MagicDamage.
            if (WeaponSwap.WeaponEquip == 4)
            {
                EnemyHealth -= GlobalStats.TotalWeaponBaseDamage;
            }
            else
            {
                EnemyHealth -= GlobalStats.MagicDamage;
            }
        }

        if (other.gameObject.tag == "GhostMagicBall")  //player weapon
        {
            SkMagicHit.Play();
            EnemyHealth -= GhostMagic.GhostMagicDmg;

        }


        if (other.gameObject.tag == "Explosion") //player weapon
        {

            // Weapon 3 uses the crossbow's explosion damage. Any other explosion deals MagicDamage
            // plus 10.
            if (WeaponSwap.WeaponEquip == 3)
            {

                StartCoroutine(ImpactHitPlay());

                EnemyHealth -= FireCrossbow.ExplosionDamage;
            }
            else
            {

                int ExplosionDamage = GlobalStats.MagicDamage + 10;

                EnemyHealth -= ExplosionDamage;





            }



        }

        if (other.gameObject.tag == "Fireball") //player weapon
        {

            FireDamage.pitch = Random.Range(.95f, 1f);
            FireDamage.Play();

            FFParticle.Play();
            StartCoroutine(ImpactHitPlay());
            // Weapon 5 uses SwingSword.FireballDamage; any other weapon deals MagicDamage.
            if (WeaponSwap.WeaponEquip == 5)
            {
                EnemyHealth -= SwingSword.FireballDamage;
            }
            else
            {
                EnemyHealth -= GlobalStats.MagicDamage;
            }

        }
        if (other.gameObject.tag == "Axe") //player weapon
        {
            HitParticle.Play();
            StartCoroutine(ImpactHitPlay());
            EnemyHealth -= ThrowAxe.BaseDamage;
        }



        if (other.gameObject.tag == "IceMagic") //player weapon
        {

            HitParticle.Play();
            StartCoroutine(ImpactHitPlay());
            IceDamage.pitch = Random.Range(.95f, 1f);
            IceDamage.Play();

            // Ice deals MagicDamage plus 5, e.g. 20 gives 25, then slows the creature for 10
            // seconds.
            int IceManDamage = GlobalStats.MagicDamage + 5;
            EnemyHealth -= IceManDamage;

            StartCoroutine(SlowDownEnemyOnce());

        }


        if (other.gameObject.tag == "MagicSwordP") //player weapon
        {
            SkMagicSwordHit.pitch = Random.Range(.95f, 1f);
            SkMagicSwordHit.Play();
            MSParticle.Play();
            EnemyHealth -= GhostWeapons.GhostMeleeDmg;



        }

        if (other.gameObject.tag == "TobiasWeapon") //player weapon
        {
            // The range is 1 to 100, so 25 or below gives a 25 percent chance of the ice slow;
            // this tag deals no health damage here.
            int RandNum = Random.Range(1, 101);
            if (RandNum <= 25)
            {
                IceDamage.pitch = Random.Range(.95f, 1f);
                IceDamage.Play();

                StartCoroutine(SlowDownEnemyOnce());
            }


        }

    }


    /// <summary>
    /// Keeps the attack armed while the player stays in range, so the next attack begins as soon as
    /// IsAttacking clears.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea" && IsAttacking == false && StatusCheck == 0)
        {
            AttackTrigger = true;


        }

        if (other.gameObject.tag == "Shield")
        {
            // HitShieldCheck clears the flag after one second and the next stay frame sets it
            // again, so it stays mostly true while the shield overlaps.
            if (HittingShield == false)
            {
                StartCoroutine(HitShieldCheck());
                HittingShield = true;
            }

        }




    }



    /// <summary>
    /// Clears the flags set on enter and stay when the matching collider leaves.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerArea")
        {
            AttackTrigger = false;
        }


        if (other.gameObject.tag == "Shield")
        {
            HittingShield = false;
        }




        if (other.gameObject.tag == "WaterWalk")
        {
            inWater = false;
        }

    }










    ////////////////////////////////////////




    IEnumerator InflictDamage()
    {
        // Plays one attack: stops every clip, chooses a punch or roar and waits 0.3 s, then a
        // punch opens SwingBox for 0.1 s unless a shield is in the way; either attack ends about
        // 1.2 s after it starts.
        if (StatusCheck == 0)
        {

            // Footsteps pause during the attack.
            stepActive = false;

            IsAttacking = true;
            /////Stop every animation.
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle1");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle2");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle3");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle4");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Roar1");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Roar2");

            TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch1");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch2");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch3");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk1");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk2");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk3");

            TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle3-GetUp");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle4-GetUp");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Get-damage1");
            TheEnemy.GetComponent<Animation>().Stop("Swampy_Get-damage2");


            ///////////////gets random attack


            if (AttackGen >= 4)
            {
                // After a roar only punches 1 to 3 can follow, otherwise 1 to 5, so two roars
                // never come in a row; AttackGen starts at 0, allowing any first attack.
                AttackGen = Random.Range(1, 4);
            }
            else
            {
                AttackGen = Random.Range(1, 6);
            }


            if (AttackGen == 1)
            {
                TheEnemy.GetComponent<Animation>().Play("Swampy_Punch1");
            }
            if (AttackGen == 2)
            {
                TheEnemy.GetComponent<Animation>().Play("Swampy_Punch2");
            }
            if (AttackGen == 3)
            {
                TheEnemy.GetComponent<Animation>().Play("Swampy_Punch3");
            }
            if (AttackGen == 4)
            {
                TheEnemy.GetComponent<Animation>().Play("Swampy_Roar1");
            }
            if (AttackGen == 5)
            {
                TheEnemy.GetComponent<Animation>().Play("Swampy_Roar2");
            }








            yield return new WaitForSeconds(.3f);



            if (AttackGen <= 3) //punch attacks
            {
                SkSwordSwipe.pitch = Random.Range(.6f, 1f);
                SkSwordSwipe.Play();

                // If the player has died the flags are not reset, so IsAttacking stays true and
                // Update starts no further attack.
                if (GlobalHealth.PlayerDied == false)
                {

                    if (StatusCheck == 0)
                    {
                        yield return new WaitForSeconds(.1f);
                        if (HittingShield == true)
                        {
                            // A shield in contact turns the punch into a block signal for
                            // ShieldManager, and SwingBox stays closed.
                            ShieldManager.ShieldBlock = true;
                        }
                        else
                        {
                            // SwingBox is open for 0.1 s; KnockBackDelay also closes it if the
                            // attack is interrupted in between.
                            SwingBox.GetComponent<BoxCollider>().enabled = true;
                            yield return new WaitForSeconds(.1f);
                            SwingBox.GetComponent<BoxCollider>().enabled = false;
                        }
                    }
                    yield return new WaitForSeconds(.7f);
                    // Turns back to face the player before the next chase frame.
                    transform.LookAt(TheDest.transform);
                    stepActive = true;
                    IsAttacking = false;
                }

            }
            else //roar attacks
            {
                if (AttackGen == 4)
                {
                    SwampyRoar1.pitch = Random.Range(.9f, 1.1f);
                    SwampyRoar1.Play();
                }
                if (AttackGen == 5)
                {
                    SwampyRoar2.pitch = Random.Range(.9f, 1.1f);
                    SwampyRoar2.Play();
                }


                yield return new WaitForSeconds(.9f);
                transform.LookAt(TheDest.transform);
                stepActive = true;
                IsAttacking = false;

            }




        }






    }










    /////////////////////////////////////////////////////

    IEnumerator KnockBackDelay()
    {
        // Interrupts the creature for 0.5 s: StatusCheck 5 blocks Update's chase, attack and death
        // checks while a random hit clip plays.
        stepActive = false;
        doingStep = false;
        // Closes the hit box in case the interrupted punch left it open.
        SwingBox.GetComponent<BoxCollider>().enabled = false;
        // StopAllCoroutines ended SlowDownEnemyOnce early, so its speed restore is done here
        // instead.
        if (iceEffect == true)
        {
            IceSlowEffect.SetActive(false);
            iceEffect = false;
            this.GetComponent<NavMeshAgent>().speed = 2f;
        }

        StatusCheck = 5;
        ////////stops all animations
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle2");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle3");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle4");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Roar1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Roar2");

        TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch2");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch3");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk2");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk3");

        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle3-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle4-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Get-damage1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Get-damage2");



        // Picks 1 or 2.
        KnockBackGen = Random.Range(1, 3);
        if (KnockBackGen == 1)
        {
            TheEnemy.GetComponent<Animation>().Play("Swampy_Get-damage1");
        }
        if (KnockBackGen == 2)
        {
            TheEnemy.GetComponent<Animation>().Play("Swampy_Get-damage2");
        }



        yield return new WaitForSeconds(.5f);
        stepActive = true;
        if (StatusCheck != 9)
        {
            StatusCheck = 0;
        }



    }



    /// <summary>
    /// Shows the ice effect and drops the agent speed to 0.5 for 10 seconds, then restores speed 2.
    /// </summary>
    IEnumerator SlowDownEnemyOnce()
    {
        iceEffect = true;
        IceSlowEffect.SetActive(true);
        this.GetComponent<NavMeshAgent>().speed = .5f;
        yield return new WaitForSeconds(10);
        IceSlowEffect.SetActive(false);
        iceEffect = false;
        this.GetComponent<NavMeshAgent>().speed = 2f;

    }


    /// <summary>
    /// Plays the get-up clip for idle 3 or 4 and sets IsAlert 2.3 seconds later; until then Update
    /// stays in its dormant branch.
    /// </summary>
    IEnumerator EnemyGetUpIdle()
    {
        if (idleGen == 3)
        {
            TheEnemy.GetComponent<Animation>().Play("Swampy_Idle3-GetUp");
        }
        if (idleGen == 4)
        {
            TheEnemy.GetComponent<Animation>().Play("Swampy_Idle4-GetUp");
        }
        yield return new WaitForSeconds(2.3f);
        IsAlert = true;
    }

    /// <summary>
    /// Ends the shield contact after one second unless OnTriggerStay renews it.
    /// </summary>
    IEnumerator HitShieldCheck()
    {
        yield return new WaitForSeconds(1f);
        HittingShield = false;
    }



    /// <summary>
    /// Plays one of six impact sounds, chosen by 1 to 6; all the work happens before the single
    /// yield, so it takes effect in the frame it starts.
    /// </summary>
    IEnumerator ImpactHitPlay()
    {
        DamSoundGen = Random.Range(1, 7);
        if (DamSoundGen == 1)
        {
            ImpactEnemy1.Play();
        }
        if (DamSoundGen == 2)
        {
            ImpactEnemy2.Play();
        }
        if (DamSoundGen == 3)
        {
            ImpactEnemy3.Play();
        }
        if (DamSoundGen == 4)
        {
            ImpactEnemy4.Play();
        }
        if (DamSoundGen == 5)
        {
            ImpactEnemy5.Play();
        }
        if (DamSoundGen == 6)
        {
            ImpactEnemy6.Play();
        }
        yield return null;
    }
    /// <summary>
    /// Works like ImpactHitPlay, using the slash sounds.
    /// </summary>
    IEnumerator SlashHitPlay()
    {
        DamSoundGen = Random.Range(1, 7);
        if (DamSoundGen == 1)
        {
            SlashEnemy1.Play();
        }
        if (DamSoundGen == 2)
        {
            SlashEnemy2.Play();
        }
        if (DamSoundGen == 3)
        {
            SlashEnemy3.Play();
        }
        if (DamSoundGen == 4)
        {
            SlashEnemy4.Play();
        }
        if (DamSoundGen == 5)
        {
            SlashEnemy5.Play();
        }
        if (DamSoundGen == 6)
        {
            SlashEnemy6.Play();
        }

        yield return null;
    }



    /// <summary>
    /// Plays one of five footsteps, water ones while inWater, then waits 0.75 s, or 1.5 s while
    /// slowed, before clearing doingStep so Update can start the next.
    /// </summary>
    IEnumerator AmbientSoundEvent()
    {
        stepGen = Random.Range(1, 6);
        if (inWater == true)
        {
            if (stepGen == 1)
            {
                WaterStep1.Play();
            }
            if (stepGen == 2)
            {
                WaterStep2.Play();
            }
            if (stepGen == 3)
            {
                WaterStep3.Play();
            }
            if (stepGen == 4)
            {
                WaterStep4.Play();
            }
            if (stepGen == 5)
            {
                WaterStep5.Play();
            }
        }
        else
        {
            if (stepGen == 1)
            {
                EnemyStep1.Play();
            }
            if (stepGen == 2)
            {
                EnemyStep2.Play();
            }
            if (stepGen == 3)
            {
                EnemyStep3.Play();
            }
            if (stepGen == 4)
            {
                EnemyStep4.Play();
            }
            if (stepGen == 5)
            {
                EnemyStep5.Play();
            }
        }

        if (iceEffect == false)
        {
            yield return new WaitForSeconds(.75f);
        }
        else
        {
            yield return new WaitForSeconds(1.5f);
        }


        doingStep = false;


    }





    IEnumerator DeathofEnemy()
    {
        // StatusCheck 9 blocks knockback and another death start, and IsAlert true keeps the
        // dormant branch from running; with StatusCheck 9, Update makes no SetDestination calls on
        // the disabled agent.
        IsAlert = true;
        StatusCheck = 9;
        stepActive = false;
        StopAllCoroutines();
        TheAgent.enabled = false;
        // Disabling the collider and the weapon objects stops further trigger hits and attacks.
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<NavMeshAgent>().enabled = false;

        ////////stops all animations
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle2");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle3");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle4");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Roar1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Roar2");

        TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch2");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Punch3");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk2");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Walk3");

        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle3-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Idle4-GetUp");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Get-damage1");
        TheEnemy.GetComponent<Animation>().Stop("Swampy_Get-damage2");
        IceSlowEffect.SetActive(false);
        SwingBox.SetActive(false);
        SkCollider.SetActive(false);
        BonePart.SetActive(true);
        BoneHold.SetActive(false);

        // The experience value goes to both spirit and global experience, e.g. 90 to each.
        SpiritBarManager.CurrentSpirit += EnemyExp;
        GlobalStats.Experience += EnemyExp;

        GlobalStats.KillCount += 1;

        // Each kill adds the per-area values set on this instance to every area counter. An
        // instance placed in one area would normally have only that area's field nonzero.
        ForestManager.EnemyCountCreep += ForestKill;
        AshlandsManager.EnemyCountCreep += AshlandsKill;
        AbandonedCityManager.EnemyCountCreep += AbandonedCityKill;
        NekroGateManager.EnemyCountCreep += NekroGateKill;

        ItemSpawn.SetActive(true);

        // 1 or 2 picks the death clip; the death sound is the same either way.
        DeathGen = Random.Range(1, 3);
        if (DeathGen == 1)
        {
            SwampyDie1.pitch = Random.Range(.95f, 1.05f);
            SwampyDie1.Play();
            TheEnemy.GetComponent<Animation>().Play("Swampy_Death1");
        }
        if (DeathGen == 2)
        {
            SwampyDie1.pitch = Random.Range(.95f, 1.05f);
            SwampyDie1.Play();
            TheEnemy.GetComponent<Animation>().Play("Swampy_Death2");
        }
        yield return null;

    }






}
