/*
 * Checks short-lived effect scripts and small helpers. Explosions and timed destroyers vanish on
 * their own schedules, and impact sounds play only for the harder collision. Look-at and follow
 * scripts track a target, and a rig's weight turns toward and then away from the player. Meshes
 * combine into one, and the shader demo scripts animate a material and page through example sets.
 * A destroyed component compares as false, which is how the disappearance checks work.
 */
using UnityEngine;
using UnityEngine.Animations.Rigging;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class EffectTests
    {
        [Fact]
        public void EffectsExpireOnTheirTimersAndImpactsSoundOnlyWhenHard()
        {
            World.Reset();
            var two = Engine.Create<ExplodeScript>("Explode");
            var one = Engine.Create<ExplodeScript2>("Explode2");
            var timer = Engine.Create<DestroyOnTimer>("Timer");
            var custom = Engine.Create<DestroyOnStartCustom>("Custom");
            // RedMagic true should play only the red explosion sound.
            var red = Engine.Create<MBExplodeScript>("RedBoom", null, b => b.RedMagic = true);
            Engine.Step();
            Assert.Equal((1, 0), (red.RedMagicExplode.playCount, red.MagicExplode.playCount));
            // One second removes only ExplodeScript2. By two seconds ExplodeScript, DestroyOnTimer
            // and the red explosion are gone too, while DestroyOnStartCustom lasts until within
            // ten seconds.
            Engine.Run(1f);
            Assert.False(one);
            Assert.True(two && timer && red);
            Engine.Run(1f);
            Assert.False(two || timer || red);
            Assert.True(custom);
            Engine.Run(8f);
            Assert.False(custom);

            var once = Engine.Create<CollideOnce>("Crate");
            var three = Engine.Create<CollideThree>("Barrel");
            // Each body is hit at speed 1 and then at speed 3 against a new floor object. A single
            // sound in total per body means only the harder impact counted.
            foreach (var speed in new[] { 1f, 3f })
                foreach (Component c in new Component[] { once, three })
                    c.SendMessage("OnCollisionEnter", new Collision(new GameObject("Floor"), new Vector3(0, speed, 0)), SendMessageOptions.DontRequireReceiver);
            Assert.Equal(1, once.ImpactFx.playCount);
            Assert.Equal(1, three.ImpactFx1.playCount + three.ImpactFx2.playCount + three.ImpactFx3.playCount);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FollowersFaceAndTrailTheirTargetsAndRigsTurnToThePlayer()
        {
            World.Reset();
            // With the target at (0,0,1) and the looker at (1,0,1), the target lies one unit along
            // -x, so after ten frames the looker's forward x should be -1.
            var target = new GameObject("Target") { transform = { position = new Vector3(0, 0, 1) } };
            var looker = Engine.Create<LookAtScript>("Looker", null, l => { l.TheDest = target; l.transform.position = new Vector3(1, 0, 1); });
            var follower = Engine.Create<FollowTarget>("Follower", null, f => f.TheTarget = target);
            // The rig starts at weight 0. LookAtPlayer is expected to raise it into 0.8–1 within
            // ten frames, then drop it into 0–0.2 within twenty once InfrontOfCharacter is 3.
            var rig = Engine.Create<Rig>("Rig", null, r => r.weight = 0f);
            rig.gameObject.AddComponent<LookAtPlayer>();
            Engine.Step(10);
            Assert.Equal(-1f, looker.transform.forward.x, 3);
            Assert.Equal(0.5f, follower.transform.position.z, 4);
            Assert.InRange(rig.weight, 0.8f, 1f);
            PlayerOnEnable.InfrontOfCharacter = 3;
            Engine.Step(20);
            Assert.InRange(rig.weight, 0f, 0.2f);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void MeshesCombineAndShaderDemosAnimateAndPage()
        {
            World.Reset();
            var mesh = Engine.Create<CombineMeshRender>("Rocks", null, c =>
            {
                c.gameObject.AddComponent<MeshFilter>();
                c.gameObject.AddComponent<MeshCollider>();
                c.transform.position = new Vector3(4, 5, 6);
                c.transform.localScale = new Vector3(2, 2, 2);
            });
            Engine.Step();
            var filter = mesh.GetComponent<MeshFilter>();
            // The mesh must be combined once and shared by the collider. The transform must end at
            // the origin with unit scale even though it started at (4,5,6) with scale 2.
            Assert.Equal(1, filter.mesh.combined);
            Assert.Same(filter.mesh, mesh.GetComponent<MeshCollider>().sharedMesh);
            Assert.Equal((Vector3.zero, new Vector3(1, 1, 1)), (mesh.transform.position, mesh.transform.localScale));

            var dissolve = Engine.Create<U10PS_DissolveOverTime>("Dissolve", null, d => d.gameObject.AddComponent<MeshRenderer>().materials = new[] { new Material() });
            Engine.Run(1f);
            // The _Cutoff value is compared to three decimal places.
            Assert.Equal(Mathf.Sin(0.98f * 0.5f), dissolve.GetComponent<MeshRenderer>().materials[0].floats["_Cutoff"], 3);

            var sets = new[] { new Example { name = "Fire", objects = new[] { new GameObject("A") } }, new Example { name = "Ice", objects = new[] { new GameObject("B") } } };
            var review = Engine.Create<U10PS_ExampleReview>("Review", null, r => r.examples = sets);
            Engine.Step();
            Assert.Equal("Fire", review.exampleName.text);
            // RightArrow moves to the second set and hides the first. Next on the last set leaves
            // it there, and Previous returns to the first set and swaps which set is shown.
            Engine.PressButton("RightArrow");
            Engine.Step();
            Assert.Equal("Ice", review.exampleName.text);
            Assert.False(sets[0].objects[0].activeSelf);
            review.Next();
            Assert.Equal("Ice", review.exampleName.text);
            review.Previous();
            Assert.Equal(("Fire", true, false), (review.exampleName.text, sets[0].objects[0].activeSelf, sets[1].objects[0].activeSelf));
            Assert.Empty(Engine.Errors);
        }
    }
}
