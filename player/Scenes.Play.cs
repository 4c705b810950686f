// What playing a level needs beyond its start: the specials' effects (the events of their "SpecialAnimation" clip,
// the lamps, crystals and meteors that kill what they touch), the double portals with their switch and the traps.
using System;
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        // The special's clip and its effect; `at` places a point on this base's side (at(x, -5) is the enemy's lane).
        static void Special(GameObject sp, string special, Func<float, float, Vector3> at)
        {
            AnimationClip clip = Clip(Add<Animation>(sp), "SpecialAnimation", 5f);
            string[] steps = { "PlayBackgroundSound", "StartEmitLParticles", "StartLightningShoot", "Explode", "PostExplose" };
            for (int i = 0; i < steps.Length; i++) clip.AddEvent(new AnimationEvent { time = i + 0.5f, functionName = steps[i] });
            if (special == "SpecialWeapon")
                Add<SpecialWeaponAnim>(sp, a =>
                {
                    a.specialSparksPrefab = Prefab("SpecialSparks", g => Add<ParticleEmitter>(g));
                    // A lightning shot: a beam along its forward that kills what enters it.
                    a.lightningShootPrefab = Prefab("LightningShoot", g =>
                    {
                        Add<BoxCollider>(g, c => { c.isTrigger = true; c.center = new Vector3(0, 1, 6); c.size = new Vector3(6, 2, 12); });
                        Add<GoCollider>(g);
                    });
                    a.specialExplodePrefab1 = a.specialExplodePrefab2 = Prefab("SpecialExplode", g => Add<Detonator>(g));
                });
            else if (special == "SpecialLevelCrystal")
                Add<SpecialCrystalAnim>(sp, a =>
                {
                    // The crystals break out along the enemy's lane.
                    a.specialExplodePrefab1 = Prefab("Crystals", g =>
                    {
                        g.transform.position = at(-5, -5);
                        Add<BoxCollider>(g, c => { c.isTrigger = true; c.size = new Vector3(30, 4, 4); });
                        Add<CrystalDestroyRobots>(g);
                    });
                    a.crystalSmokePrefab = Prefab("CrystalSmoke", g => Add<ParticleEmitter>(g));
                });
            else
                Add<SpecialMeteorAnim>(sp, a => a.specialExplodePrefab1 = Prefab("Meteors", g =>
                {
                    Transform explode = Prefab("MeteorExplode", e => Add<Detonator>(e));
                    for (int i = 0; i < 5; i++)
                    {
                        GameObject target = Go("Target" + i, g);
                        target.transform.position = at(-20 + 10 * i, -5);
                        GameObject meteor = Go("Meteor" + i, g);
                        meteor.transform.position = target.transform.position + new Vector3(0, 30, 0);
                        Add<SphereCollider>(meteor, c => { c.isTrigger = true; c.radius = 3; });
                        GameObject particle = Go("Particle", meteor);
                        particle.transform.position = meteor.transform.position + new Vector3(1, 0, 0);
                        Mesh(particle);
                        Add<Rigidbody>(particle, r => r.useGravity = false);
                        Add<MeteorParticleLogic>(particle);
                        float timing = 0.3f * i;
                        Add<MeteorLogic>(meteor, m => { m.target = target.transform; m.explode = explode; m.timing = timing; });
                    }
                }));
        }

        // The scene parts a special needs: the arena's two lamps (beside the lane of team 2, the AI) or the ground meteors hit.
        static void SpecialScene(string special)
        {
            if (special == "SpecialWeapon")
            {
                GameObject statics = Go("Static");
                for (int i = 1; i <= 2; i++)
                {
                    GameObject lamp = Go("LampLightningParticle", Go("LampEffect" + i, statics));
                    lamp.transform.position = new Vector3(i == 1 ? -10 : 10, 0, 15);
                    Add<ParticleEmitter>(lamp);
                    Add<ParticleAnimator>(lamp);
                }
            }
            if (special == "SpecialLevelHell")
                Add<BoxCollider>(Go("GroundCollider"), c => { c.center = new Vector3(0, -1, 0); c.size = new Vector3(200, 2, 200); });
        }

        // A double-portal base: PortalIn (Portal_IN) sends robots to PortalOut1 or PortalOut2 (Portal_OUT, on two
        // lanes), which walk them on to PortalEnd; the Switcher, with its SwitcherButton, picks the exit.
        static GameObject DoublePortals(GameObject root, GameObject portals, Transform end, Func<float, float, Vector3> at)
        {
            GameObject portalIn = Go("PortalIn", portals);
            portalIn.transform.position = at(40, 15);
            Add<NetworkView>(portalIn);
            Add<SphereCollider>(portalIn, c => { c.isTrigger = true; c.radius = 1.5f; });
            Portal_IN portalLogic = Add<Portal_IN>(portalIn);
            GameObject teleport = Go("Teleport", portalIn);
            Animation teleportAnimation = Add<Animation>(teleport);
            foreach (string clip in new[] { "Teleportation", "RobotTeleportDoubleIn1", "RobotTeleportDoubleIn2" }) Clip(teleportAnimation, clip, 1f);
            Add<TeleportAnimEventsDouble>(teleport);
            Transform[] outs = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject portalOut = Go("PortalOut" + (i + 1), portals);
                portalOut.transform.position = at(20, 5 + 10 * i);
                Add<SphereCollider>(portalOut, c => { c.isTrigger = true; c.radius = 1.5f; });
                Glow(portalOut);
                Go("Flap", portalOut);
                Add<Portal_OUT>(portalOut, p => { p.destPortal = end; p.sourcePortal.Add(portalIn.transform); });
                portalLogic.destPortals.Add(outs[i] = portalOut.transform);
            }
            GameObject switcher = Go("Switcher", root);
            Add<NetworkView>(switcher);
            GameObject button = Go("SwitcherButton", switcher);
            button.transform.position = new Vector3(0.93f, 0.25f, 0);
            button.transform.localScale = new Vector3(0.08f, 0.12f, 1);
            Picture(button, "SwitcherButton");
            Add<SwitcherButton>(button);
            GameObject lever = Go("Lever", switcher);
            Animation leverAnimation = Add<Animation>(lever);
            leverAnimation.clip = Clip(leverAnimation, "SwitchBack", 0.5f);
            Clip(leverAnimation, "Switch", 0.5f);
            Add<PlaySwitchAnimation>(lever);
            Add<Switcher>(switcher, s =>
            {
                s.portalMain = portalIn.transform; s.portal1 = outs[0]; s.portal2 = outs[1]; s.teleport = teleport.transform;
                s.flap1 = outs[0].Find("Flap"); s.flap2 = outs[1].Find("Flap");
            });
            return portalIn;
        }

        // A trap arena's trap of one team: its pressure plate on the team's own lane, just out of its portal,
        // turns on the lightning gate across the enemy's lane on the same side of the field.
        static void Trap(int team)
        {
            float side = team == 1 ? -1 : 1;
            GameObject gate = Go("LightningGate" + team);
            gate.transform.position = new Vector3(side * 10, 0, -side * 5);
            Add<BoxCollider>(gate, c => { c.center = new Vector3(0, 1, 0); c.size = new Vector3(1, 4, 6); });
            Add<LightningGate>(gate, g => { g.line = Add<LineRenderer>(gate); g.gate1Offset = new Vector3(0, 1, -3); g.gate2Offset = new Vector3(0, 1, 3); });
            GameObject plate = Go("GateButton" + team);
            plate.transform.position = new Vector3(side * 10, 0, side * 5);
            Add<BoxCollider>(plate, c => { c.isTrigger = true; c.size = new Vector3(10, 2, 4); });
            Add<MeshRenderer>(plate, r => r.sharedMaterial = new Material((Shader)null));
            Add<GlowCustomEffect>(plate, g => g.color = Color.red);
            Add<GateButtonEffect>(plate);
            Add<GateButton>(plate, b => b.linkedGate = gate.transform);
        }
    }
}
