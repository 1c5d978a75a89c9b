/*
 * Tests the talking NPCs and their dialogue branches. Each test builds NPCs in a reset world,
 * talks to them, and waits with Finish or Engine.Run between talks. It then checks the returned
 * text and the quest stages, inventory, souls, experience, save keys and achievements that change.
 * Static state assigned between talks chooses the branch, such as DialogueManager.StoryPoint,
 * CharacterConfig.CharacterInPlay, the QuestManager stages and inventory flags. That makes the
 * order of assignments and talks inside a test significant. The Greet1 and BackToIdle triggers
 * recorded on the character model show when a line starts and when the NPC returns to idle.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Visit;

namespace Game.Tests
{
    [Collection("Game")]
    public class TimedTalkTests
    {
        [Fact]
        public void NpcShowsTheHerosLineForSevenSecondsThenClosesWhenThePlayerLeaves()
        {
            World.Reset();
            // Character 3 in play selects NPCMessageCharacter3 over the other messages.
            CharacterConfig.CharacterInPlay = 3;
            var npc = Make<TalkToNPC>(n => { n.DialogueCharacterNo = 40; n.NPCTalkToMessage = "Talk to Old Tom"; n.NPCName = "Tom"; n.NPCMessageCharacter3 = "Hi, three."; });
            // Pressing out of range must not close the journal or trigger any animation.
            Press();
            Assert.False(JournalMenu.JournalOff);
            Assert.Empty(Model(npc).triggers);

            Enter(npc);
            Assert.True(Shown(npc, "ActionDisplay"));
            Assert.Equal("Talk to Old Tom", Text(npc, "ActionText"));
            // Talking fills the name and text, closes the journal, records dialogue number 40,
            // swaps the prompt for the dialogue box and fires Greet1.
            Press();
            Assert.Equal("Hi, three.", Text(npc, "DialogueText"));
            Assert.Equal("Tom", Text(npc, "DialogueNameText"));
            Assert.True(JournalMenu.JournalOff);
            Assert.Equal(40, DialogueManager.CharacterDialogueNo);
            Assert.True(Shown(npc, "DialogueBox"));
            Assert.False(Shown(npc, "ActionDisplay"));
            Assert.Equal(new[] { "Greet1" }, Model(npc).triggers);

            // A second press while talking does not restart the line; only one trigger exists at
            // 6.9 s.
            Press();
            Engine.Run(6.9f);
            Assert.Single(Model(npc).triggers);
            // BackToIdle fires between 6.9 s and 7.1 s, so the line lasts about seven seconds.
            Engine.Run(0.2f);
            Assert.Equal("BackToIdle", Model(npc).triggers.Last());
            // Going idle leaves the box open; it only closes when the player leaves.
            Assert.True(Shown(npc, "DialogueBox"));
            Leave(npc);
            Assert.False(Shown(npc, "DialogueBox"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TalkLeftMidwayClosesTheSharedBoxOnlyIfItStillOwnsIt()
        {
            World.Reset();
            var box = new GameObject("Box");
            // Both NPCs write into one shared box. A is marked NotInfinityNPC and B is marked
            // MoreTime.
            var a = Make<TalkToNPC>(n => { n.DialogueCharacterNo = 1; n.DialogueBox = box; n.SingleMessage = true; n.NotInfinityNPC = true; n.NPCMessageSingle = "A"; });
            var b = Make<TalkToNPC>(n => { n.DialogueCharacterNo = 2; n.DialogueBox = box; n.SingleMessage = true; n.MoreTime = true; n.NPCMessageSingle = "B"; });
            Assert.Equal("A", Talk(a));
            Leave(a);
            Engine.Run(1f);
            // B takes over the box one second after the player left A.
            Assert.Equal("B", Talk(b));
            Leave(b);
            Engine.Run(6.5f);
            // Whatever close A scheduled has not hidden the box, which B now owns. B's line is
            // still running 6.5 s after the player left.
            Assert.True(box.activeSelf);
            // A's model records no triggers here, even though its line was shown.
            Assert.Empty(Model(a).triggers);
            Engine.Run(7.6f);
            // By 14.1 s after leaving B, B's own timer has closed the box and B has gone through
            // Greet1 to BackToIdle.
            Assert.False(box.activeSelf);
            Assert.Equal(new[] { "Greet1", "BackToIdle" }, Model(b).triggers);
        }

        [Fact]
        public void HerwigAndDalrevioSpeakByStoryPoint()
        {
            World.Reset();
            var herwig = Make<TalkToHerwig>();
            var dalrevio = Make<TalkToDalrevio>();
            Assert.StartsWith("I'll guard the gate", Talk(herwig));
            Assert.StartsWith("The gates are secure", Talk(dalrevio));
            Finish(herwig, 5); Finish(dalrevio, 5);
            // Story point 40, together with character 1 in play, switches both guards to their
            // later lines.
            DialogueManager.StoryPoint = 40;
            CharacterConfig.CharacterInPlay = 1;
            Assert.StartsWith("Greetings, Dalrevio", Talk(herwig));
            Assert.StartsWith("Herwig!", Talk(dalrevio));
            // The last speaker's dialogue number, 8, is the one left in DialogueManager.
            Assert.Equal(8, DialogueManager.CharacterDialogueNo);
        }

        [Fact]
        public void AnamusMysanaAndKortakoshSpeakByStoryPointAndPartner()
        {
            World.Reset();
            CharacterConfig.CharacterInPlay = 6;
            var anamus = Make<TalkToAnamus>();
            var mysana = Make<TalkToMysana>();
            var kor = Make<TalkToKortakosh>();
            Assert.StartsWith("It'd be wise", Talk(anamus));
            Assert.Equal("I'm in no mood for conversation.", Talk(mysana));
            Assert.StartsWith("What do you need?", Talk(kor));
            Finish(anamus, 5); Finish(mysana, 5); Finish(kor, 5);
            // Changing both the story point and the character switches all three NPCs to their
            // later lines.
            DialogueManager.StoryPoint = 40;
            CharacterConfig.CharacterInPlay = 3;
            Assert.StartsWith("It's too late", Talk(anamus));
            Assert.StartsWith("We're on the path", Talk(mysana));
            Assert.StartsWith("I'll destroy anything", Talk(kor));
        }

        [Fact]
        public void BalthorStartsHisQuestAfterMainQuestTenAndUnlocksOnceOnCompletion()
        {
            World.Reset();
            // A SteamManager must exist for the achievement check to succeed. The Aldren case in
            // the next test shows the unlock saved without it.
            Engine.Create<SteamManager>("Steam");
            var balthor = Make<TalkToBalthor>();
            Assert.StartsWith("Need any fine", Talk(balthor));
            Assert.Equal(0, QuestManager.BalthorQuest);
            Finish(balthor, 5);
            QuestManager.MainQuest = 10;
            // Main quest stage 10 makes Balthor start his own quest at 10 and raise QuestStart.
            Assert.StartsWith("We were supposed", Talk(balthor));
            Assert.Equal(10, QuestManager.BalthorQuest);
            Assert.True(QuestManager.QuestStart);
            Finish(balthor, 5);
            QuestManager.BalthorQuest = 30;
            // Stage 30 completes the quest at 40, pays 250 experience, saves the unlock and grants
            // the achievement.
            Assert.StartsWith("He made it?", Talk(balthor));
            Assert.Equal(40, QuestManager.BalthorQuest);
            Assert.True(QuestManager.QuestComplete);
            Assert.Equal(250, GlobalStats.Experience);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUnlockBalthor"));
            Assert.True(GlobalStats.UnlockBalthor);
            Assert.True(Achieved("UNLOCKBALTHOR"));
            Finish(balthor, 5);
            // After completion he goes back to his default line and pays nothing more; experience
            // stays at 250.
            Assert.StartsWith("Need any fine", Talk(balthor));
            Assert.Equal(250, GlobalStats.Experience);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void UnlocksAreSavedOnlyOnceAndTheAchievementNeedsSteam()
        {
            World.Reset();
            GlobalInventory.BoxofHerbs = true;
            // Without a SteamManager the unlock is still saved and set, but the achievement stays
            // unearned.
            Talk(Make<TalkToAldren>());
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUnlockAldren"));
            Assert.True(GlobalStats.UnlockAldren);
            Assert.False(Achieved("UNLOCKALDREN"));

            World.Reset();
            Engine.Create<SteamManager>("Steam");
            // When Tobias is already unlocked, the quest still advances and pays out. Neither the
            // save key nor the achievement is written a second time.
            GlobalStats.UnlockTobias = true;
            GlobalInventory.RelicSword = true;
            Talk(Make<TalkToTobias>());
            Assert.Equal(20, QuestManager.TobiasQuest);
            Assert.Equal(250, GlobalStats.Experience);
            Assert.Equal(0, PlayerPrefs.GetInt("SaveUnlockTobias"));
            Assert.False(Achieved("UNLOCKTOBIAS"));
        }

        [Fact]
        public void MerchantMovesBalthorsQuestToThirtyExceptForBalthor()
        {
            World.Reset();
            QuestManager.BalthorQuest = 20;
            var merchant = Make<TalkToMerchant>(m => m.DialogueCharacterNo = 33);
            CharacterConfig.CharacterInPlay = 2;
            // With character 2 in play, the merchant addresses Balthor himself and leaves his
            // quest at 20.
            Assert.StartsWith("Thanks for clearing out the old road, Balthor", Talk(merchant));
            Assert.Equal(20, QuestManager.BalthorQuest);
            Finish(merchant, 5);
            CharacterConfig.CharacterInPlay = 1;
            Assert.StartsWith("Thanks for clearing out the road here", Talk(merchant));
            // Any other character moves Balthor's quest from 20 to 30 and flags an update.
            Assert.Equal(30, QuestManager.BalthorQuest);
            Assert.True(QuestManager.QuestUpdate);
        }

        [Fact]
        public void AldrenTakesTheHerbsAndUnlocksHimself()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            GlobalInventory.BoxofHerbs = true;
            var aldren = Make<TalkToAldren>();
            // The herbs are consumed, the quest is set to 20, 250 experience is paid, and the
            // unlock and achievement are recorded.
            Assert.StartsWith("Oh boy, healing herbs?", Talk(aldren));
            Assert.Equal(20, QuestManager.AldrenQuest);
            Assert.False(GlobalInventory.BoxofHerbs);
            Assert.Equal(250, GlobalStats.Experience);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUnlockAldren"));
            Assert.True(Achieved("UNLOCKALDREN"));
            // This line still runs at 7.9 s; only the greeting trigger has fired.
            Engine.Run(7.9f);
            Assert.Single(Model(aldren).triggers);
            Finish(aldren, 0.2f);
            // Later talks give the follow-up line.
            Assert.StartsWith("These herbs might", Talk(aldren));
        }

        [Fact]
        public void DahkilsQuestRunsFromHisTalkThroughGavinToTheReward()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            var dahkil = Make<TalkToDahkil>();
            var gavin = Make<TalkToDahkilAssistant>(g => g.DialogueCharacterNo = 22);
            var door = Make<LockedDoor>(d => d.GraveyardChurchDoor = true);
            Assert.StartsWith("Even the graveyard", Talk(dahkil));
            Assert.Equal(10, QuestManager.DahkilQuest);
            Finish(dahkil, 10);
            // Trying the graveyard church door moves Dahkil's quest from 10 to 12.
            Enter(door);
            Press();
            Assert.Equal(12, QuestManager.DahkilQuest);
            QuestManager.DahkilQuest = 15; // the graveyard is cleared
            // Stage 15 lets Gavin move the quest to 20 and flag an update.
            Assert.StartsWith("Thank you for clearing", Talk(gavin));
            Assert.Equal(20, QuestManager.DahkilQuest);
            Assert.True(QuestManager.QuestUpdate);
            // Dahkil then completes the quest at 30, pays 250 experience and unlocks himself.
            Assert.StartsWith("You found him?", Talk(dahkil));
            Assert.Equal(30, QuestManager.DahkilQuest);
            Assert.True(QuestManager.QuestComplete);
            Assert.Equal(250, GlobalStats.Experience);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUnlockDahkil"));
            Assert.True(GlobalStats.UnlockDahkil);
            Assert.True(Achieved("UNLOCKDAHKIL"));
            Finish(dahkil, 10);
            Assert.StartsWith("With the graveyard cleansed", Talk(dahkil));
        }

        [Fact]
        public void GavinLeavesDahkilAloneAndClosesAfterFiveSecondsEvenIfThePlayerStays()
        {
            World.Reset();
            CharacterConfig.CharacterInPlay = 5;
            var gavin = Make<TalkToDahkilAssistant>(g => g.DialogueCharacterNo = 22);
            // With character 5 in play, Gavin thanks Dahkil and leaves the quest untouched.
            Assert.StartsWith("Thank you, Dahkil!", Talk(gavin));
            Assert.Equal(0, QuestManager.DahkilQuest);
            Enter(gavin);
            // The box closes after 5 s even though the player is still inside the trigger.
            Engine.Run(5f);
            Assert.False(Shown(gavin, "DialogueBox"));
            CharacterConfig.CharacterInPlay = 1;
            // Any other character makes Gavin set the quest straight to 20 with QuestStart,
            // skipping the earlier stages.
            Talk(gavin);
            Assert.Equal(20, QuestManager.DahkilQuest);
            Assert.True(QuestManager.QuestStart);
        }

        [Fact]
        public void VagreGuardsSpeakByStoryPointAndTheFifthTalkRaisesTheGate()
        {
            World.Reset();
            DialogueManager.StoryPoint = 30;
            var guard = Make<TalkToVGuard>();
            // At story point 30 the guard moves the main quest to 31 and fires ToIdle3 instead of
            // the usual triggers.
            Assert.StartsWith("Ghilt? He's not here.", Talk(guard));
            Assert.Equal(31, QuestManager.MainQuest);
            Assert.Equal(new[] { "ToIdle3" }, Model(guard).triggers);
            var gate = Make<TalkToVGuardGateOpen>();
            // The first four talks play no gate animation.
            for (int i = 1; i <= 4; i++) { Talk(gate); Finish(gate, 10); }
            Assert.Empty(Anim(gate, "CastleGate").played);
            // The fifth talk raises the gate and starts its sound.
            Assert.StartsWith("If you're so persistent", Talk(gate));
            Assert.Equal("VagreGateUp", Anim(gate, "CastleGate").playing);
            Assert.True(gate.GateSound.isPlaying);
            Finish(gate, 10);
            Assert.StartsWith("The wizards won't let you", Talk(gate));
            // Later talks give a different line, and the gate sound is not played again.
            Assert.Equal(1, gate.GateSound.playCount);
        }

        [Fact]
        public void TobiasTakesTheRelicSwordAndUnlocksHimself()
        {
            World.Reset();
            Engine.Create<SteamManager>("Steam");
            var tobias = Make<TalkToTobias>();
            Assert.StartsWith("The undead won't stop", Talk(tobias));
            Finish(tobias, 5);
            GlobalInventory.RelicSword = true;
            // Holding the relic sword hands it over, sets the quest to 20, pays 250 experience and
            // unlocks Tobias.
            Assert.StartsWith("That's the relic sword", Talk(tobias));
            Assert.Equal(20, QuestManager.TobiasQuest);
            Assert.False(GlobalInventory.RelicSword);
            Assert.Equal(250, GlobalStats.Experience);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveUnlockTobias"));
            Assert.True(Achieved("UNLOCKTOBIAS"));
            Finish(tobias, 5);
            Assert.StartsWith("Now I can be", Talk(tobias));
        }

        [Fact]
        public void FarmerJoePaysMoreForTheLivingCat()
        {
            World.Reset();
            var joe = Make<TalkToFarmerJoe>();
            Assert.StartsWith("Lucky for us", Talk(joe));
            Assert.Equal(10, QuestManager.FayMeadowsFarmQuest);
            Finish(joe, 10);
            // Stage 30 with the living cat moves the farm quest to 50 and pays 200 souls and 200
            // experience. The living cat pays twice the dead cat's reward.
            QuestManager.FayMeadowsFarmQuest = 30;
            GlobalInventory.AliveCat = true;
            Assert.StartsWith("You found our little kitty!", Talk(joe));
            Assert.Equal(50, QuestManager.FayMeadowsFarmQuest);
            Assert.Equal(200, GlobalInventory.Souls);
            Assert.Equal(200, GlobalStats.Experience);
            Assert.False(GlobalInventory.AliveCat);
            Assert.False(Shown(joe, "TheResurrecter"));
            // The reward swaps TheResurrecter for the cat group.
            Assert.True(Shown(joe, "CatGroup"));
            Finish(joe, 5);
            Assert.StartsWith("I'm so glad", Talk(joe));
        }

        [Fact]
        public void FarmerJoeMournsTheDeadCat()
        {
            World.Reset();
            // At stage 20 the dead cat moves the quest to 40, pays 100 souls and 100 experience,
            // and marks the soul panel as collected.
            QuestManager.FayMeadowsFarmQuest = 20;
            GlobalInventory.DeadCat = true;
            var joe = Make<TalkToFarmerJoe>();
            Assert.StartsWith("Aww, our poor", Talk(joe));
            Assert.Equal(40, QuestManager.FayMeadowsFarmQuest);
            Assert.Equal(100, GlobalInventory.Souls);
            Assert.True(SoulPanel.Collected);
            Assert.False(GlobalInventory.DeadCat);
            Assert.Equal(100, GlobalStats.Experience);
        }

        [Fact]
        public void AncestorGhostShortensHisLineOnlyAfterThePlayerWalkedAway()
        {
            World.Reset();
            var ghost = Make<TalkToAncestorGhost>();
            Assert.StartsWith("Something big", Talk(ghost));
            // Waiting nearby for 12 s is not enough; the ghost repeats his long line.
            Finish(ghost, 12);
            Assert.StartsWith("Something big", Talk(ghost));
            Leave(ghost);
            // Only after leaving and 12 s passing is AncestorGift set.
            Engine.Run(12f);
            Assert.True(TalkToAncestorGhost.AncestorGift);
            Assert.StartsWith("Be careful going down", Talk(ghost));
            Engine.Run(5.9f);
            // Two completed talks account for four triggers, and the new greeting makes five. The
            // sixth, BackToIdle, arrives at about 6 s, which shows the shorter line.
            Assert.Equal(5, Model(ghost).triggers.Count);
            Engine.Run(0.2f);
            Assert.Equal(6, Model(ghost).triggers.Count);
        }

        [Fact]
        public void RedMagicGhostWarnsThenGivesTheBottleAndPaysForTheSample()
        {
            World.Reset();
            var ghost = Make<TalkToRMAncestorGhost>();
            Assert.StartsWith("Beware of the evil red magic", Talk(ghost));
            Finish(ghost, 10);
            // Main quest stage 40 starts the red magic quest at 10 and gives the empty bottle.
            QuestManager.MainQuest = 40;
            Assert.StartsWith("You are warded", Talk(ghost));
            Assert.Equal(10, QuestManager.FayMeadowsRedMagicQuest);
            Assert.True(GlobalInventory.EmptyBottle);
            Finish(ghost, 10);
            QuestManager.FayMeadowsRedMagicQuest = 20;
            GlobalInventory.FullBottle = true;
            // Stage 20 with a full bottle finishes at 30, takes the bottle and pays 500 souls and
            // 500 experience.
            Assert.StartsWith("You have a sample!", Talk(ghost));
            Assert.Equal(30, QuestManager.FayMeadowsRedMagicQuest);
            Assert.Equal(500, GlobalInventory.Souls);
            Assert.Equal(500, GlobalStats.Experience);
            Assert.False(GlobalInventory.FullBottle);
        }

        [Fact]
        public void AncientGhostTakesBackHisStaff()
        {
            World.Reset();
            var wiz = Make<TalkToGhostWiz>();
            Assert.StartsWith("I no longer remember", Talk(wiz));
            // The first talk starts the staff quest at 10 and records dialogue number 34.
            Assert.Equal(10, QuestManager.SSQuest);
            Assert.Equal(34, DialogueManager.CharacterDialogueNo);
            Finish(wiz, 10);
            QuestManager.SSQuest = 25;
            GlobalInventory.IceStaff = true;
            // Stage 25 with the staff in hand moves to 30, takes the staff and pays 250
            // experience.
            Assert.StartsWith("Ah, that's my staff!", Talk(wiz));
            Assert.Equal(30, QuestManager.SSQuest);
            Assert.False(GlobalInventory.IceStaff);
            Assert.Equal(250, GlobalStats.Experience);
            Finish(wiz, 10);
            Assert.StartsWith("I've formed an ice bridge", Talk(wiz));
        }

        [Fact]
        public void MessengerMovesTheStoryThenVanishesInMagic()
        {
            World.Reset();
            var messenger = Make<TalkToMessenger>(m => { m.NPCName = "Messenger"; m.NPCMessage = "News from the north."; });
            Assert.Equal("News from the north.", Talk(messenger));
            // Talking to the messenger sets story point 20, main quest 12 and dialogue number 19
            // in one talk.
            Assert.Equal(20, DialogueManager.StoryPoint);
            Assert.Equal(12, QuestManager.MainQuest);
            Assert.Equal(19, DialogueManager.CharacterDialogueNo);
            Engine.Run(5f);
            // At 5 s the box closes and the model plays MagicArea.
            Assert.Equal("MagicArea", Anim(messenger, "TheCharacterModel").playing);
            Assert.False(Shown(messenger, "DialogueBox"));
            Engine.Run(1.3f);
            // 1.3 s later the explosion shows and the messenger's holder is hidden.
            Assert.True(Shown(messenger, "ExplodeMagic"));
            Assert.False(Shown(messenger, "MessengerHolder"));
        }

        [Fact]
        public void AlchemistAsksForARandomIngredientAndTradesEveryOneHeldForAPotion()
        {
            World.Reset(3);
            var dana = Make<TalkToAlchemist>(d => d.DialogueCharacterNo = 50);
            string ask = Talk(dana);
            // Exactly one of the three ingredient quests is set to 10, whichever one the alchemist
            // asked for.
            int asked = new[] { QuestManager.AlchQuest1, QuestManager.AlchQuest2, QuestManager.AlchQuest3 }.Count(q => q == 10);
            Assert.Equal(1, asked);
            Assert.StartsWith("Hello there.", ask);
            Assert.True(QuestManager.QuestStart);
            Finish(dana, 10);
            QuestManager.AlchQuest1 = QuestManager.AlchQuest2 = QuestManager.AlchQuest3 = 20;
            GlobalInventory.AlchMushroom = 1;
            GlobalInventory.AlchFlower = 1;
            Assert.StartsWith("Thank you, I hope", Talk(dana));
            // With mushroom and flower held, quests 1 and 3 move to 30 and quest 2 stays at 20.
            // Both ingredients are used up for one potion and 100 experience.
            Assert.Equal((30, 20, 30), (QuestManager.AlchQuest1, QuestManager.AlchQuest2, QuestManager.AlchQuest3));
            Assert.Equal((0, 0), (GlobalInventory.AlchMushroom, GlobalInventory.AlchFlower));
            Assert.Equal(1, GlobalInventory.RevivePotion);
            Assert.Equal(100, GlobalStats.Experience);
            Finish(dana, 10);
            Assert.StartsWith("I hope that potion", Talk(dana));
        }

        [Fact]
        public void JenniferAndHerMothersNecklaceQuest()
        {
            World.Reset();
            CharacterConfig.CharacterInPlay = 5;
            var jen = Make<TalkToDaughter>(d => d.DialogueCharacterNo = 51);
            var mother = Make<TalkToMother>(m => m.DialogueCharacterNo = 52);
            // Before Jennifer has spoken, the mother gives her default line.
            Assert.StartsWith("I hope my daughter", Talk(mother));
            Finish(mother, 5);
            Assert.StartsWith("We're closed until", Talk(jen));
            Assert.Equal(10, QuestManager.JenQuest);
            // After Jennifer starts the quest at 10, the mother moves it to 20 and gives the
            // necklace.
            Assert.StartsWith("She wished to see me?", Talk(mother));
            Assert.Equal(20, QuestManager.JenQuest);
            Assert.True(GlobalInventory.FamilyNecklace);
            Finish(jen, 10);
            // Returning the necklace to Jennifer completes the quest at 30 and pays 100 experience
            // and 100 souls.
            Assert.EndsWith("Do you know any single men ready to settle down?", Talk(jen));
            Assert.Equal(30, QuestManager.JenQuest);
            Assert.False(GlobalInventory.FamilyNecklace);
            Assert.Equal(100, GlobalStats.Experience);
            Assert.Equal(100, GlobalInventory.Souls);
        }

        [Fact]
        public void EdwardsBookReachesElementraWhoThenTakesTheShards()
        {
            World.Reset();
            var edward = Make<TalkToMaraGuard>(m => m.DialogueCharacterNo = 53);
            var elementra = Make<TalkToElementra>(m => m.DialogueCharacterNo = 54);
            Assert.StartsWith("You came from Mara?", Talk(elementra));
            Finish(elementra, 7);
            // Edward starts the book quest at 10 and gives the book.
            Assert.StartsWith("I've already talked", Talk(edward));
            Assert.Equal(10, QuestManager.BookQuest);
            Assert.Equal(1, GlobalInventory.QuestBook);
            // Elementra takes the book, moves the quest to 20 and pays 200 experience.
            Assert.StartsWith("From Edward?", Talk(elementra));
            Assert.Equal(20, QuestManager.BookQuest);
            Assert.Equal(0, GlobalInventory.QuestBook);
            Assert.Equal(200, GlobalStats.Experience);
            Finish(elementra, 10);
            Assert.StartsWith("There are dragons", Talk(elementra));
            Finish(elementra, 7);
            GlobalInventory.IceShard = GlobalInventory.FireShard = 1;
            PlayerPrefs.SetInt("SaveIceShard", 1);
            Assert.StartsWith("Raw elemental shards!", Talk(elementra));
            Assert.Equal((0, 0), (GlobalInventory.IceShard, GlobalInventory.FireShard));
            // The default of 5 would show if the key were gone, so 0 means the shard save key was
            // rewritten to zero.
            Assert.Equal(0, PlayerPrefs.GetInt("SaveIceShard", 5));
            // Taking the shards adds 500 experience on top of the earlier 200 and requests a soft
            // save.
            Assert.Equal(700, GlobalStats.Experience);
            Assert.True(SOFTSAVE.DoSoftSave);
            Finish(elementra, 7);
            Assert.StartsWith("I'll be at my full potential", Talk(elementra));
            Finish(edward, 10);
            DialogueManager.StoryPoint = 40;
            // Edward's line changes at story point 40.
            Assert.StartsWith("We've cut our forces", Talk(edward));
        }

        [Fact]
        public void GhostLadyGivesTheKeyThenPaysOnceForTheSkeletonAndThenSaysGoodbye()
        {
            World.Reset();
            var lady = Make<TalkToGhostLady>(l => l.DialogueCharacterNo = 55);
            Assert.StartsWith("I saw you light", Talk(lady));
            Assert.Equal(10, QuestManager.GLQuest);
            // The first talk starts the quest at 10, gives the tavern key and swaps the locked
            // basement for the unlocked one.
            Assert.Equal(1, GlobalInventory.TavernKey);
            Assert.False(Shown(lady, "TavernBasementLocked"));
            Assert.True(Shown(lady, "TavernBasementUnlocked"));
            Finish(lady, 10);
            UnderTownManager.SkeletonKilled = 1;
            // One killed skeleton completes the quest at 30 and pays 150 souls.
            Assert.StartsWith("You've done it", Talk(lady));
            Assert.Equal(30, QuestManager.GLQuest);
            Assert.Equal(150, GlobalInventory.Souls);
            Finish(lady, 10);
            // QuestComplete is cleared by hand, so staying false shows the goodbye does not
            // complete the quest again; the souls also stay at 150.
            QuestManager.QuestComplete = false;
            Assert.StartsWith("I've always shown up", Talk(lady));
            Assert.Equal(150, GlobalInventory.Souls);
            Assert.False(QuestManager.QuestComplete);
        }
    }
}
