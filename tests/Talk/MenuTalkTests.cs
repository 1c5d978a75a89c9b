/*
 * Covers the talk-menu NPCs built with Menu. Each test enters the NPC, presses to open a dialogue,
 * picks topics through the component's Button methods and closes with Press or ButtonEnd, then
 * checks the active panels and buttons, whether the player is held, and the quest, stat, inventory
 * and PlayerPrefs values written. Several effects appear only after the farewell plus
 * Engine.Step(2), so assertions come after those steps. The loop tests reset World on each pass to
 * check one branch per difficulty or curse state, and the ending tests run the clock until a scene
 * load.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;
using static Game.Tests.Visit;

namespace Game.Tests
{
    [Collection("Game")]
    public class MenuTalkTests
    {
        [Fact]
        public void CrookstaffOpensTheFirstTalkHoldsThePlayerAndAlertsOnClose()
        {
            World.Reset();
            var crook = Menu<TalkToCrookstaff>();
            Hide(crook, "Dialogue0", "DialogueBox", "TutorialJournal");
            Press();
            Assert.False(crook.Dialogue0.activeSelf);

            Enter(crook);
            Press();
            Assert.Equal("Talk to Crookstaff", crook.ActionText.text);
            Assert.True(crook.Dialogue0.activeSelf && crook.DialogueBox.activeSelf);
            Assert.False(crook.TutorialArrow.activeSelf || crook.SmallChatBox.activeSelf || crook.RegularCross.activeSelf);
            // Opening the first talk sets MainQuest to 1 and CharacterDialogueNo to 9 at once,
            // before any farewell.
            Assert.Equal(1, QuestManager.MainQuest);
            Assert.Equal(9, DialogueManager.CharacterDialogueNo);
            Assert.True(Held());

            // The closing press locks the cursor, but the player is released and QuestUpdate
            // raised only after the next Step.
            Press();
            Assert.False(crook.DialogueBox.activeSelf || crook.Dialogue0.activeSelf);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Engine.Step();
            Assert.False(Held());
            Assert.True(QuestManager.QuestUpdate);
            Assert.True(crook.TutorialJournal.activeSelf);
            // Opening the journal hides the tutorial hint on the next Step.
            JournalMenu.JournalMenuActive = true;
            Engine.Step();
            Assert.False(crook.TutorialJournal.activeSelf);

            // Cleared by hand so the repeat talk can show it is not raised again. UIAccept
            // reaching 2 counts one accept per farewell.
            QuestManager.QuestUpdate = false;
            Enter(crook);
            Press();
            crook.ButtonEnd();
            Engine.Step(2);
            Assert.False(QuestManager.QuestUpdate);
            Assert.Equal(2, crook.UIAccept.playCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void CrookstaffsLaterTalksOfferTheirButtonsAndAlertOnlyWhenTheMainQuestRises()
        {
            World.Reset();
            // At StoryPoint 20 with MainQuest 12, opening raises MainQuest to 20, and QuestUpdate
            // follows the farewell. In the second talk MainQuest is already 41 at StoryPoint 40,
            // and QuestUpdate stays false.
            DialogueManager.StoryPoint = 20;
            QuestManager.MainQuest = 12;
            var crook = Menu<TalkToCrookstaff>();
            Hide(crook, "Dialogue20", "Dialogue20DI", "TheDIButton", "Dialogue40Necropolis", "TheNecropolisButton");
            Enter(crook);
            Press();
            Assert.True(crook.Dialogue20.activeSelf && crook.TheDIButton.activeSelf);
            Assert.Equal(20, QuestManager.MainQuest);
            // ButtonDI swaps Dialogue20 and its button for Dialogue20DI, and ButtonEnd then hides
            // that panel too.
            crook.ButtonDI();
            Assert.True(crook.Dialogue20DI.activeSelf);
            Assert.False(crook.Dialogue20.activeSelf || crook.TheDIButton.activeSelf);
            crook.ButtonEnd();
            Engine.Step(2);
            Assert.True(QuestManager.QuestUpdate);
            Assert.False(crook.Dialogue20DI.activeSelf);

            QuestManager.QuestUpdate = false;
            DialogueManager.StoryPoint = 40;
            QuestManager.MainQuest = 41;
            Enter(crook);
            Press();
            Assert.True(crook.TheNecropolisButton.activeSelf);
            crook.ButtonNecropolis();
            Assert.True(crook.Dialogue40Necropolis.activeSelf);
            Press();
            Engine.Step(2);
            Assert.False(QuestManager.QuestUpdate);
        }

        [Fact]
        public void CrookstaffsEndingUnlocksDalrevioRecordsTheWinAndLoadsTheCredits()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            // CharacterInPlay 8 at StoryPoint 50 selects Dialogue50Cai, and DifficultyLvl 2
            // selects the hard rewards checked below.
            CharacterConfig.CharacterInPlay = 8;
            DialogueManager.StoryPoint = 50;
            GlobalStats.DifficultyLvl = 2;
            GlobalStats.KillCount = 321;
            GlobalStats.Level = 17;
            var end = Menu<TalkToCrookstaffEND>();
            Hide(end, "Dialogue50Cai", "BeatGameHard", "CharCai", "LoadScreenX");
            Enter(end);
            Press();
            Assert.True(end.Dialogue50Cai.activeSelf);
            Assert.True(Held());
            Assert.False(GameObject.FindGameObjectWithTag("PlayerMaster").GetComponent<WeaponSwap>().enabled);

            // Two presses give one UIAccept play, and right after them the rewards are stored and
            // the kill count and level show as 321 and 17.
            Press();
            Press();
            Assert.Equal(1, end.UIAccept.playCount);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUnlockDalrevio"));
            Assert.True(GlobalStats.UnlockDalrevio);
            Assert.True(Achieved("UNLOCKCAIUS") && Achieved("HARDGAME"));
            Assert.True(end.BeatGameHard.activeSelf && end.CharCai.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveBeatGameHard"));
            Assert.Equal(("321", "17"), (end.GOKills.text, end.GOLevel.text));
            Assert.True(QuestManager.QuestComplete && MusicMenu.BeatTheGame);
            Assert.Equal("BlackFadeInAnim", Anim(end, "TheBlackScreen").playing);

            // LoadScreenX appears between run totals 5.9 and 6.1. After a further Run(2f), scene 3
            // is active with the slider at 1.
            Engine.Run(5.9f);
            Assert.False(end.LoadScreenX.activeSelf);
            Engine.Run(0.2f);
            Assert.True(end.LoadScreenX.activeSelf && PlayerCameraControl.PlayerCamOff);
            Engine.Run(2f);
            Assert.Equal(3, Engine.ActiveScene);
            Assert.Equal(1f, end.progressSlider.value);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void CrookstaffsEndingRewardsEachDifficultyItsOwnWay()
        {
            // One pass per DifficultyLvl. At 0, BeatGameNormal shows, SaveBeatGameNormal is stored
            // and NORMALGAME is granted. At 1, BeatGameEasy shows and no key is checked. At 3,
            // SaveBeatGameUltraHard is stored. No pass touches the hard rewards.
            foreach (var (level, banner, key) in new[] { (0, "BeatGameNormal", "SaveBeatGameNormal"), (1, "BeatGameEasy", null), (3, "BeatGameUltraHard", "SaveBeatGameUltraHard") })
            {
                World.Reset();
                Engine.Create<SteamManager>("Steam");
                GlobalStats.DifficultyLvl = level;
                var end = Menu<TalkToCrookstaffEND>();
                Hide(end, banner);
                Enter(end);
                Press();
                end.ButtonEnd();
                Assert.True(Visit.Shown(end, banner));
                if (key != null) Assert.Equal(1, PlayerPrefs.GetInt(key));
                Assert.Equal(level == 0, Achieved("NORMALGAME"));
                Assert.False(Achieved("HARDGAME"));
                Assert.Equal(0, PlayerPrefs.GetInt("SaveBeatGameHard"));
            }
            // Checked after the loop, so it reflects the last pass, level 3.
            Assert.True(GlobalStats.BeatGameUltraHard);
        }

        [Fact]
        public void GhiltLiftsTheCurseGrantsProtectionAndPlaysTheMessageOnFarewell()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            // StoryPoint 30 with TheCurse 2 opens Dialogue2, which sets TheCurse to 0, grants
            // EvilMagicProtection and moves MainQuest and StoryPoint to 40.
            DialogueManager.StoryPoint = 30;
            GlobalStats.TheCurse = 2;
            var ghilt = Menu<TalkToGhilt>();
            Hide(ghilt, "Dialogue2", "Dialogue3", "BothMessage");
            // While InWeaponRoll is set the press opens nothing, and the press after clearing it
            // opens the talk.
            WeaponFindRoll.InWeaponRoll = true;
            Enter(ghilt);
            Press();
            Assert.False(ghilt.Dialogue2.activeSelf);
            WeaponFindRoll.InWeaponRoll = false;
            Press();
            Assert.True(ghilt.Dialogue2.activeSelf && Held());
            Assert.Equal((0, true), (GlobalStats.TheCurse, GlobalStats.EvilMagicProtection));
            Assert.Equal((40, 40), (QuestManager.MainQuest, DialogueManager.StoryPoint));
            // The farewell releases the player, opens StormholdBackExit, plays BothMessage, plays
            // CurseHeal once and grants REDMAGIC.
            Press();
            Assert.False(Held());
            Assert.True(NorthRoadManager.StormholdBackExit);
            Assert.True(ghilt.BothMessage.activeSelf);
            Assert.Equal("CursedMessageRuins", Anim(ghilt, "BothMessage").playing);
            Assert.Equal(1, ghilt.CurseHeal.playCount);
            Assert.True(Achieved("REDMAGIC"));

            // A later talk opens Dialogue3, and its farewell leaves CurseHeal at 1, so the cure is
            // given once.
            Enter(ghilt);
            Press();
            Assert.True(ghilt.Dialogue3.activeSelf);
            Press();
            Engine.Step(2);
            Assert.Equal(1, ghilt.CurseHeal.playCount);
        }

        [Fact]
        public void GhiltsMessageSaysWhatHeDid()
        {
            // In the first pass TheCurse is 1 with protection held, which shows CurseRemoveMessage
            // without the achievement. In the second neither is present, which shows
            // ProtectionMessage and grants REDMAGIC. Exactly one of the three messages must be
            // shown.
            foreach (var (curse, protectedAlready, message, achieved) in new[] { (1, true, "CurseRemoveMessage", false), (0, false, "ProtectionMessage", true) })
            {
                World.Reset();
                Engine.Create<SteamManager>("Steam");
                GlobalStats.TheCurse = curse;
                GlobalStats.EvilMagicProtection = protectedAlready;
                var ghilt = Menu<TalkToGhilt>();
                Hide(ghilt, "BothMessage", "CurseRemoveMessage", "ProtectionMessage");
                Enter(ghilt);
                Press();
                Assert.True(ghilt.Dialogue1.activeSelf);
                ghilt.ButtonEnd();
                Engine.Step(2);
                Assert.Equal(new[] { message }, new[] { "BothMessage", "CurseRemoveMessage", "ProtectionMessage" }.Where(m => Visit.Shown(ghilt, m)));
                Assert.Equal(achieved, Achieved("REDMAGIC"));
            }
        }

        [Fact]
        public void NereidStartsHerQuestByTopicAndPaysForTheMemoryShardOnFarewell()
        {
            World.Reset();
            var nereid = Menu<TalkToGhostWiz2>();
            Hide(nereid, "Dialogue0", "Dialogue20", "TeleportPad", "DialogueTopic1");
            Enter(nereid);
            Press();
            Assert.True(nereid.Dialogue0.activeSelf && nereid.TalkButton.activeSelf && Held());
            Assert.Equal(35, DialogueManager.CharacterDialogueNo);
            // ButtonT1 sets SSCQuest to 10 and shows the teleport pad at once, but QuestStart
            // rises only after the farewell and two Steps.
            nereid.ButtonT1();
            Assert.Equal(10, QuestManager.SSCQuest);
            Assert.True(nereid.TeleportPad.activeSelf && nereid.DialogueTopic1.activeSelf);
            Assert.False(QuestManager.QuestStart);
            Press();
            Engine.Step(2);
            Assert.True(QuestManager.QuestStart);
            Assert.False(Held());

            // With SSCQuest 20 and the shard held, opening takes the shard and moves the quest to
            // 30. The 500 experience and 500 souls arrive only after the farewell.
            QuestManager.SSCQuest = 20;
            GlobalInventory.MemoryShard = true;
            Enter(nereid);
            Press();
            Assert.True(nereid.Dialogue20.activeSelf);
            Assert.Equal(30, QuestManager.SSCQuest);
            Assert.False(GlobalInventory.MemoryShard);
            Assert.Equal(0, GlobalStats.Experience);
            Press();
            Engine.Step(2);
            Assert.True(QuestManager.QuestComplete && SoulPanel.Collected);
            Assert.Equal((500, 500), (GlobalStats.Experience, GlobalInventory.Souls));
            // Across both talks the model's trigger list reads two Greet1 followed by two
            // BackToIdle.
            Engine.Run(10f);
            Assert.Equal(new[] { "Greet1", "Greet1", "BackToIdle", "BackToIdle" }, Model(nereid).triggers);
        }

        [Fact]
        public void MatriarchPaysEachStageOfHerQuestOnFarewell()
        {
            // Each stage pays on farewell. Stage 10 starts the quest, stage 20 becomes 30 with 500
            // experience, and stage 40 becomes 50 for 1000 in total. Stage 20 with
            // FireDragonDefeated = 1 jumps straight to 50 and adds 1000, giving 2000.
            World.Reset();
            var mother = Menu<TalkToMatriarch>();
            Enter(mother);
            Press();
            Assert.Equal(10, QuestManager.DarkElfQuest1);
            Assert.True(Held());
            Press();
            Engine.Step(2);
            Assert.True(QuestManager.QuestStart);
            Assert.False(Held());

            QuestManager.DarkElfQuest1 = 20;
            Enter(mother);
            Press();
            Press();
            Engine.Step(2);
            Assert.Equal(30, QuestManager.DarkElfQuest1);
            Assert.Equal(500, GlobalStats.Experience);
            Assert.True(QuestManager.QuestUpdate);

            QuestManager.DarkElfQuest1 = 40;
            Enter(mother);
            Press();
            Press();
            Engine.Step(2);
            Assert.Equal(50, QuestManager.DarkElfQuest1);
            Assert.Equal(1000, GlobalStats.Experience);
            Assert.True(QuestManager.QuestComplete);

            QuestManager.DarkElfQuest1 = 20;
            SunderedManager.FireDragonDefeated = 1;
            Enter(mother);
            Press();
            mother.ButtonEnd();
            Engine.Step(2);
            Assert.Equal(50, QuestManager.DarkElfQuest1);
            Assert.Equal(2000, GlobalStats.Experience);
        }

        [Fact]
        public void DarkImmortalTalksThroughHisButtonsAndOpensTheDoorWhenToldToDie()
        {
            World.Reset();
            var dark = Menu<TalkToDarkImmortal>();
            Hide(dark, "Dialogue0", "Dialogue1", "Dialogue2", "The1Button", "The2Button", "ActionDisplay");
            Enter(dark);
            Press();
            Assert.True(dark.Dialogue0.activeSelf && dark.The1Button.activeSelf && Held());
            // Button1 and Button2 step from Dialogue0 to Dialogue1 to Dialogue2, each hiding the
            // previous panel and showing the next button. ButtonDie closes the talk and opens the
            // upper tower door.
            Assert.Equal(69, DialogueManager.CharacterDialogueNo);
            dark.Button1();
            Assert.True(dark.Dialogue1.activeSelf && dark.The2Button.activeSelf);
            Assert.False(dark.Dialogue0.activeSelf || dark.The1Button.activeSelf);
            dark.Button2();
            Assert.True(dark.Dialogue2.activeSelf);
            dark.ButtonDie();
            Assert.False(dark.Dialogue2.activeSelf);
            Assert.True(DIUpperTowerManager.DoorOpen);
            // After ButtonDie the player is free after one Step, and a new press shows neither the
            // prompt nor a dialogue.
            Enter(dark);
            Engine.Step();
            Assert.False(Held());
            Enter(dark);
            Press();
            Assert.False(dark.ActionDisplay.activeSelf || dark.Dialogue0.activeSelf);
        }

        [Fact]
        public void ResurrecterRevivesTheCatOnlyForAHundredSouls()
        {
            World.Reset();
            QuestManager.FayMeadowsFarmQuest = 20;
            // 99 souls is one short, so agreeing shows DialogueAgreeNoSouls and changes nothing.
            // At exactly 100 the souls drop to 0, the quest goes from 20 to 30 and the cat becomes
            // alive. A later talk opens DialogueAgreeX without the yes button.
            GlobalInventory.Souls = 99;
            GlobalInventory.DeadCat = true;
            var rez = Menu<TalkToResurrecter>();
            Hide(rez, "Dialogue0", "TheYesButton", "DialogueAgree", "DialogueAgreeNoSouls", "DialogueAgreeX");
            Enter(rez);
            Press();
            Assert.True(rez.Dialogue0.activeSelf && rez.TheYesButton.activeSelf && Held());
            rez.ButtonAgreeToRez();
            Assert.True(rez.DialogueAgreeNoSouls.activeSelf);
            Assert.Equal((20, 99), (QuestManager.FayMeadowsFarmQuest, GlobalInventory.Souls));
            Press();
            Engine.Step(2);
            Assert.False(Held() || rez.DialogueAgreeNoSouls.activeSelf);

            GlobalInventory.Souls = 100;
            Enter(rez);
            Press();
            rez.ButtonAgreeToRez();
            Assert.True(rez.DialogueAgree.activeSelf);
            Assert.Equal((30, 0), (QuestManager.FayMeadowsFarmQuest, GlobalInventory.Souls));
            Assert.True(GlobalInventory.AliveCat && !GlobalInventory.DeadCat);
            Press();
            Engine.Step(2);
            Enter(rez);
            Press();
            Assert.True(rez.DialogueAgreeX.activeSelf);
            Assert.False(rez.TheYesButton.activeSelf);
        }

        [Fact]
        public void NecromancersBlowUpWhenTheDealIsRefusedAndTalkOnlyOnce()
        {
            World.Reset();
            var deal = Menu<TalkToNecroDeal>();
            Hide(deal, "Dialogue0", "TheYesButton", "TheFarewellButton", "BlastArea1", "BlastArea3");
            Enter(deal);
            Press();
            Assert.True(deal.Dialogue0.activeSelf && deal.TheYesButton.activeSelf && deal.TheFarewellButton.activeSelf && Held());
            // Closing without agreeing starts the blast. Necro3 plays MagicArea, and by Run(1.3f)
            // both necromancer groups are gone and the two blast areas show. Entering again opens
            // nothing.
            Press();
            Engine.Step();
            Assert.False(Held());
            Assert.Equal("MagicArea", Anim(deal, "Necro3").playing);
            Assert.True(deal.Necro1Group.activeSelf);
            Engine.Run(1.3f);
            Assert.False(deal.Necro1Group.activeSelf || deal.Necro3Group.activeSelf);
            Assert.True(deal.BlastArea1.activeSelf && deal.BlastArea3.activeSelf);
            Enter(deal);
            Press();
            Assert.False(deal.Dialogue0.activeSelf || Held());
        }

        [Fact]
        public void BetrayingTheNecromancersLoadsTheirEndingScene()
        {
            World.Reset();
            var deal = Menu<TalkToNecroDeal>();
            Hide(deal, "Dialogue1", "TheFarewellEndingButton", "BlackScreen", "LoaderUI", "LoadImage1", "LoadImage2", "LoadImage3", "LoadImage4");
            Enter(deal);
            Press();
            // ButtonAgreeToBetray replaces Dialogue0 and the farewell button with Dialogue1 and
            // the ending button.
            deal.ButtonAgreeToBetray();
            Assert.True(deal.Dialogue1.activeSelf && deal.TheFarewellEndingButton.activeSelf);
            Assert.False(deal.TheFarewellButton.activeSelf || deal.Dialogue0.activeSelf);
            deal.ButtonEndX();
            Engine.Step();
            Assert.True(deal.BlackScreen.activeSelf);
            // By Run(2f), AldEnd is 10 and the loader shows exactly one of four load images. After
            // another Run(2f), scene 42 is active with the slider at 1, and Necro1 never animates
            // on this path.
            Engine.Run(2f);
            Assert.False(deal.BlackScreen.activeSelf || deal.PlayCanvas.activeSelf);
            Assert.Equal(10, QuestManager.AldEnd);
            Assert.True(QuestManager.QuestUpdate && GlobalHealth.SpecialEvent && deal.LoaderUI.activeSelf);
            Assert.Single(new[] { deal.LoadImage1, deal.LoadImage2, deal.LoadImage3, deal.LoadImage4 }, i => i.activeSelf);
            Engine.Run(2f);
            Assert.Equal(42, Engine.ActiveScene);
            Assert.Equal(1f, deal.progressSlider.value);
            Assert.Empty(Anim(deal, "Necro1").played);
        }
    }
}
