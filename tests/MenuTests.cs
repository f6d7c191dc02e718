using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayStopsTheMenuAndLoadsTheGameAfterItsDelay()
    {
        // The button and the R key must both start the game the same way.
        foreach (string play in new[] { "click play", "key R" })
        {
            Menu();
            Run(play);
            Assert.True(GameObject.Find("Menu").GetComponent<Animator>().GetBool("stop"));
            // The game scene must load between 2.1 s and 2.3 s after play, not sooner.
            Run("wait 2.1");
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
            Run("wait 0.2");
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void MusicButtonFlipsThePreferenceAndItsAnimator()
    {
        Menu();
        MenuMusicButton music = GameObject.Find("Music").GetComponent<MenuMusicButton>();
        BoolVariable preference = Field<BoolVariable>(music, "musicPreferences");
        bool before = preference.Value;
        // The probe object is not needed here, so it is discarded.
        int[] raised = Listen(Field<GameEvent>(music, "changeMusic"), out _);
        Run("click music");
        Assert.Equal(!before, preference.Value);
        Assert.Equal(!before, music.GetComponent<Animator>().GetBool("play"));
        Assert.Equal(1, raised[0]);
    }

    [Fact]
    public void ShopOpensAfterItsDelaysAndBackUndoesEach()
    {
        Menu();
        Animator camera = GameObject.Find("Camera").GetComponent<Animator>();
        Animator stopper = GameObject.Find("Menu").GetComponent<Animator>();
        GameObject container = Child("Shop panel", "Container");
        // At 0.4 s the menu has stopped but the camera and shop are still waiting; by 0.6 s both
        // have started.
        Run("click shop", "wait 0.4");
        Assert.True(stopper.GetBool("stop"));
        Assert.False(camera.GetBool("goToShop"));
        Assert.False(container.activeSelf);
        Run("wait 0.2");
        Assert.True(camera.GetBool("goToShop"));
        Assert.True(container.activeSelf);
        Run("click back");
        Assert.False(stopper.GetBool("stop"));
        Assert.False(camera.GetBool("goToShop"));
        Assert.False(container.activeSelf);
    }

    [Fact]
    public void PickingAShapeMovesThePickerAndShowsItsSkinsAlone()
    {
        Menu();
        Run("click shop", "wait 1", "click pick-sphere", "wait 0.2");
        Transform picker = GameObject.Find("Shape picker").transform;
        // The picker sits over the picked shape.
        Assert.Equal(picker.Find("SPHERE").position.x, picker.Find("Visual picker").position.x);
        Assert.True(picker.Find("SPHERE").GetComponent<Animator>().GetBool("pick"));
        Assert.False(picker.Find("CUBE").GetComponent<Animator>().GetBool("pick"));
        foreach (Shape shape in new[] { Shape.CUBE, Shape.SPHERE, Shape.PYRAMID, Shape.STAR })
        {
            Assert.Equal(shape == Shape.SPHERE, picker.Find("Skin pickers").Find(shape + " skins").gameObject.activeSelf);
        }
    }

    [Fact]
    public void DebugResetDeletesTheDataAndLoadsTheMenuAgain()
    {
        Menu();
        string path = Application.persistentDataPath + "/data";
        File.WriteAllText(path, "saved");
        GameObject camera = GameObject.Find("Camera");
        Run("click shop", "wait 1", "click reset");
        Assert.False(File.Exists(path));
        // The overloaded == is needed, as a destroyed camera is not a null reference.
        Assert.True(camera == null);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // The reloaded menu starts with the shop closed.
        Assert.False(Child("Shop panel", "Container").activeSelf);
    }
}
