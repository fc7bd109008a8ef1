/*
 * Drives the main menu, the world and level select scenes and the in-level settings through their
 * button methods. It then checks the scene name, panel visibility, Time.timeScale, sprites and the
 * manager's fields. The manager returned by the first Load is still the one the next scene reads
 * after later loads, so a test can set its fields after reloading. Settle is called after each
 * scene-loading button, before Scene is read. Saving is checked through the JSON text of SaveFile.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu, world select, level select, settings and the camera.
public class MenuTests : Fixture
{
    /// <summary>
    /// Looked up on each use, so after a reload it returns the new scene's menu; the reset test
    /// relies on this to show that the menu scene was rebuilt.
    /// </summary>
    static MainMenuButtonScript Menu => Find<MainMenuButtonScript>();

    [Fact]
    public void New_game_goes_to_the_tutorial_or_asks_before_a_reset()
    {
        var manager = Load("MainMenu");
        Menu.NewGameButton();
        Settle();
        Assert.Equal("TutorialLevel", Scene);

        Load("MainMenu");
        // With newGame at 1, the same button shows the reset panel and pauses time instead of
        // loading the tutorial.
        manager.newGame = 1;
        Menu.NewGameButton();
        Assert.True(Shown("ResetPanel"));
        Assert.Equal(0, Time.timeScale);
        Menu.Cancel();
        Assert.False(Shown("ResetPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void New_game_reset_puts_every_value_back_and_reloads_the_menu()
    {
        var manager = Load("MainMenu");
        (manager.lastWorld, manager.lastLevel, manager.currentWorld, manager.currentLevel, manager.newGame, manager.currentHeart) = (1, 2, 1, 2, 1, 3);
        manager.totalWorldsCoin[0] = 9;
        manager.compleatedWorld[0] = true;
        manager.totalLevelCoins[2].levelCoins[1] = 4;
        var menu = Menu;
        menu.NewGameButton();
        menu.NewGameReset();
        Settle();
        Assert.Equal((0, 0, 0, 0, 0, 5), (manager.lastWorld, manager.lastLevel, manager.currentWorld, manager.currentLevel, manager.newGame, manager.currentHeart));
        Assert.Equal((0, false, 0), (manager.totalWorldsCoin[0], manager.compleatedWorld[0], manager.totalLevelCoins[2].levelCoins[1]));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("MainMenu", Scene);
        Assert.NotSame(menu, Menu);
    }

    [Fact]
    public void Continue_loads_the_last_level()
    {
        var manager = Load("MainMenu");
        (manager.lastWorld, manager.lastLevel) = (1, 4);
        Menu.ContinueButton();
        Settle();
        Assert.Equal("Level2.5", Scene);
        Assert.Equal((1, 4), (manager.currentWorld, manager.currentLevel));
    }

    [Fact]
    public void Escape_opens_the_quit_panel_and_quit_saves()
    {
        var manager = Load("MainMenu");
        Host.Hold(KeyCode.Escape);
        Host.Frame();
        Assert.True(Shown("QuitPanel"));
        Assert.Equal(0, Time.timeScale);
        manager.lastLevel = 7;
        Menu.QuitButton();
        // Quitting writes the save, so the new lastLevel appears as a JSON field in the file.
        Assert.Contains("\"lastLevel\":7", File.ReadAllText(SaveFile));
    }

    static WorldStarsScript World(int number) => Get("World" + number).GetComponent<WorldStarsScript>();

    /// <summary>
    /// Counts the active star objects, from 0 to 3.
    /// </summary>
    static int Stars(WorldStarsScript w) => (w.Star1.activeSelf ? 1 : 0) + (w.Star2.activeSelf ? 1 : 0) + (w.Star3.activeSelf ? 1 : 0);

    [Fact]
    public void World_select_shows_stars_and_unlocked_worlds_and_its_buttons_load_the_right_scene()
    {
        var manager = Load("WorldsSelect");
        manager.lastWorld = 2;
        // lastWorld 2 unlocks Worlds 1 to 3. Coin totals 21, 41 and 75 give 1, 2 and 3 stars, and
        // 0 coins gives none.
        manager.totalWorldsCoin = new[] { 21, 41, 75, 0, 0, 0 };
        Host.Frame();
        var worlds = new[] { World(1), World(2), World(3), World(4) };
        Assert.Equal(new[] { 1, 2, 3, 0 }, System.Array.ConvertAll(worlds, Stars));
        Assert.All(worlds[..3], w => Assert.Same(w.unlocked, w.GetComponent<Image>().sprite));
        Assert.Null(worlds[3].GetComponent<Image>().sprite);
        // The locked fourth world ignores its button, so the scene stays the same.
        worlds[3].WorldSelect();
        Settle();
        Assert.Equal("WorldsSelect", Scene);

        World(2).WorldSelect();
        Settle();
        Assert.Equal("TutorialLevel", Scene);

        Load("WorldsSelect");
        (manager.newGame, manager.lastWorld, manager.lastLevel) = (1, 1, 4);
        manager.compleatedWorld[0] = true;
        World(2).WorldSelect();
        Settle();
        Assert.Equal("Level2.5", Scene);
        Load("WorldsSelect");
        World(1).WorldSelect();
        Settle();
        Assert.Equal("Worlds1", Scene);
        Load("WorldsSelect");
        manager.compleatedWorld[0] = false;
        World(1).WorldSelect();
        Settle();
        Assert.Equal(("Level1.5", 0), (Scene, manager.currentWorld));
    }

    [Fact]
    public void Back_goes_up_a_level_and_the_tutorial_button_shows_once_a_game_began()
    {
        var manager = Load("WorldsSelect");
        Assert.False(Shown("TutorialButton"));
        // The tutorial button appears only after a frame with newGame set to 1.
        manager.newGame = 1;
        Host.Frame();
        Assert.True(Shown("TutorialButton"));
        Press("Back", "BackButton");
        Settle();
        Assert.Equal("MainMenu", Scene);

        Load("Worlds1");
        Press("Back", "BackButton");
        Settle();
        Assert.Equal("WorldsSelect", Scene);
    }

    [Fact]
    public void The_cheat_marks_the_first_three_worlds_done_and_reloads()
    {
        var manager = Load("WorldsSelect");
        var cheat = Find<CheatButtonScript>();
        cheat.Clicked();
        Settle();
        // The cheat marks worlds 0 to 2 done, sets newGame to 1 and lastWorld to 2, reloads the
        // scene and leaves no cheat button behind.
        Assert.Equal(new[] { true, true, true, false }, manager.compleatedWorld[..4]);
        Assert.Equal((1, 2), (manager.newGame, manager.lastWorld));
        Assert.Equal("WorldsSelect", Scene);
        Assert.False(cheat);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(2, 1)]
    [InlineData(4, 2)]
    [InlineData(5, 3)]
    public void A_level_button_shows_its_number_and_stars_and_loads_its_level(int coins, int stars)
    {
        var manager = Load("Worlds2");
        // World index 1, level index 2 is the Level3 button of Worlds2, which loads Level2.3.
        manager.totalLevelCoins[1].levelCoins[2] = coins;
        Host.Frame();
        var level = Get("Level3").GetComponent<LevelStarsScript>();
        Assert.Equal("3", level.GetComponentInChildren<Text>().text);
        Assert.Same(new[] { null, level.oneStars, level.twoStars, level.threeStars }[stars], level.GetComponent<Image>().sprite);

        level.LevelSelect();
        Settle();
        Assert.Equal("Level2.3", Scene);
        Assert.Equal((1, 2), (manager.currentWorld, manager.currentLevel));
    }

    [Fact]
    public void Each_control_layout_shows_only_its_own_label_and_sprite()
    {
        var manager = Load("Level1.2");
        Get("ControlOption").SetActive(true);
        Host.Frame();
        Assert.Equal(1, manager.controlHud);
        var options = Get("ControlOption").GetComponent<ControllerOptionScript>();
        var handlers = new[] { "Controller01", "Controller02", "Controller03", "Controller04" };
        for (int chosen = 0; chosen < 4; chosen++)
        {
            Press("ControlOption", handlers[chosen]);
            Host.Frame();
            for (int i = 0; i < 4; i++)
            {
                var option = Get("Option" + (i + 1));
                Assert.Equal(i == chosen, option.GetComponentInChildren<Text>().enabled);
                // Only the chosen option has its label enabled and the selected sprite; the other
                // three show the unselected sprite.
                Assert.Same(i == chosen ? options.selected01 : options.unselected01, option.GetComponent<Image>().sprite);
            }
        }
    }

    [Fact]
    public void Zoom_levels_set_the_camera_size_and_their_images()
    {
        var manager = Load("Level1.2");
        Assert.Equal(1, manager.cameraHud);
        var zoom = Find<CameraSelectScript>();
        var sizes = new[] { 16f, 12f, 8f };
        var handlers = new[] { "ZoomOne", "ZoomTwo", "ZoomThree" };
        for (int chosen = 0; chosen < 3; chosen++)
        {
            Press("Camera", handlers[chosen]);
            Host.Frame();
            Assert.Equal(sizes[chosen], Find<Camera>().orthographicSize);
            for (int i = 0; i < 3; i++)
                Assert.Same(i == chosen ? zoom.zoomSelect : zoom.zoomEmpty, Get("Zoom" + (i + 1)).GetComponent<Image>().sprite);
        }
    }

    [Fact]
    public void The_camera_follows_past_the_margin_smoothed_and_stays_inside_the_border()
    {
        Load("Level1.2");
        var camera = Find<Camera>().transform;
        Host.Run(0.5f);
        float x = camera.position.x;
        Place(Player, x + 1.5f, 0.5f);
        // A 1.5 unit lead stays inside the follow margin, so the camera does not move.
        Assert.Equal(x, camera.position.x);

        Place(Player, x + 10, 0.5f);
        // A 10 unit lead moves the camera by 10·5/60, about 0.833 units, in one step rather than
        // all the way.
        Assert.Equal(x + 10 * 5 / 60f, camera.position.x, 3);

        Place(Player, 100, 0.5f);
        Host.Run(3);
        // Half the view width is the size, 16, times the aspect ratio. The camera stops where its
        // right edge reaches x 45; at 16:9 that is 45 − 28.44 ≈ 16.56.
        float halfWidth = 16f * Screen.width / Screen.height;
        Assert.Equal(45 - halfWidth, camera.position.x, 3);
    }
}
