// Level scenes: every level name src loads, made by one builder. The name picks the LevelSettings class
// (Level_*), "Government" (Government_*) and "/Villain" (Villain_*, where one exists); the rest is the same
// two bases, the AI, the spawn points and the cameras. Map (world x): Base_1 left, Base_2 right; a robot
// walks from its base's SpawnPoint into its PortalIn, comes out of its PortalOut on its lane (team 1 at
// z -5, team 2 at z +5) and walks to its PortalEnd (the goal, PortalWorld) beside the enemy base.
using System;
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Robot IDs 0 to 12 and upgrade IDs 0 to 13. Non-campaign levels other than the demo allow
        /// all of them, and the picture counts of 13 and 14 further down match these.
        /// </summary>
        static readonly int[] allRobots = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        static readonly int[] allUpgrades = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };
        // Robot and upgrade each campaign level adds (what its Government_N introduces).
        static readonly int[][] levelRobots = { new[] { 0, 1, 9 }, new[] { 4 }, new[] { 5 }, new[] { 11 }, new[] { 2 }, new[] { 3 },
            new[] { 6 }, new[] { 7 }, new[] { 8 }, new[] { 10 }, new[] { 12 }, new int[0] };
        /// <summary>
        /// Both tables have 12 entries, one for each campaign level, and Upto joins the first N of
        /// them. Level 3, for example, gets robots {0,1,9,4,5} and upgrades {0,1,2,3,4,12,10}.
        /// Together the entries cover every robot and upgrade ID once, and level 12 adds nothing
        /// new.
        /// </summary>
        static readonly int[][] levelUpgrades = { new[] { 0, 1, 2, 3, 4, 12 }, new[] { 10 }, new int[0], new[] { 9 }, new[] { 5 },
            new int[0], new[] { 11 }, new[] { 6 }, new int[0], new[] { 7, 8 }, new[] { 13 }, new int[0] };

        // "level_3" -> "3", "level_1_demo" -> "Demo", "arena_sp_2_double_trap" -> "2_Double_Trap", "arena_mp_1" -> "MP_1".
        static string LevelSuffix(string name)
        {
            // This is checked before the generic path, which would turn "level_1_demo" into
            // "1_Demo".
            if (name == "level_1_demo") return "Demo";
            // "arena_sp_" and "arena_mp_" are each nine characters long. Any other name loses its
            // first six characters, which is the length of "level_", so "arena_sp_2_double_trap"
            // leaves "2_double_trap".
            string rest = name.StartsWith("arena_sp_") ? name.Substring(9) : name.StartsWith("arena_mp_") ? "MP_" + name.Substring(9) : name.Substring(6);
            string[] parts = rest.Split('_');
            // Capitalises the first character of each underscore-separated part, giving
            // "2_Double_Trap". Every part needs at least one character.
            for (int i = 0; i < parts.Length; i++) parts[i] = char.ToUpperInvariant(parts[i][0]) + parts[i].Substring(1);
            return string.Join("_", parts);
        }

        /// <summary>
        /// GetType returns null when the assembly has no type of that name. Only the Villain_
        /// lookup checks for that.
        /// </summary>
        static Type SrcType(string name) { return typeof(LevelBehaviour).Assembly.GetType(name); }

        static void Level(string name)
        {
            bool tutorial = name == "Tutorial";
            string suffix = tutorial ? "" : LevelSuffix(name);
            int number;
            bool campaign = int.TryParse(suffix, out number);
            // Campaign level n gives arena (n+3)/4, so levels 1 to 4 give arena 1, 5 to 8 give
            // arena 2 and 9 to 12 give arena 3. The demo and the tutorial are arena 1. Any other
            // suffix takes its first character as a digit, or the character after "MP_", so
            // "2_Double_Trap" gives 2 and "MP_1" gives 1.
            int arena = campaign ? (number + 3) / 4 : suffix == "Demo" || tutorial ? 1 : suffix[suffix.Length > 3 && suffix.StartsWith("MP_") ? 3 : 0] - '0';
            // There is no special for suffixes containing "Double", for "arena_sp" names or for
            // the tutorial. Otherwise arena 1 gives SpecialWeapon, arena 2 gives
            // SpecialLevelCrystal, and any higher arena gives SpecialLevelHell. Level 7, for
            // example, is arena 2 and gets Crystal.
            string special = suffix.Contains("Double") || name.StartsWith("arena_sp") || tutorial ? null
                : arena == 1 ? "SpecialWeapon" : arena == 2 ? "SpecialLevelCrystal" : "SpecialLevelHell";
            // A single LevelPrefabs serves the whole scene, so its caches let both bases,
            // Government and the AI share each prefab built here.
            LevelPrefabs prefabs = new LevelPrefabs();

            // The component class is picked by name: "Tutorial" for the tutorial, otherwise
            // "Level_" plus the suffix, such as Level_3 or Level_MP_1.
            LevelBehaviour level = (LevelBehaviour)Go("LevelSettings").AddComponent(SrcType(tutorial ? "Tutorial" : "Level_" + suffix));
            level.prefabHUD = prefabs.Hud();
            if (campaign)
            {
                level.allowedRobotIDs = Upto(levelRobots, number);
                level.allowedUpgradeIDs = Upto(levelUpgrades, number);
                // Level 12 points to 13, which is also the next-level value the arenas get below.
                level.nextLevelIfFinished = number + 1;
            }
            else if (suffix == "Demo")
            {
                level.allowedRobotIDs = new[] { 0, 1, 4, 5, 9, 11 };
                level.allowedUpgradeIDs = new[] { 0, 1, 2, 3, 4, 10, 12, 9 };
            }
            else
            {
                level.allowedRobotIDs = allRobots;
                level.allowedUpgradeIDs = allUpgrades;
                if (!tutorial) level.nextLevelIfFinished = 13;
            }

            // The tutorial gets no Government or Villain objects.
            if (tutorial) TutorialLevel((Tutorial)level, prefabs);
            else
            {
                Government government = (Government)Go("Government").AddComponent(SrcType("Government_" + suffix));
                government.popup = prefabs.Popup(false);
                government.robotInfoPopup = prefabs.RobotInfoPopup();
                government.upgradeInfoPopup = prefabs.UpgradeInfoPopup();
                // The pictures are named Robot0 to Robot12 and Upgrade0 to Upgrade13, one for each
                // ID in allRobots and allUpgrades.
                government.robotPics = Pictures("Robot", 13);
                government.upgradePics = Pictures("Upgrade", 14);
                government.arrowGameplay = prefabs.Arrow();
                Type villain = SrcType("Villain_" + suffix);
                // A Villain object is created only when a Villain_ class exists for this suffix.
                // It gets the villain popup, which is cached apart from Government's.
                if (villain != null) ((Villain)Go("Villain").AddComponent(villain)).popup = prefabs.Popup(true);
            }

            GameObject spawnPoints = Go("PlayerSpawnPoints");
            Add<NetworkView>(spawnPoints);
            Add<Spawn>(spawnPoints, s => s.playerPrefab = prefabs.InvisiblePlayer());
            // The two player spawn points sit at opposite corners, (-40,0,-40) and (40,0,40).
            Go("SpawnPlayer1", spawnPoints).transform.position = new Vector3(-40, 0, -40);
            Go("SpawnPlayer2", spawnPoints).transform.position = new Vector3(40, 0, 40);

            GameObject cameras = Go("Cameras");
            Add<CameraLogic>(cameras);
            for (int team = 1; team <= 2; team++)
            {
                GameObject camera = Go("Camera" + team, cameras);
                camera.tag = "MainCamera";
                // Over the field, a little toward its own base (its menus on screen, the idle blanks off).
                Vector3 toward = new Vector3(team == 1 ? -10 : 10, 0, 0);
                // Team 1 sits at (-10,60,-60) and looks at (-10,0,0). Team 2 mirrors this at
                // (10,60,60), looking at (10,0,0).
                camera.transform.position = toward + new Vector3(0, 60, team == 1 ? -60 : 60);
                camera.transform.LookAt(toward);
                Add<Camera>(camera);
            }

            SpecialScene(special);
            bool doubled = suffix.Contains("Double");
            Base(1, prefabs, special, doubled);
            Base(2, prefabs, special, doubled);
            // Traps are built for both teams, and only on levels whose suffix contains "Trap".
            if (suffix.Contains("Trap")) { Trap(1); Trap(2); }

            GameObject ai = Go("PlayerOpponentAI");
            Add<NetworkView>(ai);
            Add<PlayerOpponentAI>(ai, a => a.containerPrefab = prefabs.Container());
            // The lookup of "/Base_2/Switcher" runs inside Add, at build time, so the AI has to be
            // built after Base(2, ...).
            Add<SquadAIControl>(ai, s => { s.robots = level.allowedRobotIDs; if (doubled) s.Switcher = GameObject.Find("/Base_2/Switcher").transform; });
        }

        /// <summary>
        /// Joins the first `number` entries in order, so `number` must be between 0 and 12, the
        /// length of the tables.
        /// </summary>
        static int[] Upto(int[][] perLevel, int number)
        {
            System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
            for (int i = 0; i < number; i++) ids.AddRange(perLevel[i]);
            return ids.ToArray();
        }

        static Texture2D[] Pictures(string kind, int count)
        {
            Texture2D[] pics = new Texture2D[count];
            // Names run from kind+"0" to kind+(count-1).
            for (int i = 0; i < count; i++) pics[i] = Tex(kind + i);
            return pics;
        }

        // One team's base: the root (UpgradeLogic), Basis (BaseLogic, door, markers), AssemblyLine, BlankRobotProducer,
        // the level's special and the portals. Base_2 mirrors Base_1 in x and z.
        static void Base(int team, LevelPrefabs prefabs, string special, bool doubled)
        {
            // side is -1 for team 1 and +1 for team 2. at negates both x and z for team 1, so
            // at(40,30) is (-40,0,-30) for Base_1 and (40,0,30) for Base_2.
            float side = team == 1 ? -1 : 1;
            Func<float, float, Vector3> at = (x, z) => new Vector3(side * x, 0, side * z);
            GameObject root = Go("Base_" + team);
            root.transform.position = at(40, 30);
            Add<UpgradeLogic>(root, u => u.prefabUpgradeMenu = prefabs.UpgradeMenu());

            GameObject portals = Go("Portals", root);
            GameObject end = Go("PortalEnd", portals);
            // The goal sits near the enemy base on this team's lane. For team 1 that is (30,0,-5),
            // at the right-hand base on z -5, and for team 2 it is (-30,0,5). This equals
            // at(-30,5).
            end.transform.position = new Vector3(-side * 30, 0, side * 5);
            Add<SphereCollider>(end, c => { c.isTrigger = true; c.radius = 2; });
            Add<PortalWorld>(end);
            Add<ParticleSpiralEffect>(Go("Teleportation", end));
            Add<ParticleEmitter>(Go("HitWave", end));
            Add<ParticleEmitter>(Go("HitStar", end));
            Add<MainTeleportation>(end);
            // For a double base, DoublePortals supplies the PortalIn, and the single-portal block
            // below is skipped.
            GameObject portalIn = doubled ? DoublePortals(root, portals, end.transform, at) : null;
            if (!doubled)
            {
                // For team 1, PortalOut is at (-20,0,-5) and links to PortalEnd, while PortalIn at
                // at(40,15) = (-40,0,-15) links to PortalOut. The chain from base to goal is
                // PortalIn, PortalOut, PortalEnd.
                GameObject portalOut = PortalObject("PortalOut", portals, new Vector3(side * 20, 0, side * 5), end.transform, false);
                portalIn = PortalObject("PortalIn", portals, at(40, 15), portalOut.transform, true);
                GameObject teleport = Go("Teleport", portalIn);
                Clip(Add<Animation>(teleport), "Teleportation", 1f);
                Add<TeleportAnimEvents>(teleport);
                GameObject trigger = Go("PortalTrigger", portalOut);
                // With a zero local offset, the trigger sits exactly on PortalOut.
                trigger.transform.localPosition = Vector3.zero;
                Add<SphereCollider>(trigger, c => { c.isTrigger = true; c.radius = 3; });
                // The lambda captures portalIn, which was assigned above before Add runs the
                // setter, so it reads the PortalIn just built.
                Add<PortalTrigger>(trigger, p => p.portalFrom = portalIn.transform);
            }

            // On each route out of a portal (a double base's exit 2 at at(20, 15) walks straight to PortalEnd at at(-30, 5)):
            // the fly's take-off (a fly stops there and carries the next team-mate through the air to WP1), then SpyJump
            // (gives a spy the opponent and its way on); the SpyPoint by the enemy base, where it steals, is on both.
            for (int exit = 1; exit <= (doubled ? 2 : 1); exit++)
            {
                float zOut = exit == 1 ? 5 : 15;
                // z runs in a straight line from 5 at x=-30 to zOut at x=20: z = 5 +
                // (zOut-5)*(x+30)/50. On exit 1 this stays at 5. On exit 2, x=10 gives 5+10*40/50
                // = 13. at then mirrors x and z, but y is added afterwards, so it is never
                // mirrored.
                Func<float, float, Vector3> route = (x, y) => at(x, 5 + (zOut - 5) * (x + 30) / 50) + new Vector3(0, y, 0);
                string suffix = exit == 1 ? "" : "2";
                GameObject fly = Go("FlyJump" + suffix, root);
                GameObject takeOff = Go("FlyJumpTrigger", fly);
                // The take-off point is at route(10,0), the first of the route points on the way
                // from the portal exit to the goal.
                takeOff.transform.position = route(10, 0);
                Add<BoxCollider>(takeOff, c => { c.isTrigger = true; c.size = new Vector3(0.2f, 4, 4); });
                FlyJumpLogic flyJump = Add<FlyJumpLogic>(takeOff, f => f.teamNumber = team);
                for (int i = 0; i < 2; i++)
                {
                    GameObject flyWp = Go("WP" + i, fly);
                    // WP0 is at route(3,2), two units up, and WP1 is at route(-5,0), so the fly
                    // lands closer to the goal than where it took off.
                    flyWp.transform.position = route(3 - 8 * i, 2 - 2 * i);
                    flyJump.wayToFlyWPs.Add(flyWp.transform);
                }
                GameObject spyJump = Go("SpyJump" + suffix, root);
                spyJump.transform.position = route(-10, 0);
                Add<BoxCollider>(spyJump, c => { c.isTrigger = true; c.size = new Vector3(1, 4, 4); });
                // 3 - team swaps 1 and 2.
                Add<SpyJumpLogic>(spyJump, s => s.opponentTeamNumber = 3 - team);
            }
            GameObject spyPoint = Go("SpyPoint", root);
            spyPoint.tag = "SpyPoint";
            // There is only one SpyPoint per base, whatever the number of exits. It sits at
            // at(-20,5), which is (20,0,-5) for team 1, close to Base_2.
            spyPoint.transform.position = at(-20, 5);
            Add<BoxCollider>(spyPoint, c => { c.isTrigger = true; c.size = new Vector3(1, 4, 4); });

            GameObject basis = Go("Basis", root);
            basis.transform.position = at(40, 30);
            Add<NetworkView>(basis);
            // SpawnPoint and BaseDoor share at(40,25), five units in from the base root.
            Go("SpawnPoint", basis).transform.position = at(40, 25);
            Mesh(Go("sattelite_box", basis));
            Marker("BasisMarker", basis, at(30, 30));
            Marker("LetNextRobotOutMarker", basis, at(40, 20));
            GameObject door = Go("BaseDoor", basis);
            door.transform.position = at(40, 25);
            Animation doorAnimation = Add<Animation>(door);
            // With ClampForever the door holds the last pose of its clip.
            Clip(doorAnimation, "BaseDoorAnim", 1f, WrapMode.ClampForever);
            Glow(Go("sattelite_box_dl", door));
            Glow(Go("sattelite_box_dr", door));
            Add<ParticleEmitter>(Go("ProductionLightnings", door));
            GameObject siren = Go("Siren", door);
            Mesh(siren);
            Add<SirenDisableEnable>(siren);
            Add<BaseDoor>(door);
            Add<BaseLogic>(basis, b =>
            {
                // Warriors() is cached, so both bases' BaseLogic get the same 13 prefabs. The
                // index order follows the robots table in LevelPrefabs.
                Transform[] w = prefabs.Warriors();
                b.warrior_Pistole = w[0]; b.warrior_Shotgun = w[1]; b.warrior_EMP = w[2]; b.warrior_Flame = w[3];
                b.warrior_Ice = w[4]; b.warrior_Laser = w[5]; b.warrior_Oil = w[6]; b.warrior_Converter = w[7];
                b.warrior_Mine = w[8]; b.warrior_Recycler = w[9]; b.warrior_Energy = w[10]; b.warrior_Fly = w[11]; b.warrior_Spy = w[12];
                // Robots from this base start toward PortalIn, whether it came from the single
                // block or from DoublePortals.
                b.firstWaypoint = portalIn.transform;
                b.mouseSelector = prefabs.MouseSelector("BaseSelector");
            });

            // The line runs along the containers' right (Base_1 +x, Base_2 -x), away from BasisMarker: RobotSpawnNode,
            // then Equipmarker/WP/WP...; released containers follow CurveMarker/WP (beside the line's end, where the AI
            // equips and lets out) and WP into BasisMarker.
            GameObject line = Go("AssemblyLine", root);
            // The line stands twenty units further out in x than the base root.
            line.transform.position = at(60, 30);
            GameObject node = Go("RobotSpawnNode", line);
            // The node sits twelve units behind Equipmarker along the line's local x.
            node.transform.localPosition = new Vector3(-12, 0, 0);
            Transform wp = Go("Equipmarker", line).transform;
            wp.localPosition = Vector3.zero;
            // Each WP is nested in the one before it, 1.5 along local x. The offsets add up, so
            // Equipmarker and its 11 WPs lie at 0, 1.5, … 16.5 along the line.
            for (int i = 1; i < 12; i++) { wp = Go("WP", wp).transform; wp.localPosition = new Vector3(1.5f, 0, 0); }
            Transform curve = Go("CurveMarker", line).transform;
            curve.localPosition = Vector3.zero;
            Transform cwp = Go("WP", curve).transform;
            cwp.localPosition = new Vector3(18, 0, 1);
            // The rotation is applied after the local offsets are set, so for team 2 the whole
            // line turns 180°, and local +x becomes world -x.
            line.transform.rotation = Quaternion.Euler(0, team == 1 ? 0 : 180, 0);
            // This WP is placed in world coordinates after the rotation, so the turn cannot move
            // it. It ends at at(30,30), beside BasisMarker.
            Go("WP", cwp).transform.position = at(30, 30);
            Add<NetworkView>(line);
            Add<AssemblyLineLogic>(line, a => { a.containerPrefab = prefabs.Container(); a.robotSpawnNode = node.transform; });

            GameObject producer = Go("BlankRobotProducer", root);
            // side*-3 moves the producer three units from the line toward the base root: +3 in x
            // for team 1 and -3 for team 2.
            producer.transform.position = line.transform.position + new Vector3(side * -3, 0, 0);
            Mesh(Go("trans_01", producer));
            GameObject producerDoor = Go("BlankProducerDoor", producer);
            Clip(Add<Animation>(producerDoor), "BlankProducerDoor", 1f);
            Glow(Go("pimpa_02", producerDoor));
            Glow(Go("trans_box_dr", producerDoor));
            Add<ParticleEmitter>(Go("SteamEmitter", producerDoor));
            Add<BlankProducerDoorEffect>(producerDoor);
            Clip(Add<Animation>(producer), "Produce", 1f);
            Add<BlankProducer>(producer, p => p.mouseSelector = prefabs.MouseSelector("ProducerSelector"));

            if (special != null)
            {
                GameObject sp = Go(special, root);
                Add<NetworkView>(sp);
                Special(sp, special, at);
                GameObject particle = Go("Particle", sp);
                Add<ParticleEmitter>(particle);
                // Team 1 gets SpecialLogic1 and team 2 gets SpecialLogic2. Both receive the
                // Particle child and the same cached special button prefab.
                if (team == 1) Add<SpecialLogic1>(sp, s => { s.particle = particle.transform; s.buttonPrefab = prefabs.SpecialButton(); });
                else Add<SpecialLogic2>(sp, s => { s.particle = particle.transform; s.buttonPrefab = prefabs.SpecialButton(); });
            }
        }

        static GameObject PortalObject(string name, GameObject parent, Vector3 position, Transform link, bool portalIn)
        {
            GameObject portal = Go(name, parent);
            portal.transform.position = position;
            Add<NetworkView>(portal);
            Add<SphereCollider>(portal, c => { c.isTrigger = true; c.radius = 1.5f; });
            // portalLink is the next object in the chain, and portalIN marks the entrance end.
            Add<Portal>(portal, p => { p.portalLink = link; p.portalIN = portalIn; });
            return portal;
        }

        static void Marker(string name, GameObject parent, Vector3 position)
        {
            GameObject marker = Go(name, parent);
            // Markers are trigger spheres of radius 1.5 tagged "Trigger".
            marker.tag = "Trigger";
            marker.transform.position = position;
            Add<SphereCollider>(marker, c => { c.isTrigger = true; c.radius = 1.5f; });
        }

        // A renderer with a blank material (what the code tints or swaps textures on).
        internal static void Mesh(GameObject go) { Add<MeshRenderer>(go, r => r.sharedMaterial = new Material((Shader)null)); }

        /// <summary>
        /// A blank-material renderer with a GlowCustomEffect on the same object.
        /// </summary>
        static void Glow(GameObject go) { Mesh(go); Add<GlowCustomEffect>(go); }
    }
}
