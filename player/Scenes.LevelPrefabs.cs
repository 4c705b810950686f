// The prefabs a level's code instantiates: the HUD, the story popups, the invisible player, the assembly-line
// container, mouse selectors, the special button, and the 13 warriors with their weapons, bullets, explosions,
// status ring, score text and barrel. Each is built once per level scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Player.Build;

namespace Player
{
    /// <summary>
    /// Each getter builds its prefab on the first call, stores it in a field or dictionary and
    /// returns that same object afterwards. Everything built through one instance is therefore
    /// shared across the scene it builds.
    /// </summary>
    sealed class LevelPrefabs
    {
        // Robot types by equip state (BaseLogic's order): prefab name, WarriorSpecial class, weapon logic class, attack sound.
        static readonly string[,] robots =
        {
            { "PistolRobot", "WarriorSpecialPistol", "PistolLogic", "Pistol_Shoot" },
            { "ShotgunRobot", "WarriorSpecialShotgun", "ShotgunLogic", "Shotgun_Shoot" },
            { "EMPRobot", "WarriorSpecialEMP", "EMPLogic", "EMPShootShot" },
            { "FlameRobot", "WarriorSpecialFlame", "FlameLogic", "FlameAttack" },
            { "IceRobot", "WarriorSpecialIce", "IceBallLogic", "IceRobotShootEdited" },
            { "LaserRobot", "WarriorSpecialLaser", "LaserLogic", "Laser_Shoot" },
            { "OilRobot", "WarriorSpecialOil", "OilLogic", "OilAttack" },
            { "ConverterRobot", "WarriorSpecialConverter", "HackLogic", "EMPShootShot" },
            { "MineRobot", "WarriorSpecialMine", "MinezookaLogic", "MinezookaAttack" },
            { "RecyclerRobot", "WarriorSpecialRecycler", "RecyclerLogic", "Recycler_Shoot" },
            { "EnergyRobot", "WarriorSpecialEnergy", "EnergyLogic", "Laser_Shoot" },
            { "FlyRobot", "WarriorSpecialFly", "FlyLogic", "Pistol_Shoot" },
            { "SpyRobot", "WarriorSpecialSpy", "SpyLogic", "Pistol_Shoot" },
        };
        /// <summary>
        /// This speed is given to every bullet-firing weapon and to the mine.
        /// </summary>
        const float BulletSpeed = 30f;
        /// <summary>
        /// Splitting on '/' gives eight bone names. Warrior nests them in order, so
        /// "Skeleton:Skeleton" is a direct child of the robot and the arm end is the deepest.
        /// </summary>
        const string ArmPath = "Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine/Skeleton:SpineEff/Skeleton:LArmRoot/Skeleton:LUpperArm/Skeleton:LUnderArm/Skeleton:LArmEff";

        /// <summary>
        /// These stay null until the matching getter builds them.
        /// </summary>
        Transform hud, invisiblePlayer, container, scoreText, status, arrow, specialButton, robotInfo, upgradeInfo, equipMenu, equipTag, upgradeMenu;
        GameObject costText;
        Transform[] warriors;
        GameObject explosion, resource;
        readonly Dictionary<string, Transform> selectors = new Dictionary<string, Transform>();
        /// <summary>
        /// Slot 0 holds Government's popup and slot 1 the Villain's.
        /// </summary>
        readonly Transform[] popups = new Transform[2];
        /// <summary>
        /// Keyed by response name, so each response prefab is built once, whichever warrior asks
        /// first.
        /// </summary>
        readonly Dictionary<string, Transform> responses = new Dictionary<string, Transform>();

        static Type SrcType(string name) { return typeof(LevelBehaviour).Assembly.GetType(name); }

        public Transform Hud()
        {
            return hud ?? (hud = Prefab("HUD", g =>
            {
                Add<HUD>(g);
                for (int team = 1; team <= 2; team++)
                {
                    GameObject t = Go("Team_" + team, g);
                    // Copying team into n gives the setters below the team of the current pass,
                    // which is 1 or 2.
                    int n = team;
                    // Text creates the child, and Find fetches it back by name to attach the
                    // display component. The names are unique within each team object.
                    Text(Go("Money", t), ""); Add<ShowMoney>(t.transform.Find("Money").gameObject, s => s.teamNumber = n);
                    Text(Go("Scores", t), ""); Add<ShowScores>(t.transform.Find("Scores").gameObject, s => s.teamNumber = n);
                    Text(Go("PortalPassed", t), ""); Add<ShowPortalPassed>(t.transform.Find("PortalPassed").gameObject, s => s.teamNumber = n);
                }
            }));
        }

        // Government's (or the Villain's) story popup: the typewriter text and the close button, whose
        // MessengerOnDown broadcasts OnCloseBtnDown from the root the popup is parented to.
        public Transform Popup(bool villain)
        {
            // The villain flag picks both the cache slot and the prefab's name.
            int i = villain ? 1 : 0;
            return popups[i] ?? (popups[i] = Prefab(villain ? "VillainPopup" : "GovernmentPopup", g =>
            {
                GameObject info = Go("Info", g);
                Animation animation = Add<Animation>(info);
                animation.clip = Clip(animation, villain ? "VillainPopup" : "GovernmentPopup", 1f, WrapMode.ClampForever);
                Text(Go("InfoText", info), "");
                GameObject back = Go("BackBtn", info);
                Picture(back, "BackBtn");
                Add<MainMenuButton>(back);
                Add<MessengerOnDown>(back, m => m.msgToSend = "OnCloseBtnDown");
                // Only the villain's popup gets an AudioSource.
                if (villain) { Add<AudioSource>(info); Add<VillainInfo>(info); }
                else Add<GovernmentInfo>(info);
            }));
        }

        public Transform RobotInfoPopup()
        {
            return robotInfo ?? (robotInfo = Prefab("RobotInfo", g =>
            {
                // Seven rows of three names give 21 text children, from Text__1 to DescText__7.
                for (int i = 1; i <= 7; i++)
                    foreach (string row in new[] { "Text__", "UpgradeText__", "DescText__" }) Text(Go(row + i, g), "");
                Add<GUITexture>(Go("RobotPic", g));
                Text(Go("Topic", g), "");
                Text(Go("Desc", g), "");
                Add<PopupInfo>(g);
            }));
        }

        public Transform UpgradeInfoPopup()
        {
            return upgradeInfo ?? (upgradeInfo = Prefab("UpgradeInfo", g =>
            {
                Add<GUITexture>(Go("ItemPic", g));
                foreach (string child in new[] { "Topic", "Desc", "Cost" }) Text(Go(child, g), "");
                Add<PopupUpgradeInfo>(g);
            }));
        }

        public Transform Arrow() { return arrow ?? (arrow = Prefab("Arrow", g => Picture(g, "Arrow"))); }

        public Transform SpecialButton()
        {
            return specialButton ?? (specialButton = Prefab("SpecialButton", g =>
            {
                // Set directly in screen-fraction units of a GUITexture: near the bottom-right
                // corner, 8% of the screen wide and 12% high.
                g.transform.position = new Vector3(0.93f, 0.1f, 0);
                g.transform.localScale = new Vector3(0.08f, 0.12f, 1);
                Picture(g, "SpecialButton");
                Add<SpecialButton>(g);
            }));
        }

        public Transform InvisiblePlayer()
        {
            return invisiblePlayer ?? (invisiblePlayer = Prefab("InvisiblePlayer", g => { Add<NetworkView>(g); Add<PlayerController>(g); }));
        }

        // A GUITexture that follows what it selects; named by what it selects.
        public Transform MouseSelector(string name)
        {
            // Each distinct name, such as BaseSelector, ProducerSelector or ContainerSelector,
            // gets its own prefab. Both bases share it, because one instance serves the scene.
            Transform selector;
            if (!selectors.TryGetValue(name, out selector))
                selectors[name] = selector = Prefab(name, g => { Picture(g, "Selector"); Add<MouseSelector>(g); });
            return selector;
        }

        // An assembly-line container (a blank robot).
        public Transform Container()
        {
            return container ?? (container = Prefab("AssemblyContainer", g =>
            {
                // Tagged "Equipable", with a sphere collider of radius 0.5.
                g.tag = "Equipable";
                Add<NetworkView>(g);
                Add<SphereCollider>(g, c => c.radius = 0.5f);
                Scenes.Mesh(Go("Equip", g));
                // EquipMenu and EquipTag are built inside this prefab's build callback, on the
                // container's first use only.
                Add<EquippedByPlayer>(g, e => { e.prefabContextMenu = EquipMenu(); e.prefabShowEquipment = EquipTag(); });
                Add<AssemblyLineSegmentContainerLogic>(g, c => c.mouseSelector = MouseSelector("ContainerSelector"));
            }));
        }

        // The equip menu a blank opens (EquipMenu adds an item per allowed robot; Item14 takes the equipment back).
        Transform EquipMenu()
        {
            return equipMenu ?? (equipMenu = Prefab("EquipMenuRoot", g =>
            {
                GameObject menu = Go("EquipMenu", g);
                // Four plain GUITextures with no textures assigned, unlike Item14, which gets
                // Icon_Empty.
                foreach (string child in new[] { "Background", "Line1", "Line2", "Line3" }) Add<GUITexture>(Go(child, menu));
                GameObject remove = Go("Item14", menu);
                Picture(remove, "Icon_Empty");
                Add<MainMenuButton>(remove);
                Add<MessengerOnDown>(remove, m => m.msgToSend = "OnItem14BtnDown");
                Add<EquipMenu>(menu, m =>
                {
                    // The menu reuses the cached RobotInfo popup that Government also gets. It
                    // shares one CostText prefab with UpgradeMenu.
                    m.popupPrefab = RobotInfoPopup();
                    m.guiTextWithoutPixelCorrect = CostText();
                    m.costColor = Color.white;
                    m.costColorOver = Color.yellow;
                    m.maxCharsPerLine = 40;
                    m.offset3 = new Vector3(32, 0, 0);   // toward the field: the whole menu on screen from the blank's coming in
                });
            }));
        }

        // The tag over an equipped blank: the robot's icon and cost.
        Transform EquipTag()
        {
            return equipTag ?? (equipTag = Prefab("EquipmentRoot", g =>
            {
                GameObject tag = Go("Equipment", g);
                Add<GUITexture>(Go("Icon", tag));
                Text(Go("Cost", tag), "");
                Add<ShowEquipment>(tag);
            }));
        }

        // The upgrade menu the blank producer opens (UpgradeMenu adds an item per allowed upgrade).
        public Transform UpgradeMenu()
        {
            // The root holds a child "UpgradeMenu", and the UpgradeMenu component sits on that
            // child, as in EquipMenu.
            return upgradeMenu ?? (upgradeMenu = Prefab("UpgradeMenuRoot", g => Add<UpgradeMenu>(Go("UpgradeMenu", g), m =>
            {
                m.popupPrefab = UpgradeInfoPopup();
                m.guiTextWithoutPixelCorrect = CostText();
                m.offset3 = new Vector3(20, 0, 0);   // beside the producer, toward the field
            })));
        }

        /// <summary>
        /// Cached as the GameObject, because the menus' guiTextWithoutPixelCorrect takes one rather
        /// than a Transform.
        /// </summary>
        GameObject CostText() { return costText ?? (costText = Prefab("CostText", g => Text(g, "")).gameObject); }

        public Transform[] Warriors()
        {
            // The array is filled on the first call, with one prefab per row of the robots table,
            // so later calls and both bases get the same array.
            if (warriors != null) return warriors;
            warriors = new Transform[13];
            for (int i = 0; i < 13; i++) warriors[i] = Warrior(i);
            return warriors;
        }

        Transform Warrior(int type)
        {
            // The weapon prefab is built before the robot's own prefab, outside the build
            // callback.
            Transform weapon = Weapon(type);
            return Prefab(robots[type, 0], g =>
            {
                g.layer = 11;
                Add<NetworkView>(g);
                Animation animation = Add<Animation>(g);
                // Idle is the default clip, and every clip lasts one second unless a length is
                // given.
                animation.clip = Clip(animation, "Idle", 1f);
                foreach (string clip in new[] { "Walk", "Attack", "Reload", "Trample", "FlyIdle" }) Clip(animation, clip, 1f);
                Clip(animation, "Dead", 1f, WrapMode.ClampForever);
                Clip(animation, "EMPResponse", 1f, WrapMode.ClampForever);
                Clip(animation, "Converted", 1.5f);
                // The spy's and the fly's clips end with their OnParentToSkelet event (the fly then turns to "FlyIdle").
                AnimationClip spyDown = Clip(animation, "SpyDown", 1.5f), flyUp = Clip(animation, "FlyUp", 1.5f);
                // Row 12 is SpyRobot and row 11 is FlyRobot. Their events fire at 1.4 s, just
                // before the end of the 1.5 s clips.
                if (type == 12) spyDown.AddEvent(new AnimationEvent { time = 1.4f, functionName = "OnParentToSkelet" });
                if (type == 11)
                    foreach (string e in new[] { "OnParentToSkelet", "animCrossFade" }) flyUp.AddEvent(new AnimationEvent { time = 1.4f, functionName = e });
                // Tall enough that WarriorStandOff's ray (1 up, 0.75 back) starts inside the robot itself.
                Add<SphereCollider>(g, c => { c.center = new Vector3(0, 1, 0); c.radius = 1.5f; });
                Transform bone = g.transform;
                // Each name is created under the bone before it, which builds the eight-deep
                // chain.
                foreach (string part in ArmPath.Split('/')) bone = Go(part, bone).transform;
                // FlyUp lifts the fly's skeleton over the robots behind it; OnParentToSkelet then moves the robot up there.
                if (type == 11) g.transform.Find("Skeleton:Skeleton").localPosition = new Vector3(0, 2, 0);
                Scenes.Mesh(Go("polymsh1", g));
                // Row 8, MineRobot, gets a networked MineTarget child.
                if (type == 8) Add<NetworkView>(Go("MineTarget", g));
                Add<HeadLookController>(g);
                Add<WarriorAnimation>(g);
                Add<WarriorAttack>(g, a => a.attackTarget = new AttackTarget());
                // Names come from the table's fourth column. Robots that share a name still get
                // separate clips, because Sound creates one per call.
                Add<WarriorAudio>(g, a => a.attackClip = Sound(robots[type, 3]));
                Add<WarriorCommonLogic>(g, c => c.prefabScoreText = ScoreText());
                Add<WarriorMovement>(g);
                Add<WarriorNetwork>(g);
                Add<WarriorOnHitLogic>(g);
                Add<WarriorPortaled>(g);
                Add<WarriorResponses>(g, r =>
                {
                    r.icePrefab = Response("IceResponse", typeof(IceResponse)); r.oilPrefab = Response("OilResponse", typeof(OilResponse));
                    r.energyPrefab = Response("EnergyResponse", typeof(EnergyResponse));
                    // FireResponse is given no logic type, so its prefab holds only the emitter.
                    r.firePrefab = Response("FireResponse", null); r.electricityPrefab = Response("EMPResponse", typeof(EMPResponse));
                });
                Add<WarriorStandOff>(g);
                Add<BottomStatusController>(g, s => s.statusPrefab = Status());
                // The special class is picked from the table's second column. The casts below add
                // the fields only some specials have.
                WarriorSpecialBase special = (WarriorSpecialBase)g.AddComponent(SrcType(robots[type, 1]));
                special.weaponPrefab = weapon;
                special.explodePrefab = Explosion();
                special.resourcePrefab = Resource();
                WarriorSpecialIce ice = special as WarriorSpecialIce;
                // The front and back cannon share one prefab. It is not cached, but Warriors
                // builds the ice robot only once.
                if (ice != null) ice.canonFrontPrefab = ice.canonBackPrefab = Prefab("IceCanon", c => Scenes.Mesh(c));
                WarriorSpecialMine mine = special as WarriorSpecialMine;
                // Passing true makes the mine bullet carry a NetworkView.
                if (mine != null) { mine.bullet = Bullet("Mine", typeof(Mine), true); mine.speed = BulletSpeed; }
                WarriorSpecialFly fly = special as WarriorSpecialFly;
                if (fly != null) fly.waypoints = new List<Vector3>();
            });
        }

        // The weapon on the arm bone: its logic component with the bullet, beam or emitter children it drives.
        Transform Weapon(int type)
        {
            string logic = robots[type, 2];
            Rigidbody bullet = type == 1 ? Bullet("ShotgunBullet", typeof(ShotgunBullet), false)
                : type == 4 ? Bullet("IceBullet", typeof(IceBullet), false)
                : type == 0 || type == 11 || type == 12 ? Bullet("PistolBullet", typeof(PistolBullet), false) : null;
            return Prefab("Weapon_" + logic, g =>
            {
                // Rows 2, 5 and 7 (EMP, Laser, Converter) get the LineRenderer, which their logic
                // picks up below. For other rows, GetComponent finds none, and it is never
                // assigned.
                if (type == 2 || type == 5 || type == 7) Add<LineRenderer>(g);
                if (type == 2) Child<EMPFlash>(g, "Flash");
                if (type == 5) Child<LaserFlash>(g, "Flash");
                if (type == 7) Child<HackFlash>(g, "Flash");
                if (type == 3) Child<Flame>(g, "Flame");
                if (type == 6) Child<Emit>(g, "Oil");
                if (type == 12) Child<PistolWave>(g, "Wave");
                // The logic class comes from the table's third column. MinezookaLogic,
                // RecyclerLogic and EnergyLogic get no extra wiring here.
                Component c = g.AddComponent(SrcType(logic));
                LineRenderer line = g.GetComponent<LineRenderer>();
                if (c is EMPLogic) ((EMPLogic)c).line = line;
                if (c is LaserLogic) ((LaserLogic)c).line = line;
                if (c is HackLogic) ((HackLogic)c).line = line;
                if (c is PistolLogic) { ((PistolLogic)c).bullet = bullet; ((PistolLogic)c).speed = BulletSpeed; }
                if (c is ShotgunLogic) { ((ShotgunLogic)c).bullet = bullet; ((ShotgunLogic)c).speed = BulletSpeed; }
                if (c is IceBallLogic) { ((IceBallLogic)c).bullet = bullet; ((IceBallLogic)c).speed = BulletSpeed; }
                if (c is FlyLogic) { ((FlyLogic)c).bullet = bullet; ((FlyLogic)c).speed = BulletSpeed; }
                if (c is SpyLogic) { ((SpyLogic)c).bullet = bullet; ((SpyLogic)c).speed = BulletSpeed; }
            });
        }

        /// <summary>
        /// Each weapon effect child gets a particle emitter, a blank renderer and its effect
        /// component.
        /// </summary>
        static void Child<T>(GameObject weapon, string name) where T : Component
        {
            GameObject child = Go(name, weapon);
            Add<ParticleEmitter>(child);
            Scenes.Mesh(child);
            Add<T>(child);
        }

        Rigidbody Bullet(string name, Type logic, bool mine)
        {
            // The cached Explosion is shared by every bullet, the mine and every warrior's
            // explodePrefab.
            GameObject explosion = Explosion();
            return Prefab(name, g =>
            {
                if (mine) Add<NetworkView>(g);
                Add<Rigidbody>(g, r => r.useGravity = false);
                Add<SphereCollider>(g, c => { c.isTrigger = true; c.radius = 0.3f; });
                Component c = g.AddComponent(logic);
                if (c is PistolBullet) ((PistolBullet)c).explosion = explosion;
                if (c is ShotgunBullet) ((ShotgunBullet)c).explosion = explosion;
                if (c is IceBullet) ((IceBullet)c).explosion = explosion;
                if (c is Mine) ((Mine)c).explosion = explosion;
            }).GetComponent<Rigidbody>();
        }

        GameObject Explosion()
        {
            return explosion ?? (explosion = Prefab("Explosion", g => { Add<Detonator>(g); Add<DestroySound>(g); }).gameObject);
        }

        // The barrel a dead robot leaves (recyclers collect it).
        GameObject Resource()
        {
            return resource ?? (resource = Prefab("Resource", g =>
            {
                g.layer = 12;
                Add<NetworkView>(g);
                Add<SphereCollider>(g, c => c.radius = 1f);
                Add<ParticleEmitter>(Go("Particles", g));
                Add<ResourceLogic>(g);
            }).gameObject);
        }

        // The effect a hit robot wears while iced, oiled, shielded, burning or stunned; most swap in their material.
        Transform Response(string name, Type logic)
        {
            Transform response;
            if (!responses.TryGetValue(name, out response)) responses[name] = response = Prefab(name, g =>
            {
                Add<ParticleEmitter>(g);
                // With no logic type, c stays null and none of the `is` checks below match, so the
                // material is left unused.
                Component c = logic == null ? null : g.AddComponent(logic);
                // The blank material takes the response's name.
                Material material = new Material((Shader)null) { name = name };
                if (c is IceResponse) ((IceResponse)c).response = material;
                if (c is OilResponse) ((OilResponse)c).response = material;
                if (c is EnergyResponse) ((EnergyResponse)c).response = material;
            });
            return response;
        }

        Transform ScoreText()
        {
            return scoreText ?? (scoreText = Prefab("ScoreText", g => { Text(g, ""); Add<ShowScoreWhenDead>(g); }));
        }

        // The ring under a robot: health, reload and upgrade icons on the "Grid" mesh.
        Transform Status()
        {
            return status ?? (status = Prefab("StatusCircle", g =>
            {
                Scenes.Mesh(Go("Grid", g));
                // The same twelve ring textures serve both the health and the reload displays.
                Texture2D[] rings = new Texture2D[12];
                for (int i = 0; i < 12; i++) rings[i] = Tex("Ring" + i);
                Clip(Add<Animation>(g), "ReloadBottom", 1f);
                // Fourteen icon children, from Upgrade0 to Upgrade13, one for each upgrade ID.
                Transform[] icons = new Transform[14];
                for (int i = 0; i < 14; i++) icons[i] = Go("Upgrade" + i, g).transform;
                Add<BottomStatusHealth>(g, h => h.tex = rings);
                Add<BottomReloadAnimation>(g, r => r.tex = rings);
                Add<BottomUpgradeStatus>(g, u => u.upgrades = icons);
            }));
        }
    }
}
