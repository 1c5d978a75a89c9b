/*
 * Plays the game's background music, choosing one AudioSource track from the active scene's build
 * index and from static progress flags that other scripts expose. The object survives scene loads.
 * Every frame, Update compares the build index with the last one handled and, when it differs or
 * when an intro track has just ended, starts SetMusicToScene. After a short delay, that coroutine
 * stops the other tracks and starts the scene's own track, unless that track is already playing.
 * Update also steps small state machines held in public static counters for the ending scenes, the
 * scene 15 fight, the scene 30 fight and the halls fights, so that each music swap happens once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// All music state lives in this one persistent object plus static fields. The statics belong to
/// the class, not to an instance, so their values persist when the object or a scene is reloaded.
/// </summary>
public class MusicMenu : MonoBehaviour
{
    //Scene Variables
    int lastScene;
    /// <summary>
    /// Written by Update each frame. SetMusicToScene reads this field after its delay, so it acts
    /// on the newest index rather than the one that was current when it was started.
    /// </summary>
    int activeScene;
    //if Music has played at game start
    public static bool doOnce = false;
    //for ending
    public static int CursedEnd = 0;
    //for ending
    public static bool SHBoss = false;
    //for ending and house
    public static int BeatEndDragon = 0;
    //for Halls
    public static int DoMusicTrigger = 0;
    public static bool BeatTheGame = false;

    //Music List
    public AudioSource DesolateIntro;
    public AudioSource Desolate;
    public AudioSource CursedIntro;
    /// <summary>
    /// Cursed follows CursedIntro once the intro has ended. Update starts the intro directly, and
    /// the coroutine starts Cursed.
    /// </summary>
    public AudioSource Cursed;
    public AudioSource Dragon;
    /// <summary>
    /// Played before Dragon in the scene 30 fight. Update waits for it to stop before it starts
    /// Dragon.
    /// </summary>
    public AudioSource DragonIntro;
    public AudioSource Forest;
    public AudioSource Luminescent;
    public AudioSource Snow;
    public AudioSource Snow2;
    public AudioSource Spectral;
    public AudioSource Depths;
    public AudioSource Soothsayer;
    /// <summary>
    /// Serves as the scene 15 track and as the fight track swapped in over Snow2 in scene 49 or
    /// over Bog in scene 51.
    /// </summary>
    public AudioSource Wolving;
    public AudioSource Bog;
    public AudioSource Stars;
    /// <summary>
    /// Replaces Wolving in scene 15 once SHKeepManager.NecroDeath is true, and is also the track of
    /// scene 29.
    /// </summary>
    public AudioSource WindAmbience;

    private void Awake()
    {
        // Keeps this object and its AudioSources alive across scene loads, so a track can keep
        // playing from one scene into the next. Without it, each load would destroy the sources
        // and cut the music.
        DontDestroyOnLoad(this.gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Only the first instance plays the opening intro. Desolate is not started here; the scene
        // 1, 3 or 4 handler starts it after the intro has ended.
        if (doOnce == false)
        {
            DesolateIntro.Play();
            doOnce = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The index is polled every frame rather than reported by a load event. While
        // SetMusicToScene waits its 0.1 s, lastScene still holds the old index, so this test
        // starts another coroutine on each of those frames. In most branches the isPlaying check
        // keeps those later runs from restarting a track that the first run already started.
        activeScene = SceneManager.GetActiveScene().buildIndex;
        if (activeScene != lastScene)
        {
            StartCoroutine(SetMusicToScene());
        }

        // Triggers for Non-Ending songs
        if (activeScene == 1 || activeScene == 3 || activeScene == 4)
        {
            if (DesolateIntro.isPlaying == false && Desolate.isPlaying == false)
            {
                StartCoroutine(SetMusicToScene());
            }
        }

        // On the first frame in scene 26 or 28 with CursedEnd at 0, this starts the intro. Moving
        // CursedEnd to 1 straight away stops the intro from being restarted on every later frame.
        if (activeScene == 26 || activeScene == 28)
        {
            if (CursedEnd == 0)
            {
                CursedIntro.Play();
                CursedEnd = 1;
            }
        }


        // Triggers for Ending Scene Songs Cotinuation
        if (activeScene == 26 || activeScene == 28)
        {
            // Once the intro has finished and Cursed is silent, this calls the coroutine, whose
            // scene 26 or 28 branch starts Cursed. The CursedEnd == 1 test ties this call to the
            // intro having been started on this visit.
            if (CursedIntro.isPlaying == false && Cursed.isPlaying == false && CursedEnd == 1)
            {
                StartCoroutine(SetMusicToScene());
            }
        }

        // Scenes 25 and 29 cut the ending music on any frame it is heard, without waiting for the
        // coroutine's delay. Their coroutine branches also reset CursedEnd, so returning to 26 or
        // 28 replays the intro.
        if (activeScene == 25 || activeScene == 29)
        {
            if (CursedIntro.isPlaying == true || Cursed.isPlaying == true)
            {
                CursedIntro.Stop();
                Cursed.Stop();
            }
        }

        //Turns Wolving into Ambience Music during Storm King Battle
        if (activeScene == 15 && SHKeepManager.NecroDeath == true && SHBoss == false)
        {
            Wolving.Stop();
            WindAmbience.Play();
            SHBoss = true;
        }

        // Triggers for Boss Scene Songs
        if (activeScene == 30 && NecroInf2AI.IsAlert == true && BeatEndDragon == 0 && GlobalStats.DefeatedDI == false) //Necro 2 Battle
        {
            // Stage 0 to 1 of the scene 30 fight. When NecroInf2AI.IsAlert turns true while
            // GlobalStats.DefeatedDI is still false, Spectral is silenced and the dragon intro
            // starts.
            Spectral.Stop();
            DragonIntro.Play();
            BeatEndDragon = 1;
        }

        if (activeScene == 30 && NecroInf2AI.IsAlert == true && BeatEndDragon == 1 && GlobalStats.DefeatedDI == false && DragonIntro.isPlaying == false)
        {
            // Stage 1 to 2. This fires on the first frame after DragonIntro stops, so Dragon
            // follows the intro. Stage 2 matches none of these three tests until the defeat flag
            // is set.
            Dragon.Play();
            BeatEndDragon = 2;
        }

        if (activeScene == 30 && GlobalStats.DefeatedDI == true && BeatEndDragon > 0)
        {
            // On defeat, any stage above 0 goes back to Spectral and resets to 0. While DefeatedDI
            // stays true, the first two tests cannot pass, so the fight music does not restart.
            Dragon.Stop();
            DragonIntro.Stop();
            Spectral.Play();
            BeatEndDragon = 0;
        }

        // Halls Boss Music Triggers
        if (activeScene == 49 && DoMusicTrigger == 0 && EleDragonAI.IsAlert == true)
        {
            // Scene 49 swaps Snow2 for Wolving when EleDragonAI.IsAlert turns true. Moving
            // DoMusicTrigger to 1 makes the swap happen once, and the 1 also fails the scene 51
            // test below.
            Snow2.Stop();
            Wolving.Play();
            DoMusicTrigger = 1;
        }

        if (activeScene == 51 && DoMusicTrigger == 0 && EleDragonAI.IsAlert == true)
        {
            // The same swap for scene 51, with Bog as the track being replaced. It shares
            // DoMusicTrigger with scene 49.
            Bog.Stop();
            Wolving.Play();
            DoMusicTrigger = 1;
        }

        if (activeScene == 49 && DoMusicTrigger == 2)
        {
            // When the counter reaches 2, the fight track gives way to the scene's normal music
            // again. Moving the counter to 3 keeps this from repeating on every frame.
            Wolving.Stop();
            Snow2.Play();
            DoMusicTrigger = 3;
        }

        if (activeScene == 51 && DoMusicTrigger == 2)
        {
            // Scene 51 counterpart of the swap back, which restores Bog instead of Snow2.
            Wolving.Stop();
            Bog.Play();
            DoMusicTrigger = 3;
        }


    }

    /// <summary>
    /// Maps the stored build index to one track. Each branch first tests whether its own track is
    /// playing. If it is, the branch only records lastScene, so the music carries on unbroken
    /// between neighbouring scenes that share a track. If it is not, the branch stops the other
    /// tracks and plays its own. Nothing yields after the initial wait, so activeScene cannot
    /// change between the tests and at most one branch runs. Indices above 54 match no branch and
    /// leave lastScene unchanged.
    /// </summary>
    IEnumerator SetMusicToScene()
    {
        // The delay gives Update time to refresh activeScene. Every branch below reads the field
        // after this wait, not the index that triggered the coroutine.
        yield return new WaitForSeconds(.1f);


        //Beach
        if (activeScene == 0)
        {
            // Scene 0 has no track of its own. Only lastScene is recorded, so whatever is already
            // playing keeps playing.
            lastScene = 0;
        }

        //Desolate Awakening
        if(activeScene == 1)
        {
            // If Desolate is already playing, the player has moved between scenes 1, 3 and 4, and
            // nothing changes. DesolateIntro is not in this stop list, so the opening intro can
            // run on, and Desolate waits until the intro has ended.
            if (Desolate.isPlaying == false)
            {
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                // Resets the ending state so the cursed intro plays again on the next entry to
                // scene 26 or 28.
                CursedEnd = 0;

                if (DesolateIntro.isPlaying == false)
                {
                    Desolate.Play();
                }
            }

            lastScene = 1;
        }

        //Frame End Scene
        if(activeScene == 2)
        {
            // Scene 2 stops tracks unconditionally and starts none, leaving silence. Unlike scenes
            // 1, 3 and 4, it also stops DesolateIntro.
            DesolateIntro.Stop();
            Desolate.Stop();
            Cursed.Stop();
            CursedIntro.Stop();
            Dragon.Stop();
            Forest.Stop();
            Luminescent.Stop();
            Snow.Stop();
            Snow2.Stop();
            Spectral.Stop();
            Depths.Stop();
            Soothsayer.Stop();
            Wolving.Stop();
            WindAmbience.Stop();
            Bog.Stop();
            Stars.Stop();
            CursedEnd = 0;

            lastScene = 2;
        }

        //Eve of the Storm
        if(activeScene == 3)
        {
            // Same handling as scene 1 for the DesolateIntro and Desolate pair.
            if (Desolate.isPlaying == false)
            {
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                CursedEnd = 0;

                if (DesolateIntro.isPlaying == false)
                {
                    Desolate.Play();
                }

                lastScene = 3;
            }
        }

        //Eve of the Storm 2
        if(activeScene == 4)
        {
            // The third scene that shares Desolate, so moving among scenes 1, 3 and 4 keeps one
            // continuous playthrough.
            if (Desolate.isPlaying == false)
            {
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();                    
                CursedEnd = 0;

                if (DesolateIntro.isPlaying == false)
                {
                    Desolate.Play();
                }
            }

            lastScene = 4;
        }

        //Black Forest
        if(activeScene == 5)
        {
            // Soothsayer is shared with scenes 8, 9, 13 and 17. This branch also stops
            // DragonIntro.
            if (Soothsayer.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                DragonIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Soothsayer.Play();
            }

            lastScene = 5;
        }

        //Frozen Halls Nature
        if(activeScene == 6)
        {
            // Depths is also the track of scenes 7, 18, 31, 42, 46 and 52. Walking from 6 to 7
            // therefore keeps it playing.
            if (Depths.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Depths.Play();
            }

            lastScene = 6;
        }

        //Standard Nature
        if(activeScene == 7)
        {
            // Entering from scene 6 finds Depths playing, so only lastScene is updated.
            if (Depths.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Depths.Play();
            }

            lastScene = 7;
        }
        
        //Dark Forest
        if(activeScene == 8)
        {
            // Arriving from scene 5 or 9, Soothsayer is already playing and the stop list is
            // skipped.
            if (Soothsayer.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Soothsayer.Play();
            }

            lastScene = 8;
        }

        //Light Forest
        if(activeScene == 9)
        {
            // Arriving from scene 10, this stops Snow and starts Soothsayer.
            if (Soothsayer.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Soothsayer.Play();
            }

            lastScene = 9;
        }

        //Mountains
        if(activeScene == 10)
        {
            // Snow serves scenes 10, 11, 12, 14 and 41. Snow2 is a separate source, so it is in
            // the stop list.
            if (Snow.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow.Play();
            }

            lastScene = 10;
        }

        //Tempest Shrine
        if(activeScene == 11)
        {
            // Moving from 10 to 11 or 12 leaves Snow running.
            if (Snow.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow.Play();
            }

            lastScene = 11;
        }

        //Tempest Shrine 2
        if(activeScene == 12)
        {
            if (Snow.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow.Play();
            }

            lastScene = 12;
        }

        //Garden
        if(activeScene == 13)
        {
            // Arriving from scene 12, this stops Snow and starts Soothsayer.
            if (Soothsayer.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Soothsayer.Play();
            }

            lastScene = 13;
        }

        //Arch Shaman
        if(activeScene == 14)
        {
            // Scene 14 returns to Snow. Arriving from the Soothsayer scenes switches the track.
            if (Snow.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow.Play();
            }

            lastScene = 14;
        }

        //Storm King
        if(activeScene == 15)
        {
            // This test passes unless both tracks are playing. So on most runs in this scene, the
            // branch stops WindAmbience and calls Play again on the chosen track. Wolving is not
            // in the stop list.
            if (Wolving.isPlaying == false || WindAmbience.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                // NecroDeath picks the track: false gives Wolving, and true gives the wind track
                // that Update also swaps in mid-fight. Reading the flag here keeps a later visit
                // consistent with that one-time swap.
                if (SHKeepManager.NecroDeath == false)
                {
                    Wolving.Play();
                }
                else
                {
                    WindAmbience.Play();
                }

            }

            lastScene = 15;
        }

        //Sky Garden
        if(activeScene == 16)
        {
            // Snow2 serves scenes 16, 43, 44, 45 and 49. In scene 49 it is also the track that the
            // halls fight swap replaces.
            if (Snow2.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow2.Play();
            }

            lastScene = 16;
        }

        //Ritual A
        if(activeScene == 17)
        {
            // Another Soothsayer scene. Arriving from scene 16 stops Snow2.
            if (Soothsayer.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Soothsayer.Play();
            }

            lastScene = 17;
        }

        //Ritual B
        if(activeScene == 18)
        {
            // Depths again, so arriving from scene 17 replaces Soothsayer with Depths.
            if (Depths.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Depths.Play();
            }

            lastScene = 18;
        }

        //Catacombs
        if(activeScene == 19)
        {
            // Forest plays in scenes 19, 20 and 23, so moving between those keeps it running.
            if (Forest.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Forest.Play();
            }

            lastScene = 19;
        }

        //Dark Catacomb
        if(activeScene == 20)
        {
            if (Forest.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Forest.Play();
            }

            lastScene = 20;
        }

        //Ice Catacomb
        if(activeScene == 21)
        {
            // Spectral is shared with scene 30 and with scenes 32 to 40.
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 21;
        }

        //Lumi Catacombs
        if(activeScene == 22)
        {
            // Luminescent serves scenes 22, 24, 25, 27 and 54.
            if (Luminescent.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Luminescent.Play();
            }

            lastScene = 22;
        }

        //Forest Catacombs
        if(activeScene == 23)
        {
            // Arriving from scene 22 stops Luminescent and starts Forest.
            if (Forest.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Forest.Play();
            }

            lastScene = 23;
        }

        //Lumi Catacomb
        if(activeScene == 24)
        {
            if (Luminescent.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Luminescent.Play();
            }

            lastScene = 24;
        }

        //Eluved Shrine
        if(activeScene == 25)
        {
            // Scene 25 continues Luminescent from scene 24 or 27 without a restart.
            if(Luminescent.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Luminescent.Play();
            }
            // Cleared even when Luminescent was already playing, so leaving an ending scene for 25
            // always re-arms the cursed intro.
            CursedEnd = 0;
            lastScene = 25;
        }

        //Eluved 2
        if(activeScene == 26)
        {
            // Unlike the other branches, this stop list leaves Cursed, CursedIntro and
            // WindAmbience alone. On a first entry, the coroutine runs just after Update has
            // started the intro, so it stops the other tracks without starting Cursed. The
            // continuation check in Update calls it again once the intro has ended.
            if(Cursed.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                Bog.Stop();
                Stars.Stop();
                if (CursedIntro.isPlaying == false)
                {
                    Cursed.Play();
                }

                lastScene = 26;
            }
        }

        //Fractured Catacomb
        if(activeScene == 27)
        {
            // Scene 27 stops Cursed and CursedIntro but leaves CursedEnd at 1.
            if(Luminescent.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Luminescent.Play();
            }

            lastScene = 27;
        }

        //Eluved 3
        if(activeScene == 28)
        {
            // Example path from 26 to 27 to 28: scene 27 stops Cursed but keeps CursedEnd at 1, so
            // the intro is not replayed in 28. Update then sees both cursed tracks silent, and
            // this branch starts Cursed directly.
            if(Cursed.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                Bog.Stop();
                Stars.Stop();
                if (CursedIntro.isPlaying == false)
                {
                    Cursed.Play();
                }

                lastScene = 28;
            }
        }

        //Old Harrange Shrine
        if(activeScene == 29)
        {
            // The wind track for this shrine. This stop list includes DragonIntro.
            if(WindAmbience.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                DragonIntro.Stop();
                Forest.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                Luminescent.Stop();
                Bog.Stop();
                Stars.Stop();
                WindAmbience.Play();
            }
            // Like scene 25, this re-arms the cursed intro whether or not the wind track was
            // already playing.
            CursedEnd = 0;
            lastScene = 29;
        }

        //Necro Spire 1
        if(activeScene == 30)
        {
            // Spectral here is the track that the scene 30 fight in Update silences and later
            // restores.
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 30;
        }

        //Necro Spire 2
        if(activeScene == 31)
        {
            // Leaving scene 30 for 31 stops Spectral and starts Depths.
            if (Depths.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Depths.Play();
            }

            lastScene = 31;
        }

        //Forgotten Doctrine Opening
        if(activeScene == 32)
        {
            // Scenes 32 to 40 all use Spectral, so moving through them keeps one unbroken
            // playthrough.
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 32;
        }

        //Forgotten Doctrine 1
        if(activeScene == 33)
        {
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 33;
        }

        //Forgotten Doctrine 2
        if(activeScene == 34)
        {
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 34;
        }

        //Forgotten Doctrine 3
        if(activeScene == 35)
        {
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 35;
        }

        //Doctine End
        if(activeScene == 36)
        {
            // Still in the Spectral run; only lastScene changes when arriving from 35.
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 36;
        }

        //Spire Ruins
        if(activeScene == 37)
        {
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 37;
        }

        //Abandoned Catacomb
        if(activeScene == 38)
        {
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 38;
        }

        //Old Bell Lab
        if(activeScene == 39)
        {
            // Same Spectral handling. Arriving from scene 38 only records the new index.
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 39;
        }
         
        //Ballroom
        if(activeScene == 40)
        {
            // Last scene of the Spectral run. Moving on to scene 41 stops Spectral and starts
            // Snow.
            if (Spectral.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Dragon.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Spectral.Play();
            }

            lastScene = 40;
        }

        //Ice Halls
        if(activeScene == 41)
        {
            // This scene reuses the Snow track of scenes 10 to 14, not Snow2.
            if (Snow.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow.Play();
            }

            lastScene = 41;
        }

        //Ele Shrine
        if(activeScene == 42)
        {
            // Arriving from scene 41, this stops Snow and starts Depths.
            if (Depths.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Depths.Play();
            }

            lastScene = 42;
        }

        //Shrine Catacombs
        if(activeScene == 43)
        {
            // First scene of the Snow2 run 43 to 45, so moving through those indices keeps Snow2
            // going.
            if (Snow2.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow2.Play();
            }

            lastScene = 43;
        }

        //Shrine Of Eleneor
        if(activeScene == 44)
        {
            if (Snow2.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow2.Play();
            }

            lastScene = 44;
        }

        //Shrine of Folly
        if(activeScene == 45)
        {
            if (Snow2.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow2.Play();
            }

            lastScene = 45;
        }

        //Ice Catacomb
        if(activeScene == 46)
        {
            // Leaving scene 45 for 46 stops Snow2 and starts Depths.
            if (Depths.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Depths.Play();
            }

            lastScene = 46;
        }

        //Haga Shrine
        if(activeScene == 47)
        {
            // Bog serves scenes 47, 48, 50 and 51, which makes it the track the scene 51 fight
            // replaces.
            if (Bog.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Depths.Stop();
                Stars.Stop();
                Bog.Play();
            }

            lastScene = 47;
        }

        //Wolven Shrine
        if(activeScene == 48)
        {
            if (Bog.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Depths.Stop();
                Stars.Stop();
                Bog.Play();
            }

            lastScene = 48;
        }

        //Ice Halls A
        if(activeScene == 49)
        {
            // While the halls fight has Wolving playing, Snow2 is silent. If this branch runs
            // during that fight, it stops Wolving and restarts Snow2, just as scene 51 does with
            // Bog.
            if (Snow2.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                  Luminescent.Stop();
                Snow.Stop();
                Spectral.Stop();
                Depths.Stop();
                Wolving.Stop();
                Soothsayer.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Snow2.Play();
            }

            lastScene = 49;
        }

        //Shrine of Moorlie
        if(activeScene == 50)
        {
            // Bog again. Arriving from scene 49 stops Snow2, and arriving from scene 48 continues
            // Bog.
            if (Bog.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Depths.Stop();
                Stars.Stop();
                Bog.Play();
            }

            lastScene = 50;
        }

        //Shrine Of Eles
        if(activeScene == 51)
        {
            // While Wolving plays for the halls boss, Bog is silent. If this branch runs during
            // the fight, it stops Wolving and restarts Bog.
            if (Bog.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Depths.Stop();
                Stars.Stop();
                Bog.Play();
            }

            lastScene = 51;
        }

        //Ice Halls B
        if(activeScene == 52)
        {
            // Leaving scene 51 for 52 stops Bog and starts Depths.
            if (Depths.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Depths.Play();
            }

            lastScene = 52;
        }

        //Shrine of Rei
        if(activeScene == 53)
        {
            // Stars is played only in this scene, so reaching it from any other index switches the
            // track.
            if (Stars.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Luminescent.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Depths.Stop();
                Bog.Stop();
                Stars.Play();
            }

            lastScene = 53;
        }

        //Lumi Catacomb
        if(activeScene == 54)
        {
            // Highest index with a branch. Any larger build index matches nothing, and the music
            // already playing continues.
            if (Luminescent.isPlaying == false)
            {
                DesolateIntro.Stop();
                Desolate.Stop();
                Cursed.Stop();
                CursedIntro.Stop();
                Dragon.Stop();
                Forest.Stop();
                Snow.Stop();
                Snow2.Stop();
                Spectral.Stop();
                Depths.Stop();
                Soothsayer.Stop();
                Wolving.Stop();
                WindAmbience.Stop();
                Bog.Stop();
                Stars.Stop();
                Luminescent.Play();
            }

            lastScene = 54;
        }

    }

}
