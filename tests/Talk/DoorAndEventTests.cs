/*
 * Each test builds one interactable with Make after World.Reset, drives it with Enter, Leave and
 * Press or by setting a static trigger flag, and checks sounds, shown text, active objects and the
 * static quest and manager fields it writes. Timed sequences are checked with Engine.Run between
 * assertions, so the run totals pin when each stage happens. Presses made before Enter check that
 * an object does nothing until the player has entered.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;
using static Game.Tests.Visit;

namespace Game.Tests
{
    [Collection("Game")]
    public class DoorAndEventTests
    {
        [Fact]
        public void LockedChurchDoorRattlesEveryTimeAndGavinAnswersThroughIt()
        {
            World.Reset();
            QuestManager.DahkilQuest = 10;
            var door = Make<LockedDoor>(d => { d.PickUpMessage = "Locked"; d.GraveyardChurchDoor = true; });
            Hide(door, "DialogueBox");
            // This press comes before Enter, and a playCount of 0 shows the door ignored it.
            Press();
            Assert.Equal(0, door.LockedSound.playCount);
            Enter(door);
            Assert.Equal("Locked", door.ActionText.text);
            Press();
            Assert.Equal(1, door.LockedSound.playCount);
            // With DahkilQuest at 10 and the church flag set, the first rattle brings Gavin's
            // reply and moves the quest to 12. The press after Run(7f) rattles again but leaves
            // 12, so the reply happens once.
            Assert.Equal(("Gavin", 12), (door.DialogueNameText.text, QuestManager.DahkilQuest));
            Assert.True(door.DialogueBox.activeSelf && QuestManager.QuestUpdate && JournalMenu.JournalOff);
            Engine.Run(7f);
            Assert.False(door.DialogueBox.activeSelf);
            Enter(door);
            Press();
            Assert.Equal(2, door.LockedSound.playCount);
            Assert.Equal(12, QuestManager.DahkilQuest);

            // A door built without the church flag only rattles and never opens the dialogue.
            var plain = Make<LockedDoor>();
            Hide(plain, "DialogueBox");
            Enter(plain);
            Press();
            Assert.Equal(1, plain.LockedSound.playCount);
            Assert.False(plain.DialogueBox.activeSelf);
        }

        [Fact]
        public void ListeningAtTheDoorPlaysTheNecromancersOnceAndLeavingCutsItShort()
        {
            World.Reset();
            var door = Make<ListenAtDoor>(d => { d.ListenEvent1 = true; d.PickUpMessage = "Listen"; });
            Engine.Step();
            Enter(door);
            Assert.Equal("Listen", door.ActionText.text);
            Press();
            Assert.Equal(("Necromancer 1", "I'm just so sad and depressed..."), (door.DialogueNameText.text, door.DialogueText.text));
            // By Run(4f) the second speaker is up. Leave hides the box at once, yet the text keeps
            // advancing to its last line by Run(8f), and a later press shows nothing, so the event
            // plays only once.
            Engine.Run(4f);
            Assert.Equal("Necromancer 2", door.DialogueNameText.text);
            Leave(door);
            Assert.False(door.DialogueBox.activeSelf);
            Engine.Run(8f);
            Assert.Equal("What seems to be the problem?", door.DialogueText.text);
            Enter(door);
            Press();
            Assert.False(door.DialogueBox.activeSelf);
        }

        [Fact]
        public void StrangeCreatureMoansBehindTheDoor()
        {
            World.Reset();
            var door = Make<ListenAtDoor>(d => d.ListenEvent2 = true);
            Engine.Step();
            Enter(door);
            Press();
            Assert.Equal(("Strange Creature", "*Moaning*"), (door.DialogueNameText.text, door.DialogueText.text));
            Assert.True(door.StrangeSound1.isPlaying && door.DialogueBox.activeSelf);
            Engine.Run(4f);
            Assert.False(door.DialogueBox.activeSelf);
        }

        [Fact]
        public void LeverOpensItsDoorOnceAndReportsTheDarkImmortalTower()
        {
            World.Reset();
            var lever = Make<PullLever>(l => { l.DarkImmortalTower = true; l.PickUpMessage = "Pull"; });
            Hide(lever, "DungeonGroup");
            Press();
            Assert.Equal(0, lever.SoundFx.playCount);
            Enter(lever);
            Assert.Equal("Pull", lever.ActionText.text);
            Press();
            Assert.Equal(1, lever.SoundFx.playCount);
            Assert.Equal("LeverAnim", Anim(lever, "TheLever").playing);
            Assert.True(lever.DungeonGroup.activeSelf);
            Assert.Equal(1, DITowerManager.LeverPulled);
            // The door animation lags the pull. Nothing has played on TheDoor right after the
            // press, and LeverDoorAnim is playing by Run(1f).
            Assert.Empty(Anim(lever, "TheDoor").played);
            Engine.Run(1f);
            Assert.Equal("LeverDoorAnim", Anim(lever, "TheDoor").playing);
            // A second pull plays no sound and hides the prompt, so the lever works once.
            Enter(lever);
            Press();
            Assert.Equal(1, lever.SoundFx.playCount);
            Assert.False(lever.ActionDisplay.activeSelf);
        }

        [Fact]
        public void AldrensEndingPlaysTheCutsceneUnlocksKortakoshAndReturnsToTown()
        {
            World.Reset();
            // Created first because the sequence ends by checking the UNLOCKKORTAKOSH achievement.
            Engine.Create<SteamManager>("Steam");
            var ev = Make<AldEndEvent>();
            Hide(ev, "BlackScreen", "CameraX", "CharactersX", "DialogueBox");
            Engine.Step();
            Assert.False(ev.BlackScreen.activeSelf);
            // Setting the static flag starts the sequence, and it reads false again after one
            // Step.
            AldEndEvent.DoAldEndEvent = true;
            Engine.Step();
            Assert.True(ev.BlackScreen.activeSelf && JournalMenu.JournalOff);
            Assert.False(AldEndEvent.DoAldEndEvent);
            // Cumulative run totals: at 2.5 the camera switches, at 4.5 Mysana speaks, at 10
            // Dahkil, at 15.5 Herwig, at 20.5 BlackScreen3 shows, and at 23 Kortakosh is unlocked
            // and scene 2 is active.
            Engine.Run(2.5f);
            Assert.True(ev.CameraX.activeSelf && ev.CharactersX.activeSelf && PlayerCameraControl.PlayerCamOff);
            Assert.False(ev.ThePlayer.activeSelf || ev.PlayCanvas.activeSelf || ev.Characters1.activeSelf || ev.BlackScreen.activeSelf);
            Engine.Run(2f);
            Assert.Equal("Mysana", ev.DialogueNameText.text);
            Assert.Equal(new[] { "Greet1" }, ev.Mysana.GetComponent<Animator>().triggers);
            Engine.Run(5.5f);
            Assert.Equal("Dahkil", ev.DialogueNameText.text);
            Engine.Run(5.5f);
            Assert.Equal(("Herwig", "Tie him up, I'm going to r... Kill him."), (ev.DialogueNameText.text, ev.DialogueText.text));
            Engine.Run(5f);
            Assert.True(ev.BlackScreen3.activeSelf);
            // Still 0 while BlackScreen3 is up, so the unlock is written in the final stretch
            // together with the scene change.
            Assert.Equal(0, PlayerPrefs.GetInt("SaveUnlockKortakosh"));
            Engine.Run(2.5f);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUnlockKortakosh"));
            Assert.True(GlobalStats.UnlockKortakosh && Achieved("UNLOCKKORTAKOSH"));
            Assert.Equal(2, Engine.ActiveScene);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FlamesFollowTheDifficultyAndThePortal()
        {
            World.Reset();
            // At DifficultyLvl 2 both changers light only their third flame. After dropping to 1,
            // the town changer, built with DoEasyLight, switches to FlameEasy, while the plain
            // changer keeps Flame2.
            GlobalStats.DifficultyLvl = 2;
            var flames = Make<FlameChanger>();
            var town = Make<FlameChangerTown>(f => f.DoEasyLight = true);
            Engine.Step();
            Assert.Equal(new[] { false, false, true, false, false }, new[] { flames.Flame0, flames.Flame1, flames.Flame2, flames.Flame3, flames.Flame4 }.Select(f => f.activeSelf));
            Assert.Equal(new[] { false, false, true, false, false }, new[] { town.FlameEasy, town.Flame1, town.Flame2, town.Flame3, town.Flame4 }.Select(f => f.activeSelf));
            GlobalStats.DifficultyLvl = 1;
            Engine.Step();
            Assert.Equal(new[] { true, false, false, false, false }, new[] { town.FlameEasy, town.Flame1, town.Flame2, town.Flame3, town.Flame4 }.Select(f => f.activeSelf));
            Assert.True(flames.Flame2.activeSelf);

            // A changer made while InsidePortal is set lights only Flame4, although DifficultyLvl
            // is still 1.
            PortalManager.InsidePortal = true;
            var portal = Make<FlameChanger>();
            Engine.Step();
            Assert.Equal(new[] { false, false, false, false, true }, new[] { portal.Flame0, portal.Flame1, portal.Flame2, portal.Flame3, portal.Flame4 }.Select(f => f.activeSelf));
        }

        [Fact]
        public void EnteringTownBuildingShowsItsPeopleAndThings()
        {
            World.Reset();
            var house = Make<TownBuildingObjectsEnable>();
            Hide(house, "NPC1", "NPC3", "Objects1", "Objects5");
            // A touch tagged Enemy is ignored. Only the plain touch shows the building's people
            // and objects, and OnTriggerExit leaves them shown.
            World.Touch(house, "OnTriggerEnter", "Enemy");
            Assert.False(house.NPC1.activeSelf);
            World.Touch(house, "OnTriggerEnter");
            Assert.True(house.NPC1.activeSelf && house.NPC3.activeSelf && house.Objects1.activeSelf && house.Objects5.activeSelf);
            World.Touch(house, "OnTriggerExit");
            Assert.True(house.NPC1.activeSelf);
        }

        [Fact]
        public void TravelMessageShowsWhileThePlayerStandsAtTheExit()
        {
            World.Reset();
            var exit = Make<PreEnterMessage>(p => p.TravelMessage = "To Fay Meadows");
            Hide(exit, "ActionDisplay");
            Enter(exit);
            Assert.True(exit.ActionDisplay.activeSelf);
            Assert.Equal("To Fay Meadows", exit.ActionText.text);
            Leave(exit);
            Assert.False(exit.ActionDisplay.activeSelf);
        }
    }
}
