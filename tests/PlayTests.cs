/*
 * Plays single-player levels through a scripted Session and then checks the results in live game
 * objects. Play boots to the menu, sets campaign progress, starts a level and passes back the
 * printed output. Tests then mix more commands with direct calls into the game: they spawn robots
 * with SendMessage("OnWarriorInBase", type) on a base's Basis, set money or scores, or send RPCs.
 * They assert on the last printed screen or on component fields. Waits for game events are bounded
 * loops of short Continue steps that stop once their condition holds. Each test creates its own
 * Session.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Playing a level (desktop start): the player's own actions and the robot types' abilities.
public class PlayTests
{
    // Starts the level chosen by its button with the given campaign progress, closes the story popup, runs the commands.
    static string Play(Session session, string level, int progress, params string[] commands)
    {
        // Progress is set once the menu is up and before the level list is opened.
        session.Run("", "wait 6.5", "key Space", "wait 1");
        CommonGlobalData.GetInstance().SetSinglePlayerLevel(progress);
        string[] start = { "click Singleplayer", "wait 1.5", "click " + level, "click Start", "wait 3", "click BackBtn" };
        // The returned output also holds the start commands' screens, so callers use Session.Last
        // to read the screen the final command left.
        return session.Continue(start.Concat(commands).ToArray());
    }

    /// <summary>
    /// Team 1 is the player, who owns Base_1. Team 2 owns Base_2, the base these tests spawn
    /// enemies from.
    /// </summary>
    static PlayerInfo Team(int team) { return GameLogic.GetInstance().GetPlayer(team); }

    static UpgradeLogic Upgrades() { return GameObject.Find("/Base_1").GetComponent<UpgradeLogic>(); }

    [Fact]
    public void EquippingTheFrontBlankPaysTagsItAndTheBaseReleasesThatRobot()
    {
        Session session = new Session();
        // Clicking the blank while it is still moving in must already open its menu, which lists
        // the four items checked below.
        string output = Play(session, "Level 1", 1, "wait 1", "click ContainerSelector(Clone)");   // the first blank, still coming in
        foreach (string item in new[] { "Item0", "Item1", "Item9", "Item14" }) Assert.Contains("GUITexture: " + item, Session.Last(output));
        output = session.Continue("click ContainerSelector(Clone)", "wait 9");   // its menu closes; a second blank comes in behind it
        Assert.Contains("GUITexture: ContainerSelector(Clone) #2", Session.Last(output));   // the front one, on the right
        Assert.DoesNotContain("GUITexture: Item0", Session.Last(output));
        // 25 is set so that Item1 (30) is refused and Item0 (20) is affordable.
        Team(1).money = 25;
        output = session.Continue("click ContainerSelector(Clone) #2", "click Item1");   // 30: refused
        Assert.Contains("GUITexture: Item1", Session.Last(output));
        Assert.Equal(25f, Team(1).money);
        output = session.Continue("click Item0", "wait 5");   // 20
        Assert.Contains("GUITexture: Icon\nGUIText: 20", output);
        Assert.DoesNotContain("GUITexture: Item0", Session.Last(output));   // the menu closed
        // 25 − 20 leaves 5. The upper bound of 9 allows the money to grow during the five-second
        // wait.
        Assert.InRange(Team(1).money, 5, 9);
        Assert.Single(GameObject.FindGameObjectsWithTag("Warrior_Team"), r => r.name == "PistolRobot(Clone)");
    }

    [Fact]
    public void TheFlyCountsAsEquippedOnlyOnceItIsPaidFor()
    {
        Session session = new Session();
        Play(session, "Level 4", 4, "wait 1", "click ContainerSelector(Clone)");
        Team(1).money = 10;
        // The menu must stay open after the refused click, and neither the money nor
        // flyingRobotEquipped may change.
        Assert.Contains("GUITexture: Item11", Session.Last(session.Continue("click Item11")));   // 180: refused, the menu stays
        Assert.Equal(10f, Team(1).money);
        Assert.False(Team(1).flyingRobotEquipped);
        Team(1).money = 200;
        session.Continue("click Item11", "wait 1");
        Assert.True(Team(1).flyingRobotEquipped);
        // costs is private, so it is read through reflection. Single() also requires that exactly
        // one ShowEquipment exists.
        object tag = UnityEngine.Object.FindObjectsOfType(typeof(ShowEquipment)).Single();   // the fly's tag keeps one cost per robot type
        Assert.Equal(Upgrades().GetCountRobots(), ((System.Collections.Generic.List<int>)typeof(ShowEquipment).GetField("costs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tag)).Count);
    }

    [Fact]
    public void BuyingAnUpgradePaysRaisesCostsAndLaterRobotsCarryIt()
    {
        Session session = new Session();
        // Hovering upgrade slot 0 for a second must bring up its "Speedster" popup.
        string output = Play(session, "Level 1", 1, "wait 4", "click ProducerSelector(Clone)", "hover 0", "wait 1");
        Assert.Contains("GUIText: Speedster", Session.Last(output));
        // "GUITexture: 3" followed by a newline is the marker that the upgrade menu is open, so
        // its absence means the menu closed.
        Assert.DoesNotContain("GUITexture: 3\n", Session.Last(session.Continue("click ProducerSelector(Clone)")));   // a second click closes the menu
        Team(1).money = 500;
        output = session.Continue("click ProducerSelector(Clone)", "hover 0", "wait 1", "click 0", "hover BaseSelector(Clone)", "wait 1");
        Assert.DoesNotContain("GUIText: Speedster", Session.Last(output));   // the popup left with the mouse
        Assert.DoesNotContain("GUITexture: 3\n", Session.Last(output));   // buying closed the menu
        Assert.True(Upgrades().GetUpgrade(0).bought);
        // 500 − 150 = 350 for the upgrade. The two extra credits allow for income during the
        // waits.
        Assert.InRange(Team(1).money, 350, 352);
        // The unit cost rises to 25, up from the 20 that Item0 cost before the upgrade.
        Assert.Equal(25, Upgrades().GetUnitCost(0));
        session.Continue("click ContainerSelector(Clone)", "click Item0", "wait 5");
        GameObject robot = GameObject.FindGameObjectsWithTag("Warrior_Team")[0];
        UpgradeItem speed = Upgrades().GetUpgrade(0);
        // The new robot's walkSpeed must be the default plus the upgrade impact, so the bought
        // upgrade has been applied to it.
        Assert.Equal(speed.defaultImpact + speed.upgradeImpact, robot.GetComponent<WarriorMovement>().walkSpeed);
        // A recycler held on its way (as a portal's queue holds it) is sent on at its upgraded speed.
        GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", 9);
        session.Continue("wait 4");
        WarriorMovement recycler = ((Component)UnityEngine.Object.FindObjectOfType(typeof(WarriorSpecialRecycler))).GetComponent<WarriorMovement>();
        // The recycler is stopped through the same RPC other code sends. Five seconds later it
        // must be walking again.
        recycler.networkView.RPC("RPCStopWalking", RPCMode.All, -1f);
        session.Continue("wait 5");
        Assert.False(recycler.stopped);
        // This reads upgrade 0 through the two-argument lookup with 9, the type that was sent to
        // the base.
        speed = Upgrades().GetUpgrade(9, 0);
        Assert.Equal(speed.defaultImpact + speed.upgradeImpact, recycler.walkSpeed);
    }

    [Fact]
    public void TheSpecialFiresAtItsLimitKillsTheEnemiesItHitsAndTheLimitRises()
    {
        Session session = new Session();
        Play(session, "Level 5", 5, "wait 2");
        // Three type-1 enemies are spawned to give the special targets.
        for (int i = 0; i < 3; i++) GameObject.Find("/Base_2/Basis").SendMessage("OnWarriorInBase", 1);
        SpecialLogic1 special = GameObject.Find("/Base_1/SpecialLevelCrystal").GetComponent<SpecialLogic1>();
        // With the scores still low, pressing the special must kill nothing.
        session.Continue("wait 8", "click SpecialButton(Clone)", "wait 6");   // below the limit
        Assert.Equal(0, Team(1).robotKilled);
        // 40000 scores reach the limit, so this press fires. At least two of the three enemies
        // must die, and the limit must then read 120000.
        Team(1).scores = 40000;
        session.Continue("click SpecialButton(Clone)", "wait 6");
        Assert.True(Team(1).robotKilled >= 2);
        Assert.Equal(120000, special.specialLimit);
    }

    [Fact]
    public void TheLampsLightningShotsTravelOutwards()
    {
        Session session = new Session();
        Play(session, "Level 1", 1, "wait 2");
        Team(1).scores = 40000;
        session.Continue("click SpecialButton(Clone)", "wait 2.5");   // the shots leave the lamps 2.5 s into the special
        // The shots are the GoCollider objects alive at that moment, and their positions are
        // recorded now.
        Transform[] shots = UnityEngine.Object.FindObjectsOfType(typeof(GoCollider)).Select(g => ((GoCollider)g).transform).ToArray();
        Vector3[] from = shots.Select(t => t.position).ToArray();
        session.Continue("wait 1");
        Assert.Equal(8, shots.Length);
        // Each shot must have moved more than 0.5 units along its own forward axis in one second.
        // from[i] pairs with shots[i] because both arrays come from the same snapshot.
        for (int i = 0; i < shots.Length; i++) Assert.True(Vector3.Dot(shots[i].position - from[i], shots[i].forward) > 0.5f);
    }

    [Fact]
    public void ThePortalSwitchTogglesTheExitRobotsUseAndExit2sSpyStealsAndFlyCarries()
    {
        Session session = new Session();
        // Progress 13 is used here so that this arena's button can be chosen.
        Play(session, "Arena 1 Double", 13, "wait 2");
        // Out of a portal: past x -20, on PortalOut1's lane (z -5) or coming from PortalOut2 (z -15).
        Func<bool, bool> outOf2 = two => GameObject.FindGameObjectsWithTag("Warrior_Team")
            .Any(r => r.transform.position.x > -20 && (two ? r.transform.position.z < -9 : Math.Abs(r.transform.position.z + 5) < 0.5f));
        GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", 1);
        session.Continue("wait 8");
        // Before the switch is pressed, a robot must leave by exit 1 only.
        Assert.True(outOf2(false) && !outOf2(true));
        // Exit 1 held by a stunned robot: the next one waits at the entrance and is killed there; the queue drops it quietly.
        Portal_IN entrance = GameObject.Find("PortalIn").GetComponent<Portal_IN>();
        Portal_OUT exit1 = GameObject.Find("PortalOut1").GetComponent<Portal_OUT>();
        for (int i = 0; i < 2; i++) GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", 1);
        // The loop waits up to 500 × 0.02 = 10 s for a robot to stand in exit 1.
        for (int t = 0; t < 500 && exit1.robots.Count == 0; t++) session.Continue("wait 0.02");
        // An 8-second EMP stun keeps that robot in the exit.
        exit1.robots[0].SendMessage("OnHit", new AttackTarget { weapon = EquipType.EMP, teamNumber = 2, enemyKOTime = 8 });
        // The loop waits up to 10 s for the next robot to queue at the entrance.
        for (int t = 0; t < 20 && entrance.robotWaiting.Count == 0; t++) session.Continue("wait 0.5");
        entrance.robotWaiting[0].GetComponent<WarriorOnHitLogic>().health = 0;
        StringWriter errors = new StringWriter();
        TextWriter saved = Console.Error;
        // Standard error is captured so that an exception logged while the dead robot leaves the
        // queue fails the test. The finally block restores it even if Continue throws.
        Console.SetError(errors);
        try { session.Continue("wait 10"); }
        finally { Console.SetError(saved); }
        Assert.Empty(entrance.robotWaiting);
        Assert.DoesNotContain("Exception", errors.ToString());
        // After the switch is pressed, robots must be able to reach exit 2.
        session.Continue("click SwitcherButton");
        // Types 12, 11 and 1 go out together. The loop below looks for a spy theft, a fly carrying
        // a robot, and an arrival at exit 2.
        foreach (int type in new[] { 12, 11, 1 }) GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", (object)type);
        bool two = false, carried = false, stolen = false;
        // The loop allows at most 60 half-second steps, which is 30 s, and stops early once all
        // three have been seen.
        for (int t = 0; t < 60 && !(two && carried && stolen); t++)
        {
            foreach (GameObject own in GameObject.FindGameObjectsWithTag("Warrior_Team")) own.GetComponent<WarriorOnHitLogic>().health = 100f;   // the route, not the fight, is tested
            float money = Team(1).money;
            bool spyDown = UnityEngine.Object.FindObjectsOfType(typeof(WarriorSpecialSpy)).Any(s => ((Component)s).animation.IsPlaying("SpyDown"));
            if (spyDown) Team(2).money = 500;   // more than the spy takes (100)
            session.Continue("wait 0.5");
            two |= outOf2(true);
            // A theft counts only when the spy was playing SpyDown before the step and the player
            // gained at least 100 during it.
            stolen |= spyDown && Team(1).money >= money + 100;
            // A fly counts only while it carries a robot on the exit 2 side, below z −9.
            carried |= UnityEngine.Object.FindObjectsOfType(typeof(WarriorSpecialFly)).Any(f => ((WarriorSpecialFly)f).robotToTransport != null && ((Component)f).transform.position.z < -9);
        }
        Assert.True(two && carried && stolen);
    }

    [Fact]
    public void TheStatusRingShowsTheRobotsBoughtUpgrades()
    {
        Session session = new Session();
        Play(session, "Level 1", 1, "wait 2");
        // Upgrade 4 is marked as bought directly, without paying for it, before a robot is
        // spawned.
        Upgrades().GetUpgrade(4).bought = true;
        GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", 1);
        session.Continue("wait 4");
        BottomUpgradeStatus ring = (BottomUpgradeStatus)UnityEngine.Object.FindObjectsOfType(typeof(BottomUpgradeStatus)).Last();
        // Of the ring's 14 upgrade markers, only index 4 may be active.
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 14).Where(i => ring.upgrades[i].gameObject.active));
    }

    [Fact]
    public void ThePressurePlateTurnsTheLightningGateOnAndItKillsWhatEnters()
    {
        Session session = new Session();
        Play(session, "Arena 1 Trap", 13);
        // An AI recycler comes down the lane the gate guards; a player's recycler steps on the plate as it gets there.
        GameObject.Find("/Base_2/Basis").SendMessage("OnWarriorInBase", 9);
        session.Continue("wait 8");
        GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", 9);
        GlowCustomEffect plate = GameObject.Find("GateButton1").GetComponent<GlowCustomEffect>();
        // The gate counts as on only when both its collider has become a trigger and the plate
        // glows red.
        Func<bool> on = () => GameObject.Find("LightningGate1").collider.isTrigger && plate.color.Equals(Color.red);
        for (int t = 0; t < 40 && !on(); t++) session.Continue("wait 0.5");
        Assert.True(on());
        // A ResourceLogic object lying within 2 units of x −9 is taken as proof that the AI
        // recycler was killed.
        Func<bool> killed = () => UnityEngine.Object.FindObjectsOfType(typeof(ResourceLogic)).Any(r => Math.Abs(((ResourceLogic)r).transform.position.x + 9) < 2);
        for (int t = 0; t < 60 && !killed(); t++) session.Continue("wait 0.5");
        Assert.True(killed());
        session.Continue("wait 20");
        // After 20 more seconds the plate must have gone back to black.
        Assert.Equal(Color.black, plate.color);
    }

    [Fact]
    public void EachRobotTypesEffectShowsOnTheEnemiesAndTheField()
    {
        Session session = new Session();
        Play(session, "Level 12", 13, "wait 2");
        // Twelve robots are spawned, with type 6 sent twice.
        foreach (int type in new[] { 2, 4, 6, 3, 7, 10, 8, 9, 11, 12, 5, 6 }) GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", (object)type);
        System.Collections.Generic.HashSet<string> seen = new System.Collections.Generic.HashSet<string>();
        // The last five labels come straight from the loop's checks. IceResponse, OilResponse and
        // EnergyResponse can only enter the set as material names.
        string[] all = { "stunned", "burning", "shielded", "converted", "IceResponse", "OilResponse", "EnergyResponse", "mine", "barrel collected", "carried", "laser beam", "money stolen" };
        // The loop runs at most 60 one-second steps and ends early once every label has been seen.
        for (int t = 0; t < 60 && !all.All(seen.Contains); t++)
        {
            float money = Team(1).money;
            bool spyDown = UnityEngine.Object.FindObjectsOfType(typeof(WarriorSpecialSpy)).Any(s => ((Component)s).animation.IsPlaying("SpyDown"));
            if (spyDown) Team(2).money = 500;   // more than the spy takes (100)
            session.Continue("wait 1");
            if (spyDown && Team(1).money >= money + 100) seen.Add("money stolen");
            if (UnityEngine.Object.FindObjectsOfType(typeof(WarriorSpecialFly)).Any(f => ((WarriorSpecialFly)f).robotToTransport != null)) seen.Add("carried");
            if (UnityEngine.Object.FindObjectsOfType(typeof(LaserLogic)).Any(l => ((LaserLogic)l).widthFactor > 0)) seen.Add("laser beam");
            foreach (WarriorOnHitLogic w in UnityEngine.Object.FindObjectsOfType(typeof(WarriorOnHitLogic)))
            {
                if (w.bEMPed) seen.Add("stunned");
                if (w.bFlamed) seen.Add("burning");
                if (w.shieldPower > 0) seen.Add("shielded");
                // A PistolRobot carrying the player's tag counts as a converted enemy.
                if (w.tag == "Warrior_Team" && w.name == "PistolRobot(Clone)") seen.Add("converted");
                // Every robot's polymsh1 material name is added, so any of the three Response
                // materials showing on any robot counts.
                seen.Add(w.transform.Find("polymsh1").renderer.material.name);
            }
            if (UnityEngine.Object.FindObjectOfType(typeof(Mine)) != null) seen.Add("mine");
            // A rise of more than 10 in one step counts as a collected barrel.
            if (Team(1).money > money + 10) seen.Add("barrel collected");
        }
        // Except lists every label that was never seen, so a failure names the missing effects.
        Assert.Empty(all.Except(seen));
    }

    // Hit as the weapons hit: an oiled robot burns only while the flame lasts, a stunned one is trampled by the next
    // one, and an enemy whose first converter dies is still converted by the next one.
    [Fact]
    public void BurningEndsAStunnedRobotIsTrampledAndAConversionOutlivesADeadConverter()
    {
        Session session = new Session();
        Play(session, "Level 12", 13, "wait 2");
        for (int i = 0; i < 3; i++) GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", (object)0);
        // Own robots are sorted by x, largest first, so index 0 is the one furthest along.
        Func<GameObject[]> own = () => GameObject.FindGameObjectsWithTag("Warrior_Team").OrderByDescending(r => r.transform.position.x).ToArray();
        // past(1, −17) holds only when at least two own robots exist and the second one is beyond
        // x −17.
        Func<int, float, bool> past = (i, x) => own().Length > i && own()[i].transform.position.x > x;
        Func<GameObject, WarriorOnHitLogic> onHit = robot => robot.GetComponent<WarriorOnHitLogic>();
        // Every hit comes from team 2, with the timings below. A null shooter leaves the shooter
        // field empty.
        Action<GameObject, EquipType, GameObject> hit = (robot, weapon, shooter) => robot.SendMessage("OnHit", new AttackTarget
            { weapon = weapon, teamNumber = 2, shooter = shooter ? shooter.transform : null, enemyKOTime = 6, oilBrakeTime = 2, flameTime = 1, oppositeTime = 2 });
        for (int t = 0; t < 40 && !past(0, -21); t++) session.Continue("wait 0.5");   // out of its portal
        hit(own()[0], EquipType.Oil, null);
        hit(own()[0], EquipType.Flame, null);
        session.Continue("wait 2");
        // Two seconds after oil and a one-second flame, the health must be exactly 95.
        Assert.Equal(95f, onHit(own()[0]).health);
        for (int t = 0; t < 40 && !past(1, -17); t++) session.Continue("wait 0.5");   // clear of the exit
        GameObject stunned = own()[1];
        hit(stunned, EquipType.EMP, null);
        session.Continue("wait 3");
        // Nothing hits the stunned robot directly, so any loss of health must come from the robots
        // behind it.
        Assert.True(onHit(stunned).health < 100);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Warrior_Opponent");
        GameObject.Find("/Base_2/Basis").SendMessage("OnWarriorInBase", 1);
        for (int t = 0; t < 20 && GameObject.FindGameObjectsWithTag("Warrior_Opponent").Length == enemies.Length; t++) session.Continue("wait 0.5");
        // Snapshotting the enemies before the spawn lets Except pick out the single new one.
        GameObject enemy = GameObject.FindGameObjectsWithTag("Warrior_Opponent").Except(enemies).Single();
        GameObject first = own()[0];
        hit(enemy, EquipType.Converter, first);
        onHit(first).health = 0;   // it dies before the conversion ends
        // The enemy's health is reset every half second so it survives the three seconds of each
        // conversion.
        for (int t = 0; t < 6; t++) { onHit(enemy).health = 100; session.Continue("wait 0.5"); }
        // own()[0] is evaluated again, so the second converter is whichever own robot now leads.
        hit(enemy, EquipType.Converter, own()[0]);
        for (int t = 0; t < 6; t++) { onHit(enemy).health = 100; session.Continue("wait 0.5"); }
        Assert.Equal("Warrior_Team", enemy.tag);
    }
}
