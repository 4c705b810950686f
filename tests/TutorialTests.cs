using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial from the level choice through its ten steps to the game-over screen (desktop start). The equip menu
// and the upgrade menu are not built yet: where a step waits for the player to equip a robot or buy an upgrade, the
// test does what those menus do (GUI_Options.cs Proceed with EquippedByPlayer's RPCSetMenuState, UpgradeMenu.cs Proceed).
public class TutorialTests
{
    static UpgradeLogic Upgrades { get { return (UpgradeLogic)GameObject.Find("/Base_1").GetComponent(typeof(UpgradeLogic)); } }

    // Equips the player's next blank robot on the line with the given type.
    static void Equip(int robot)
    {
        Transform line = GameObject.Find("/Base_1/AssemblyLine").transform;
        EquippedByPlayer blank = line.GetComponentsInChildren(typeof(EquippedByPlayer)).Cast<EquippedByPlayer>()
            .First(e => e.iRobotID == -1 && e.transform.position != line.Find("RobotSpawnNode").position);
        GameLogic.GetInstance().AddMoney(1, -Upgrades.GetUnitCost(robot));
        blank.SendMessage("RPCSetMenuState", robot);
    }

    static int TeamRobots() { return GameObject.FindGameObjectsWithTag("Warrior_Team").Length; }

    [Fact]
    public void TheTutorialRunsThroughItsTenStepsToTheGameOverScreen()
    {
        Session session = new Session();
        File.WriteAllText(Path.Combine(session.Folder, "playerprefs"), "s\tlanguage\tEnglish\n");
        StringWriter errors = new StringWriter();
        TextWriter saved = Console.Error;
        Console.SetError(errors);
        try
        {
            string output = session.Run("", "wait 6.5", "key Space", "wait 1", "click Singleplayer", "wait 1", "click Tutorial", "click Start", "wait 3");
            Assert.Contains("GUIText: Welcome to '", Session.Last(output));
            Assert.Contains("GUIText: In The Very Future", Session.Last(output));
            foreach (string title in new[] { "Main Objective", "Equip A Robot", "Equip Menu" })
                Assert.Contains("GUIText: " + title, Session.Last(session.Continue("click OKBtn", "wait 1")));
            session.Continue("click OKBtn", "wait 2");                  // a blank robot comes out; the 5 credits pay one recycler
            Assert.Contains("GUIText: Releasing Robots", Session.Last(session.Continue("click ContainerSelector(Clone)", "click Item9", "wait 1")));
            Assert.Contains("GUIText: Screen Explanation", Session.Last(session.Continue("click OKBtn", "wait 5")));
            Assert.Equal(0, TeamRobots());                              // Base_1 holds its robot back
            session.Continue("click OKBtn", "wait 0.5");
            Assert.NotNull(GameObject.Find("Arrow(Clone)"));            // step 5's popup closed: the arrow points at the base
            output = session.Continue("wait 7.5");
            Assert.Equal(1, TeamRobots());                              // ... and lets its robot out
            Assert.Null(GameObject.Find("Arrow(Clone)"));               // the arrow goes with it
            Assert.Contains("GUIText: Connection", output);             // Bob dials up
            output = session.Continue("wait 50");                       // the AI's five pistols kill the recycler and pass
            Assert.True(GameObject.FindObjectsOfType(typeof(ResourceLogic)).Length > 0 && Team2PortalPassed() > 2);
            Assert.Contains("GUIText: Collect Resources", output);
            session.Continue("click OKBtn", "wait 2");                  // another blank robot and 5 credits
            Assert.Contains("GUIText: Upgrades", session.Continue("click ContainerSelector(Clone)", "click Item9", "wait 30"));   // its barrel brings 20 credits
            Assert.Contains("GUIText: Combinations", Session.Last(session.Continue("click OKBtn", "wait 1")));
            session.Continue("click OKBtn", "wait 1");
            Assert.Equal(300f, GameLogic.GetInstance().GetPlayer().money);
            Assert.Contains("GUIText: Level Interaction", Session.Last(session.Continue("click ProducerSelector(Clone)", "click 4", "wait 1")));
            output = session.Continue("click OKBtn", "wait 15");
            Assert.Contains("GUIText: You're already", output);         // OnTutorialFinished reached GovernmentTutorial
            Assert.Contains("Button: You win !", output);
            Assert.Equal(1, GameLogic.GetInstance().GetPlayer().gameWon);
            Assert.Equal(new[] { 1, 0 }, new[] { UserStatistics.GetInstance().GetStatInt("SumMatchesWon"), UserStatistics.GetInstance().GetStatInt("SumMatchesLost") });
        }
        finally { Console.SetError(saved); }
        Assert.DoesNotContain("Error", errors.ToString());
    }

    static int Team2PortalPassed() { return GameLogic.GetInstance().GetPlayer(2).portalPassed; }
}
