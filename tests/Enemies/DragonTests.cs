using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class DragonTests
    {
        [Fact]
        public void BoneDragonBanksAirHitsInItsRelayAndDiesOnTheGround()
        {
            World.Reset();
            var dragon = Foe.Spawn<BoneDragonAI>(World.Player(), new Vector3(0, 0, 5), e =>
            {
                e.gameObject.AddComponent<MeshCollider>();
                e.BoneDragonFlyHolder = World.Hidden();
            });
            var relay = Engine.Create<BoneDragonRelayAI>("Flyer");
            Engine.Step();
            Assert.False(NecroInf2AI.IsAlert);
            Foe.Bash(relay, 0);
            Assert.True(NecroInf2AI.IsAlert);
            Engine.Run(3.1f);

            Assert.True(Foe.Watch(90f, () => dragon.BoneDragonFlyHolder.activeSelf, Foe.InArea(dragon)));
            Foe.Bash(dragon, 500);
            Foe.Bash(relay, 100);
            Assert.True(Foe.Watch(10f, () => !dragon.BoneDragonFlyHolder.activeSelf));
            World.Touch(dragon, "OnTriggerExit", "PlayerArea");
            Engine.Step();
            Assert.Equal(2900, dragon.EnemyHealth);
            Assert.Equal(2900f, dragon.HealthSlider.value);

            Foe.Bash(dragon, 3000);
            Engine.Run(0.6f);
            Assert.True(BoneDragonAI.BoneDragonKill);
            Assert.False(dragon.GetComponent<MeshCollider>().enabled);
            Assert.Equal((1, 3000), (GlobalStats.KillCount, GlobalStats.Experience));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FireDragonBanksAirHitsInItsOwnRelayAndEndsTheQuest()
        {
            World.Reset();
            QuestManager.DarkElfQuest1 = 30;
            var dragon = Foe.Spawn<EleDragonAI>(World.Player(), new Vector3(0, 0, 5), e =>
            {
                e.FireDragon = true;
                e.gameObject.AddComponent<MeshCollider>();
                e.BoneDragonFlyHolder = World.Hidden();
            });
            var relay = Engine.Create<EleDragonRelayAI>("Flyer");
            Engine.Run(3.1f);
            Assert.True(EleDragonAI.IsAlert);
            Assert.Equal(1750, dragon.EnemyHealth);

            Assert.True(Foe.Watch(90f, () => dragon.BoneDragonFlyHolder.activeSelf, Foe.InArea(dragon)));
            Foe.Bash(relay, 100);
            Assert.True(Foe.Watch(10f, () => !dragon.BoneDragonFlyHolder.activeSelf));
            World.Touch(dragon, "OnTriggerExit", "PlayerArea");
            Engine.Step();
            Assert.Equal(1650, dragon.EnemyHealth);

            GlobalStats.MagicDamage = 10;
            World.Touch(dragon, "OnTriggerEnter", "Fireball");
            Assert.Equal(1650, dragon.EnemyHealth);
            World.Touch(dragon, "OnTriggerEnter", "IceMagic");
            Assert.Equal(1625, dragon.EnemyHealth);
            Foe.Bash(dragon, 2000);
            Engine.Run(0.6f);
            Assert.Equal((40, true), (QuestManager.DarkElfQuest1, QuestManager.QuestUpdate));
            Assert.Equal((1, 1), (SteamCk.FireDragon, SunderedManager.FireDragonDefeated));
            Engine.Run(7f);
            Assert.Equal(2, MusicMenu.DoMusicTrigger);
            Assert.Empty(Engine.Errors);
        }
    }
}
