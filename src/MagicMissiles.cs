/*
 * Drives one character's siphon, magic missile and magic shield from Input System callbacks, gated
 * on static game flags such as death, pause and character slot 6. Attack inputs start coroutines
 * at once, while the shield inputs only raise the blocking and unblock request flags, which Update
 * turns into StartBlock and EndBlock when no siphon swing is running. Each attack runs two
 * coroutines side by side: one times damage, mana cost and projectile spawning, and the other
 * holds WeaponSwap.Attacking and plays the hand animations. The shared statics
 * WeaponSwap.Attacking and WeaponSwap.Blocking keep attacks and blocking from overlapping.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.InputSystem;

public class MagicMissiles : MonoBehaviour
{
    /// <summary>
    /// Created in Awake and owned by this component; OnEnable and OnDisable switch its actions on
    /// and off along with the component.
    /// </summary>
    private PlayerInputActions obj_PlayerInputActions;
    /// <summary>
    /// Public static, so it holds the damage of the most recent attack: Attack sets MagicDamage + 5
    /// or + 25 for siphons, and each missile coroutine resets it to plain MagicDamage.
    /// </summary>
    public static int BaseDamage; //the magic missiles' single projectile damage
    public static int KnockBackDamage;
    public GameObject TheMagicHand; //the hand holding the magic spell
    public GameObject TheCastGroup; //the parent container to the cast animations
    public GameObject TheShield; //the left hand animation container
    public GameObject TheShieldHand; //the left hand magic open container
    public GameObject TheMagicCircle; //the projected magic shield transparency
    public GameObject TheTorch; //the left hand magical torch light
    public GameObject ShieldWall; //the projected magic shield's energy field to aid in parrying attacks
    public GameObject TheRelicSiphon; //the relic visual effect for the MS
    public GameObject MagicLoop; //the magic shield light loop weapon blocking state indicator
    public GameObject WeaponDamager;
    public GameObject RelicDamager;
    public GameObject ParryDamager;
    public GameObject ParryRelicDamager;
    [SerializeField] ParticleSystem ParryParticle;
    [SerializeField] ParticleSystem MMParticle;
    [SerializeField] ParticleSystem MMRelicParticle;
    public Transform MBSpawnPoint; //where the magic missiles appear
    public Transform MBRelicSpawnPoint;
    public AudioSource MagicShoot;
    public AudioSource TorchDraw;
    public AudioSource ShieldUp;
    public AudioSource SiphonMagicSound;
    int relicSoundGen;
    public AudioSource MysRelicSound1;
    public AudioSource MysRelicSound2;
    public AudioSource MysRelicSound3;
    public GameObject PlayerMBPrefab;
    public GameObject PlayerRelicShootPrefab;
    float TargetDistance;
    private int SoundGen;
    [SerializeField] ParticleSystem SiphonParticle;
    /// <summary>
    /// Latched from ShieldManager.ParryTrigger when a siphon starts, so a swing begun during a
    /// parry adds the parry damager and particle; cleared 1.1 s after the swing starts.
    /// </summary>
    private bool parryAttack;
    /// <summary>
    /// Launch speed in units per second along the spawn point's forward axis, used by every missile
    /// variant.
    /// </summary>
    private float MBRngSpeed = 30;
    /// <summary>
    /// True from the start of a siphon swing until 0.6 s later; while it is set, Update holds back
    /// pending block and unblock requests.
    /// </summary>
    private bool swingOn;
    /// <summary>
    /// True while the shield is up, from StartBlock until EndBlock; it refuses siphon attacks and
    /// tells EndBlock and Unshield whether a block is still active.
    /// </summary>
    private bool blockOn;
    /// <summary>
    /// Pending block request from input, consumed by Update.
    /// </summary>
    private bool blocking;
    /// <summary>
    /// Set by StartBlock and cleared only in OnEnable; until it is set, releasing the block input
    /// raises no unblock request.
    /// </summary>
    private bool blockActivated;
    /// <summary>
    /// Pending unblock request from input, consumed by Update.
    /// </summary>
    private bool unblock;
    /// <summary>
    /// Shared between PowerAttack and the hold cancel handler in Awake, which resets it on every
    /// release so the next hold starts clean.
    /// </summary>
    private bool holdPerformed;
    void Awake()
    {
        // Handlers are attached once for the component's lifetime; OnEnable and OnDisable only
        // toggle the actions.
        obj_PlayerInputActions = new PlayerInputActions();
        // A hold that completes fires PowerAttack on performed, and releasing it then fires
        // canceled, which calls Attack only if the hold started no triple cast.
        obj_PlayerInputActions.Actions.HoldAttack.performed += i => PowerAttack();
        obj_PlayerInputActions.Actions.HoldAttack.canceled += i => { if (!holdPerformed) Attack(); holdPerformed = false; };
        obj_PlayerInputActions.Actions.Attack.performed += i => Attack();
        // Press and release of the secondary action only raise request flags; the shield itself
        // changes in Update.
        obj_PlayerInputActions.Actions.Secondary.performed += i => Block();
        obj_PlayerInputActions.Actions.Secondary.canceled += i => Unblock();
        obj_PlayerInputActions.Actions.Enable();
    }
    void OnEnable()
    {
        // Clears requests left from before the component was disabled, so a stale press or release
        // cannot start or end a block on re-enable.
        blockActivated = false;
        blocking = false;
        unblock = false;
        obj_PlayerInputActions.Enable();
    }
    void OnDisable()
    {
        obj_PlayerInputActions.Disable();
    }
    /// <summary>
    /// Starts one attack for the weapon WeaponSwap.WeaponEquip selects: 1 is the siphon, refused
    /// while attacking or with the shield up, and 2 is a single missile, refused while attacking or
    /// blocking.
    /// </summary>
    public void Attack()
    {
        if (!GlobalHealth.PlayerDied && CharacterConfig.CharacterInPlay == 6 && !PauseMenu1.PauseMenuActive && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            if (WeaponSwap.WeaponEquip == 1 && !WeaponSwap.Attacking && !blockOn)
            {
                // Without the relic BaseDamage becomes MagicDamage + 5, for example 10 + 5 = 15;
                // with it, the relic siphon gets 10 + 25 = 35.
                if (GlobalInventory.MysanaRelic == 0)
                {
                    BaseDamage = GlobalStats.MagicDamage + 5;
                    StartCoroutine(BloodSiphonDelay());
                    StartCoroutine(DoBloodSiphon());
                }
                else
                {
                    BaseDamage = GlobalStats.MagicDamage + 25;
                    StartCoroutine(RelicSiphonDelay());
                    StartCoroutine(DoRelicSiphon());
                }
            }
            // Needs CurrentMana above 1, so 2 passes and 1 is refused; the shot spends 1 when it
            // fires 0.2 s later.
            if (WeaponSwap.WeaponEquip == 2 && !WeaponSwap.Attacking && !WeaponSwap.Blocking && GlobalMana.CurrentMana > 1)
            {
                if (GlobalInventory.MysanaRelic == 0)
                {
                    // MMDelay times the shot while DoMM holds Attacking and plays the cast
                    // animation.
                    StartCoroutine(MMDelay());
                    StartCoroutine(DoMM());
                }
                else
                {
                    // Same timing as the plain shot, but with the relic prefab, sound and spawn
                    // point; DoMM animates both.
                    StartCoroutine(MMRelicDelay());
                    StartCoroutine(DoMM());
                }
            }
        }
    }
    /// <summary>
    /// Triple-shot cast from a completed hold, only for weapon 2.
    /// </summary>
    public void PowerAttack()
    {
        if (!GlobalHealth.PlayerDied && CharacterConfig.CharacterInPlay == 6 && !PauseMenu1.PauseMenuActive && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false)
        {
            // Needs CurrentMana above 3 because the three shots spend 1 each, so a cast started
            // with 4 mana ends with 1; mana is not checked again between shots.
            if (WeaponSwap.WeaponEquip == 2 && !WeaponSwap.Attacking && !WeaponSwap.Blocking && GlobalMana.CurrentMana > 3)
            {
                // Set only when the cast actually starts; if the checks above fail, the flag stays
                // false and releasing the hold fires a single Attack instead.
                holdPerformed = true;
                if (GlobalInventory.MysanaRelic == 0)
                {
                    StartCoroutine(MMDelayP());
                    StartCoroutine(DoMMP());
                }
                else
                {
                    StartCoroutine(MMRelicDelayP());
                    StartCoroutine(DoMMP());
                }
            }
        }
    }
    /// <summary>
    /// Applies the requests raised by input once the guards allow it. A refused request stays set,
    /// so a block pressed mid-swing starts as soon as swingOn clears, unless a release has cleared
    /// it first.
    /// </summary>
    void Update()
    {
        if (blocking && WeaponSwap.WeaponEquip == 1 && !swingOn && CharacterConfig.CharacterInPlay == 6 && PauseMenu1.WeaponUpgradeOnLevelup == false && UpgradeMenu.SoulStoneActive == false && SwimEffectScript.Swimming == false && PauseMenu1.PauseMenuActive == false)
        {
            StartCoroutine(StartBlock());
            // Cleared after starting, so each press begins the block once.
            blocking = false;
        }
        // Ending a block checks fewer flags than starting one, so the shield can still drop while
        // swimming or in the upgrade and soul stone screens.
        if (unblock && WeaponSwap.WeaponEquip == 1 && !swingOn && CharacterConfig.CharacterInPlay == 6 && PauseMenu1.PauseMenuActive == false)
        {
            StartCoroutine(EndBlock());
            unblock = false;
        }
    }
    /// <summary>
    /// Cancels any pending unblock, so a quick release then press keeps the shield up.
    /// </summary>
    public void Block()
    {
        blocking = true;
        unblock = false;
    }
    /// <summary>
    /// Raises the shield within one frame: sets the blocking flags, shows the loop and wall, and
    /// plays the up animations on all four containers.
    /// </summary>
    IEnumerator StartBlock()
    {
        blockOn = true;
        MagicLoop.SetActive(true);
        WeaponSwap.Blocking = true;
        ShieldManager.Parry = true;
        ShieldWall.SetActive(true);
        TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandShieldUp");
        TheShieldHand.GetComponent<Animation>().Play("MysanaLHandOpen");
        TheMagicCircle.GetComponent<Animation>().Play("MysanaShieldAnimUp");
        TheShield.GetComponent<Animation>().Play("MysanaShieldGroupUp");
        blockActivated = true;
        yield return null;
    }
    /// <summary>
    /// Always drops a pending block, so a press and release handled before the next Update never
    /// raises the shield.
    /// </summary>
    public void Unblock()
    {
        if (blockActivated)
        {
            unblock = true;
        }
        blocking = false;
    }
    /// <summary>
    /// Hides the shield effects at once but leaves WeaponSwap.Blocking on for 0.25 s through
    /// Unshield.
    /// </summary>
    IEnumerator EndBlock()
    {
        MagicLoop.SetActive(false);
        StartCoroutine(Unshield());
        ShieldWall.SetActive(false);
        // Down animations play only if the shield was up; an unblock with no active block just
        // hides the effects.
        if (blockOn)
        {
            TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandShieldDown");
            TheMagicCircle.GetComponent<Animation>().Play("MysanaShieldAnimDown");
            TheShieldHand.GetComponent<Animation>().Play("MysanaLHandBacktoIdle");
            TheShield.GetComponent<Animation>().Play("MysanaShieldGroupDown");
        }
        // Unshield reads this 0.25 s later, so a new block started within that time keeps
        // WeaponSwap.Blocking on.
        blockOn = false;
        yield return null;
    }
    /// <summary>
    /// Times the siphon hit: wait 0.1 s, open the damage window for 0.1 s, then keep swingOn set
    /// until 0.6 s and the parry latch until 1.1 s after the swing starts.
    /// </summary>
    IEnumerator BloodSiphonDelay()
    {
        swingOn = true;
        // Parry state is sampled only at swing start; a parry triggered during the 0.1 s wait does
        // not count.
        if(ShieldManager.ParryTrigger)
        {
            parryAttack = true;
        }
        yield return new WaitForSeconds(0.1f);
        if(parryAttack)
        {
            ParryDamager.SetActive(true);
            ParryParticle.Play();
        }
        WeaponDamager.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        // Both damagers are turned off whether or not the parry one was enabled.
        ParryDamager.SetActive(false);
        WeaponDamager.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        swingOn = false;
        yield return new WaitForSeconds(0.5f);
        parryAttack = false;
    }
    /// <summary>
    /// Holds WeaponSwap.Attacking for 1 s, which refuses a new siphon or missile until the hand
    /// returns to idle, and drops the shield wall and Blocking flag for the cast.
    /// </summary>
    IEnumerator DoBloodSiphon()
    {
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        SiphonParticle.Play();
        SiphonMagicSound.pitch = Random.Range(0.95f, 1.05f);
        SiphonMagicSound.Play();
        TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandSiphon");
        TheShield.GetComponent<Animation>().Play("MysanaOffhandCastSiphonAnim");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastHandIdle");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastShoot");
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastSiphon");
        yield return new WaitForSeconds(1f);
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastHandIdle");
        WeaponSwap.Attacking = false;
    }
    /// <summary>
    /// Same timing as BloodSiphonDelay, but drives the relic damager and the relic parry damager.
    /// </summary>
    IEnumerator RelicSiphonDelay()
    {
        swingOn = true;
        if(ShieldManager.ParryTrigger)
        {
            parryAttack = true;
        }
        yield return new WaitForSeconds(0.1f);
        if(parryAttack)
        {
            ParryRelicDamager.SetActive(true);
            ParryParticle.Play();
        }
        RelicDamager.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ParryRelicDamager.SetActive(false);
        RelicDamager.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        swingOn = false;
        yield return new WaitForSeconds(0.5f);
        parryAttack = false;
    }
    /// <summary>
    /// Same 1 s cast as DoBloodSiphon, showing the relic effect for the whole cast and playing the
    /// first relic sound instead of the siphon particle and sound.
    /// </summary>
    IEnumerator DoRelicSiphon()
    {
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        TheRelicSiphon.SetActive(true);
        MysRelicSound1.pitch = Random.Range(0.95f, 1.05f);
        MysRelicSound1.Play();
        TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandSiphon");
        TheShield.GetComponent<Animation>().Play("MysanaOffhandCastSiphonAnim");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastHandIdle");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastShoot");
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastSiphon");
        yield return new WaitForSeconds(1f);
        TheRelicSiphon.SetActive(false);
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastHandIdle");
        WeaponSwap.Attacking = false;
    }
    /// <summary>
    /// Resets BaseDamage to plain MagicDamage, so a missile carries no siphon bonus, then fires one
    /// missile 0.2 s after the press.
    /// </summary>
    IEnumerator MMDelay()
    {
        BaseDamage = GlobalStats.MagicDamage;
        yield return new WaitForSeconds(0.2f);
        // Mana is spent when the shot leaves, not when the attack starts.
        GlobalMana.CurrentMana -= 1;
        MagicShoot.pitch = Random.Range(0.95f, 1.05f);
        MagicShoot.Play();
        MMParticle.Play();
        // Velocity is set once at spawn: a forward of (0,0,1) gives (0,0,30).
        var MB = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
        MB.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.4f);
    }
    /// <summary>
    /// Three shots at 0.2, 0.4 and 0.6 s after the hold completes, each spending 1 mana, 3 in
    /// total.
    /// </summary>
    IEnumerator MMDelayP()
    {
        BaseDamage = GlobalStats.MagicDamage;
        yield return new WaitForSeconds(0.2f);
        GlobalMana.CurrentMana -= 1;
        MagicShoot.pitch = Random.Range(0.95f, 1.05f);
        MagicShoot.Play();
        MMParticle.Play();
        var MB = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
        MB.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.2f);
        GlobalMana.CurrentMana -= 1;
        MagicShoot.pitch = Random.Range(0.95f, 1.05f);
        MagicShoot.Play();
        MMParticle.Play();
        var MB2 = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
        MB2.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.2f);
        GlobalMana.CurrentMana -= 1;
        MagicShoot.pitch = Random.Range(0.95f, 1.05f);
        MagicShoot.Play();
        MMParticle.Play();
        var MB3 = Instantiate(PlayerMBPrefab, MBSpawnPoint.position, MBSpawnPoint.rotation);
        MB3.GetComponent<Rigidbody>().velocity = MBSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.4f);
    }
    /// <summary>
    /// Relic version of the single shot, with its own sound, particle, prefab and spawn point.
    /// </summary>
    IEnumerator MMRelicDelay()
    {
        BaseDamage = GlobalStats.MagicDamage;
        yield return new WaitForSeconds(0.2f);
        GlobalMana.CurrentMana -= 1;
        MysRelicSound2.pitch = Random.Range(0.95f, 1.05f);
        MysRelicSound2.Play();
        MMRelicParticle.Play();
        var MB = Instantiate(PlayerRelicShootPrefab, MBRelicSpawnPoint.position, MBRelicSpawnPoint.rotation);
        MB.GetComponent<Rigidbody>().velocity = MBRelicSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.4f);
    }
    /// <summary>
    /// Relic version of the triple shot, with the same 0.2 s spacing and 3 mana in total.
    /// </summary>
    IEnumerator MMRelicDelayP()
    {
        BaseDamage = GlobalStats.MagicDamage;
        yield return new WaitForSeconds(0.2f);
        GlobalMana.CurrentMana -= 1;
        MysRelicSound3.pitch = Random.Range(0.95f, 1.05f);
        MysRelicSound3.Play();
        MMRelicParticle.Play();
        var MB = Instantiate(PlayerRelicShootPrefab, MBRelicSpawnPoint.position, MBRelicSpawnPoint.rotation);
        MB.GetComponent<Rigidbody>().velocity = MBRelicSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.2f);
        GlobalMana.CurrentMana -= 1;
        MysRelicSound3.pitch = Random.Range(0.95f, 1.05f);
        MysRelicSound3.Play();
        MMRelicParticle.Play();
        var MB2 = Instantiate(PlayerRelicShootPrefab, MBRelicSpawnPoint.position, MBRelicSpawnPoint.rotation);
        MB2.GetComponent<Rigidbody>().velocity = MBRelicSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.2f);
        GlobalMana.CurrentMana -= 1;
        MysRelicSound3.pitch = Random.Range(0.95f, 1.05f);
        MysRelicSound3.Play();
        MMRelicParticle.Play();
        var MB3 = Instantiate(PlayerRelicShootPrefab, MBRelicSpawnPoint.position, MBRelicSpawnPoint.rotation);
        MB3.GetComponent<Rigidbody>().velocity = MBRelicSpawnPoint.forward * MBRngSpeed; // Shot Speed 
        yield return new WaitForSeconds(0.4f);
    }
    /// <summary>
    /// Keeps WeaponSwap.Attacking on for 0.7 s, past the shot at 0.2 s, so no other attack starts
    /// until the cast animation ends.
    /// </summary>
    IEnumerator DoMM()
    {
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandAttack");
        TheTorch.GetComponent<Animation>().Play("MysanaOffhandCastMMAnim");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastHandIdle");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastSiphon");
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastShoot");
        yield return new WaitForSeconds(0.7f);
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastHandIdle");
        WeaponSwap.Attacking = false;
    }
    /// <summary>
    /// Same as DoMM, but holds Attacking for 1.1 s so the lock covers the third shot at 0.6 s.
    /// </summary>
    IEnumerator DoMMP()
    {
        WeaponSwap.Attacking = true;
        ShieldWall.SetActive(false);
        WeaponSwap.Blocking = false;
        TheCastGroup.GetComponent<Animation>().Play("MysanaCastHandAttack");
        TheTorch.GetComponent<Animation>().Play("MysanaOffhandCastMMAnim");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastHandIdle");
        TheMagicHand.GetComponent<Animation>().Stop("MysanaCastSiphon");
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastShoot");
        yield return new WaitForSeconds(1.1f);
        TheMagicHand.GetComponent<Animation>().Play("MysanaCastHandIdle");
        WeaponSwap.Attacking = false;
    }
    /// <summary>
    /// Clears WeaponSwap.Blocking 0.25 s after a block ends, unless a new block has raised blockOn
    /// in the meantime.
    /// </summary>
    IEnumerator Unshield()
    {
        yield return new WaitForSeconds(0.25f);
        if (!blockOn) WeaponSwap.Blocking = false;
    }
}
