/*
 * Checks gameplay rules against a running game or menu scene: each case calls Game or Menu, drives
 * play through scripted Run steps and direct controller calls, then asserts counts, gauge values,
 * model names or exception messages. Private fields are read through Field or written by
 * reflection, so renaming them breaks these tests only at run time. Several tests call Game again
 * to check a second case from a new game.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnibusEvent;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>
    /// Each row holds the row's shape, the ultimate and inverted flags, and how many of the three
    /// walls should carry that shape; a pyramid in ultimate, for example, expects all three.
    /// </summary>
    [Theory]
    [InlineData(Shape.SPHERE, false, false, 1)]
    [InlineData(Shape.SPHERE, false, true, 2)]
    [InlineData(Shape.PYRAMID, true, false, 3)]
    [InlineData(Shape.CUBE, true, false, 1)]
    public void ARowGivesThePlayersShapeToItsLanes(Shape shape, bool isInUltimate, bool isInverted, int playerShapes)
    {
        Game();
        // The first obstacle prefab is instantiated directly instead of waiting for the spawner to
        // produce it.
        ObstaclesController row = UnityEngine.Object.Instantiate(Scenes.Obstacles.GetComponent<Spawner>().prefabs[0]).GetComponent<ObstaclesController>();
        List<Shape> walls = new List<Shape>();
        // The listener is added before Init, so each wall reported during Init is recorded.
        row.AddListenerInstantiated(wall => walls.Add(wall.GetComponent<WallController>().shape));
        row.Init(shape, isInUltimate, isInverted);
        Assert.Equal(3, walls.Count);
        Assert.Equal(playerShapes, walls.FindAll(wall => wall == shape).Count);
    }

    [Fact]
    public void TheGaugeIgnoresPassesWhileFullOrEmptyingAndEmptiesAtMetamorphAndFail()
    {
        Game();
        PassRow();
        // A hit right after a pass must leave the gauge at zero.
        Run("hit", "wait 0.3");
        Assert.Equal(0f, Gauge);
        Done();
        // One pass adds a third, as checked after the ultimate below, so three passes fill the
        // gauge and the fourth checks that a pass while it is full changes nothing.
        Done();
        Done();
        Done();
        Assert.Equal(1f, Gauge);
        // While the ultimate runs, the bar's private nbFilled must be zero even after another
        // pass.
        Run("key Space", "wait 1");
        Done();
        Assert.Equal(0, Field<int>(GameObject.Find("Ultimate bar").GetComponent<UIUltimateBarController>(), "nbFilled"));
        Run("wait 8");
        Done();
        // The third digit of precision allows for float rounding of 1/3.
        Assert.Equal(1f / 3f, Gauge, 3);
        ToLane(Player.CurrentShape, false);
        Run("hit", "wait 0.3");
        Assert.Equal(0f, Gauge);

        Game();
        // Two passes, then a DoneObstacle sent straight to the shape controller after the jump
        // ends, must not light the bar's Full child.
        PassRow();
        Run("hit", "wait 0.5");
        Done();
        Done();
        Run("event EndJump");
        Scenes.Player.GetComponentInChildren<ShapeController>().DoneObstacle();
        Run("key Space", "wait 1");
        Assert.False(Child("Ultimate bar", "Full").activeSelf);
    }

    [Fact]
    public void AnUltimateDuringAJumpWaitsForItsEndAndAFailOrAMetamorphDropsIt()
    {
        Game();
        Done();
        Done();
        Done();
        // Space during the jump keeps the cube model until EndJump, after which the model
        // switches.
        Run("key Space");
        Assert.Equal("CUBE model", Player.CurrentAnimator.name);
        Run("event EndJump", "wait 0.1");
        Assert.Equal("Rock model", Player.CurrentAnimator.name);

        Game();
        Done();
        Done();
        Done();
        Run("key Space");
        ToLane(Shape.CUBE, false);
        // A hit before the jump ends drops the pending ultimate, so the cube model stays.
        Run("hit", "event EndJump");
        Assert.Equal("CUBE model", Player.CurrentAnimator.name);

        Game();
        Done();
        Done();
        Done();
        Run("key Space");
        ShapeController cube = Scenes.Player.GetComponentInChildren<ShapeController>();
        // A metamorph before EndJump must also drop it, so that clip is never reported as played.
        cube.Metamorph();
        cube.EndJump();
        Assert.Equal(0, Played("shape_ulti_cube"));
    }

    [Fact]
    public void AShapeWithNoSelectedSkinOrNoModelListThrows()
    {
        Game();
        // A selectedIndex of -1 leaves the cube without a selected skin, and the restart must
        // throw with exactly this message.
        Field<UnlockedSkinsVariable>(Player, "unlockedSkins").definitions[0].selectedIndex = -1;
        Assert.Equal("Missing skin of shape CUBE", Assert.ThrowsAny<Exception>(() => Run("click restart", "wait 0.1")).Message);
        Game();
        ShapesModelListDefinitions models = Field<ShapesModelListDefinitions>(Scenes.Player.GetComponentInChildren<ShapeController>(), "shapesModelListDefinitions");
        Field<List<ShapesModelListDefinitions.ShapesModelListDefinition>>(models, "definitions").RemoveAt(0);
        Assert.Equal("Could not find model of shape CUBE", Assert.ThrowsAny<Exception>(() => Run("click restart", "wait 0.1")).Message);
    }

    [Fact]
    public void ASpawnerHoldsAtStopGoesOnAtResumeAndNeverSpawnsWithoutChance()
    {
        Game();
        Spawner coins = Scenes.Coins.GetComponent<Spawner>();
        coins.Stop();
        int count = Scenes.Coins.transform.childCount;
        Run("wait 6");
        // While stopped, six seconds must add no coins.
        Assert.Equal(count, Scenes.Coins.transform.childCount);
        coins.Resume();
        Run("wait 5");
        Assert.True(Scenes.Coins.transform.childCount > count);
        // The spawn chance is private, so reflection sets it to zero; ten later seconds must then
        // add nothing.
        typeof(Spawner).GetField("probabilityOfSpawn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(coins, 0f);
        Run("wait 5");
        count = Scenes.Coins.transform.childCount;
        Run("wait 10");
        Assert.Equal(count, Scenes.Coins.transform.childCount);

        Game();
        coins = Scenes.Coins.GetComponent<Spawner>();
        coins.Stop();
        coins.Resume();
        count = Scenes.Coins.transform.childCount;
        Run("wait 30");
        // Stop followed at once by Resume must leave spawning running, adding 1 to 15 coins over
        // thirty seconds.
        Assert.InRange(Scenes.Coins.transform.childCount - count, 1, 15);
    }

    [Fact]
    public void AListenerStopsAnsweringOnceDisabledOrItsSceneIsGone()
    {
        Menu();
        GameEvent play = Field<GameEvent>(GameObject.Find("Play").GetComponent<PlayButtonController>(), "play");
        // raised[0] counts how often the probe's listener answers the event.
        int[] raised = Listen(play, out GameObject probe);
        probe.SetActive(false);
        play.Raise();
        Assert.Equal(0, raised[0]);
        probe.SetActive(true);
        play.Raise();
        Assert.Equal(1, raised[0]);
        // Clicking play raises the event once more; once the scene has changed, a further Raise
        // leaves the count at 2.
        Run("click play", "wait 3");
        Assert.Equal(2, raised[0]);
        play.Raise();
        Assert.Equal(2, raised[0]);
    }
}
