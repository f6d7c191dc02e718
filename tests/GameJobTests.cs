using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameJobTests : GameTest
{
    [Fact]
    public void RestartLoadsTheGameAgainFresh()
    {
        Game();
        GameObject player = Scenes.Player;
        Run("key LeftArrow", "wait 0.5", "click restart");
        // Assert.True with == rather than Assert.Null: only the overloaded operator counts a
        // destroyed object as null.
        Assert.True(player == null);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // A fresh game puts the player back in the centre lane with an empty score.
        Assert.Equal(0f, Scenes.Player.transform.position.x);
        Assert.Equal("", GameObject.Find("Score").GetComponent<Text>().text);
    }

    [Fact]
    public void KeysAndSwipesMoveOneLaneUpToTheEdges()
    {
        Game();
        // Lanes are -2, 0 and 2. A move at an edge (Q at -2, D at 2) leaves x unchanged, so only
        // four of the six moves play the sound.
        float[] expected = { -2f, -2f, 0f, 2f, 2f, 0f };
        string[] moves = { "key LeftArrow", "key Q", "swipe right", "key RightArrow", "key D", "swipe left" };
        for (int i = 0; i < moves.Length; i++)
        {
            Run(moves[i], "wait 0.2");
            Assert.Equal(expected[i], Scenes.Player.transform.position.x);
        }
        Assert.Equal(4, Played("player_move"));
    }

    [Fact]
    public void AWallPassesInTheLaneOfTheShapeAndFailsElsewhere()
    {
        Game();
        PassRow();
        Assert.Contains("pass", speaker.ToString());
        Assert.Equal(1, Played("shape_jump"));
        // One pass fills a third of the gauge, so three passes fill it.
        Assert.Equal(1f / 3f, Gauge, 3);
        Game();
        ToLane(Shape.CUBE, false);
        Run("hit");
        Assert.True(Player.CurrentAnimator.GetBool("fail"));
    }

    [Fact]
    public void MetamorphGivesAnotherUnlockedShapeWithItsSkin()
    {
        Game();
        PassRow();
        Run("hit");
        Shape shape = Player.CurrentShape;
        Assert.NotEqual(Shape.CUBE, shape);
        Assert.NotEqual(Shape.STAR, shape);
        Assert.Equal(shape + " model", Player.CurrentAnimator.name);
        Assert.Equal(1, Played("player_metamorph"));
        Animator icon = GameObject.Find(shape + " icon").GetComponent<Animator>();
        Assert.False(GameObject.Find("CUBE icon").GetComponent<Animator>().GetBool("appear"));
        Assert.False(icon.GetBool("appear"));
        Run("event EndDisappear");
        Assert.True(icon.GetBool("appear"));

        Game();
        Scenes.Player.GetComponentInChildren<ShapeController>().Metamorph();
        Run("wait 0.1");
        Scenes.Player.GetComponentInChildren<ShapeController>().Metamorph();
        Run("wait 0.1", "event EndDisappear");
        // Two metamorphs before EndDisappear must still leave exactly one icon shown, the one for
        // the last shape.
        Animator[] shown = System.Array.FindAll(GameObject.Find("Ultimate icons").GetComponentsInChildren<Animator>(), animator => animator.GetBool("appear"));
        Assert.Equal(Player.CurrentShape + " icon", Assert.Single(shown).name);

        UnlockedSkinsVariable skins = Field<UnlockedSkinsVariable>(Player, "unlockedSkins");
        // With every shape but CUBE locked, a metamorph has no other shape to pick and keeps the
        // cube model.
        skins.definitions.ForEach(definition => definition.locked = definition.shape != Shape.CUBE);
        try
        {
            Run("click restart", "wait 3");
            PassRow();
            Run("hit");
            Assert.Equal("CUBE model", Player.CurrentAnimator.name);
        }
        finally
        {
            // Restores the locks whatever the outcome, with STAR the only locked shape, as the
            // asserts above rely on.
            skins.definitions.ForEach(definition => definition.locked = definition.shape == Shape.STAR);
        }
    }

    [Fact]
    public void InverterTurnsTheNextRowRound()
    {
        Game();
        PassRow();
        Run("hit");
        PassRow();
        Run("hit");
        Assert.Equal(1, Played("wall_invert"));
        int playerShapes = 0;
        foreach (WallController wall in Row.GetComponentsInChildren<WallController>())
        {
            playerShapes += wall.shape == Player.CurrentShape ? 1 : 0;
        }
        // An inverted row holds the player's shape in two of its three lanes.
        Assert.Equal(2, playerShapes);
    }

    [Fact]
    public void LightSpeedWallFailsWhateverTheShapeAndTheObstaclesStartAgain()
    {
        Game();
        PassRow();
        Run("hit");
        PassRow();
        Run("hit");
        PassRow();
        Assert.Equal("Light speed wall", Row.name);
        Run("hit");
        Assert.True(Player.CurrentAnimator.GetBool("fail"));
        // A hit after continue must bring an ordinary row again after the light speed wall.
        Run("click continue", "hit");
        Assert.Equal("Row", Row.name);
    }

    [Fact]
    public void TheCubesUltimateBreaksAWallOfAnotherShape()
    {
        Game();
        Done();
        Done();
        // The ultimate icon shows only after the third pass.
        Assert.Null(GameObject.Find("Icon"));
        Done();
        Assert.NotNull(GameObject.Find("Icon"));
        Run("event EndJump", "key Space");
        Assert.Equal("Rock model", Player.CurrentAnimator.name);
        Assert.Equal(1, Played("shape_ulti_cube"));
        ToLane(Shape.CUBE, false);
        Run("hit");
        Assert.Contains("pass", speaker.ToString());
        Assert.Equal(1, Played("fail"));
        Assert.NotNull(GameObject.Find("Fading text"));
        Assert.Equal(0f, Gauge);
        Assert.Equal("CUBE model", Player.CurrentAnimator.name);

        Game();
        Done();
        Done();
        Done();
        Run("event EndJump", "key Space");
        // Even in the rock form, a light speed wall fails, and continue returns the cube model.
        Scenes.Player.GetComponentInChildren<ShapeController>().TouchWallLightSpeed();
        Assert.True(Player.CurrentAnimator.GetBool("fail"));
        Run("click continue");
        Assert.Equal("CUBE model", Player.CurrentAnimator.name);
    }

    [Fact]
    public void AnotherShapesUltimateEndsByItselfAfterEightSeconds()
    {
        Game();
        PassRow();
        Run("hit", "wait 0.5");
        Done();
        Done();
        Done();
        Run("key Space", "wait 0.1");
        Animator visual = GameObject.Find("Visual ultimate").GetComponent<Animator>();
        Assert.True(visual.GetBool("appear"));
        Assert.Equal(Player.CurrentShape + " ultimate", GameObject.Find("Visual ultimate").GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
        // Space plus 0.1 and 7.8 s is 7.9 s, still shown; another 0.2 s makes 8.1 s, and it is
        // gone.
        Run("wait 7.8");
        Assert.True(visual.GetBool("appear"));
        Run("wait 0.2");
        Assert.False(visual.GetBool("appear"));
    }

    [Fact]
    public void ACoinAddsItsValue()
    {
        Game();
        Run("wait 1", "coin");
        Assert.Equal("1", GameObject.Find("Coin count").GetComponent<Text>().text);
        Assert.Equal(1, Played("get_coin"));
    }

    [Fact]
    public void ScoreShowsTheMetersAndTheLevelSpeedsTheRunUp()
    {
        Game();
        Run("wait 10");
        // Ten seconds of running score between 100 and 109 meters.
        Assert.Matches("^10[0-9]m$", GameObject.Find("Score").GetComponent<Text>().text);
        Assert.Equal(1.492f, Player.CurrentAnimator.GetFloat("runSpeed"), 3);
    }

    [Fact]
    public void FailStopsTheRunAndContinueBringsItBack()
    {
        Game();
        Done();
        ToLane(Shape.CUBE, false);
        float lane = Scenes.Player.transform.position.x;
        Run("hit", "wait 0.6");
        Text score = GameObject.Find("Score").GetComponent<Text>();
        string stopped = score.text;
        // While failed, lane keys move nothing and the score stays frozen.
        Run("key LeftArrow", "key RightArrow", "wait 0.5");
        Assert.Equal(lane, Scenes.Player.transform.position.x);
        Assert.Equal(stopped, score.text);
        Assert.False(Scenes.Obstacles.GetComponent<Spawner>().canSpawn);
        Assert.False(Scenes.Coins.GetComponent<Spawner>().canSpawn);
        Assert.Equal(0f, Gauge);
        Assert.Equal(1, Played("fail"));
        Run("click continue", "wait 0.2");
        Assert.False(Player.CurrentAnimator.GetBool("fail"));
        Assert.NotEqual(stopped, score.text);
        Assert.True(Scenes.Coins.GetComponent<Spawner>().canSpawn);
        Assert.Null(GameObject.Find("Fail panel"));
        // Moves towards the centre, so the key changes lane even when the player stands at an
        // edge.
        Run(lane > 0f ? "key LeftArrow" : "key RightArrow", "wait 0.2");
        Assert.NotEqual(lane, Scenes.Player.transform.position.x);
    }

    [Fact]
    public void PauseButtonAndLosingFocusEachOpenThePause()
    {
        // Each trigger gets a fresh game so the first pause panel can't satisfy the second check.
        foreach (string pause in new[] { "click pause", "focus off" })
        {
            Game();
            Assert.Null(GameObject.Find("Pause panel"));
            Run(pause);
            Assert.NotNull(GameObject.Find("Pause panel"));
        }
    }

    [Fact]
    public void AFadingTextIsRemovedWhenItsFadeEnds()
    {
        Game();
        Field<GameEvent>(Scenes.Player.GetComponentInChildren<ShapeCubeController>(), "rockBrokeWall").Raise();
        Run("wait 0.1");
        Assert.NotNull(GameObject.Find("Fading text"));
        Run("event AnimationFadeOver", "wait 0.1");
        Assert.Null(GameObject.Find("Fading text"));
    }
}
