/*
 * Checks the journal. Opening it shows the entry for each quest's current stage. A quest update
 * notice closes it, while a waypoint notice does not. Overlay screens close it without a sound and
 * block the toggle. Scene builds the journal with its screen hidden, plus a QuestManager, and
 * steps once before returning them.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class JournalTests
    {
        static (JournalMenu, QuestManager) Scene()
        {
            var journal = Engine.Create<JournalMenu>("Journal", null, j => j.JournalScreen = World.Hidden("JournalScreen"));
            var quests = Engine.Create<QuestManager>("Quests");
            Engine.Step();
            return (journal, quests);
        }

        /// <summary>
        /// Returns the name of the clip playing on the text's Animation, which the tests use to
        /// confirm a notice ran.
        /// </summary>
        static string Anim(GameObject text) => text.GetComponent<Animation>().playing;

        [Fact]
        public void TheJournalShowsEachQuestStageAndAQuestNoticeClosesIt()
        {
            World.Reset();
            QuestManager.MainQuest = 20;
            QuestManager.DahkilQuest = 12;
            QuestManager.BookQuest = 10;
            var (journal, quests) = Scene();

            // Opening shows only the entries matching the set stages: MQ20, Dahkil12 and
            // BookQuest10. Other stages of the same quests stay hidden.
            Engine.Press("JournalMenu");
            Assert.True(JournalMenu.JournalMenuActive && journal.JournalScreen.activeSelf);
            Assert.True(journal.MQ20.activeSelf && journal.Dahkil12.activeSelf && journal.BookQuest10.activeSelf);
            Assert.False(journal.MQ0.activeSelf || journal.Dahkil10.activeSelf || journal.AldEnd.activeSelf);

            // Within two steps a quest update plays its text animation and effect and closes the
            // journal. The journal sound count of 2 covers the open and the close.
            QuestManager.QuestUpdate = true;
            Engine.Step(2);
            Assert.Equal("QuestTextAnim", Anim(quests.QuestUpdateText));
            Assert.Equal(1, quests.QuestStartFx.playCount);
            Assert.False(JournalMenu.JournalMenuActive || journal.JournalScreen.activeSelf);
            Assert.Equal(2, journal.JournalSound.playCount);

            // Opening and closing again adds one journal sound each, giving 4.
            Engine.Press("JournalMenu");
            Engine.Press("JournalMenu");
            Assert.False(journal.JournalScreen.activeSelf);
            Assert.Equal(4, journal.JournalSound.playCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void OverlaysCloseTheJournalSilentlyAndBlockTheToggle()
        {
            World.Reset();
            QuestManager.MainQuest = 20;
            QuestManager.AldEnd = 10;
            var (journal, quests) = Scene();
            Action<bool>[] overlays =
            {
                b => PauseMenu1.PauseMenuActive = b, b => GlobalHealth.PlayerDied = b, b => UpgradeMenu.SoulStoneActive = b,
                b => PauseMenu1.WeaponUpgradeOnLevelup = b, b => WeaponFindManager.InWeaponFind = b, b => WeaponFindRoll.InWeaponRoll = b,
            };
            // Each pass opens the journal, then raises one overlay. The journal shuts silently,
            // and a toggle pressed under the overlay is ignored. The overlay is cleared before the
            // next pass.
            foreach (var overlay in overlays)
            {
                Engine.Press("JournalMenu");
                Assert.True(journal.JournalScreen.activeSelf);
                int sounds = journal.JournalSound.playCount;
                overlay(true);
                Engine.Step();
                Assert.False(JournalMenu.JournalMenuActive || journal.JournalScreen.activeSelf);
                Engine.Press("JournalMenu");
                Assert.False(journal.JournalScreen.activeSelf);
                Assert.Equal(sounds, journal.JournalSound.playCount);
                overlay(false);
            }

            // The ending entry replaces the main quest's.
            Assert.True(journal.AldEnd.activeSelf);
            Assert.False(journal.MQ20.activeSelf);

            // A close request made while the journal is shut is dropped, and a waypoint notice
            // leaves the journal open.
            JournalMenu.JournalOff = true;
            Engine.Step();
            Engine.Press("JournalMenu");
            // Unlike a quest update, the waypoint notice plays WUPText and WUPFx without closing
            // the journal.
            QuestManager.WUPoint = true;
            Engine.Step(2);
            Assert.True(journal.JournalScreen.activeSelf);
            Assert.Equal("QuestTextAnim", Anim(quests.WUPText));
            Assert.Equal(1, quests.WUPFx.playCount);
            Assert.Empty(Engine.Errors);
        }
    }
}
