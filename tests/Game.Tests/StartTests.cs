/*
 * Checks start-up from scene 0 ("First") through the loading screen to MainMenu, the fade after
 * later loads, and the error on an unknown scene name. Also covers switching between the two music
 * objects. GameManager.manager and BgSound.soundManagement are checked as single survivors: a
 * second instance added later is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Start-up and the music.
public class StartTests : Fixture
{
    [Fact]
    public void Scene_zero_goes_to_the_main_menu_through_the_loading_screen()
    {
        SceneManager.LoadScene(0);
        var slider = Find<Slider>();
        var seen = new List<float>();
        // Six frames at most, so a loader that never finishes fails instead of looping.
        for (int i = 0; i < 6 && Scene == "First"; i++)
        {
            Host.Frame();
            if (Scene == "First")
            {
                Assert.True(Shown("LoadingBg"));
                seen.Add(slider.value);
            }
        }
        Assert.Equal("MainMenu", Scene);
        // The slider shows progress in 0.3 steps divided by 0.9, so 0.3 reads as 0.333, 0.6 as
        // 0.667, and 0.9 as full.
        Assert.Equal(new[] { 0f, 0.3f / 0.9f, 0.6f / 0.9f, 1f }, seen);
        Assert.Empty(Host.Errors);

        var manager = GameManager.manager;
        var copy = Add<GameManager>();
        Host.Frame();
        // A destroyed UnityEngine.Object compares as false, so this asserts that the copy removed
        // itself within one frame.
        Assert.False(copy);
        Assert.True(manager && manager == GameManager.manager);
    }

    [Fact]
    public void The_screen_fades_in_after_a_load_past_scene_zero()
    {
        Load("MainMenu");
        // Just after the load the overlay is still mostly opaque; 0.2 s later it must be fully
        // clear.
        Assert.InRange(GUI.color.a, 0.5f, 0.99f);
        Host.Run(0.2f);
        Assert.Equal(0, GUI.color.a);
    }

    [Fact]
    public void A_scene_not_in_the_build_list_logs_an_error_and_keeps_the_scene()
    {
        Load("MainMenu");
        Find<LoadingScript>().SceneSelect("Nowhere");
        Settle();
        Assert.Equal("MainMenu", Scene);
        Assert.Contains(Host.Errors, e => e.Contains("Nowhere"));
    }

    [Fact]
    public void Menus_play_the_main_music_and_levels_the_dungeon_music()
    {
        SceneManager.LoadScene(0);
        Settle();
        var sound = BgSound.soundManagement;
        (bool, bool) Music() => (sound.mainSound.activeSelf, sound.bgDungeon.activeSelf);
        Assert.Equal((true, false), Music());
        Load("Level1.1");
        Assert.Equal((false, true), Music());
        Load("MainMenu");
        Assert.Equal((true, false), Music());

        var copy = Add<BgSound>();
        Host.Frame();
        Assert.False(copy);
        Assert.True(sound && sound == BgSound.soundManagement);
    }
}
