/*
 * Exercises GameManager persistence and its per-frame bookkeeping. A manager's progress is written
 * to SaveFile when its object is destroyed, and read back when a fresh one is enabled. An
 * unreadable file leaves the fields untouched and logs nothing. Update is expected to copy the
 * current world and level into the last ones and to advance newGame.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Saving and loading.
public class SaveTests : Fixture
{
    [Fact]
    public void Progress_is_written_when_the_manager_goes_and_read_back_on_enable()
    {
        var manager = Add<GameManager>();
        manager.lastWorld = 1;
        manager.lastLevel = 4;
        manager.newGame = 2;
        manager.controlHud = 3;
        manager.currentHeart = 2;
        manager.totalLevelCoins[1].levelCoins[4] = 5;
        manager.totalLevelCoins[1].comlpeted[4] = true;
        Object.Destroy(manager.gameObject);
        // Object.Destroy is deferred until the frame ends, so the save only happens once a frame
        // has run.
        Host.Frame();
        Assert.True(File.Exists(SaveFile));

        var loaded = Add<GameManager>();
        Assert.Equal((1, 4, 2, 3, 2), (loaded.lastWorld, loaded.lastLevel, loaded.newGame, loaded.controlHud, loaded.currentHeart));
        Assert.Equal(5, loaded.totalLevelCoins[1].levelCoins[4]);
        Assert.True(loaded.totalLevelCoins[1].comlpeted[4]);
    }

    [Fact]
    public void A_malformed_save_file_leaves_the_values_as_they_were()
    {
        File.WriteAllText(SaveFile, "{ not json");
        var holder = Obj("GameManager");
        // The object is inactive while the component is added, so enabling, and with it the load,
        // waits for SetActive(true). That lets lastLevel be set to 6 beforehand as a known value.
        holder.SetActive(false);
        var manager = holder.AddComponent<GameManager>();
        manager.lastLevel = 6;
        holder.SetActive(true);
        Assert.Equal(6, manager.lastLevel);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Update_keeps_last_world_last_level_and_new_game_in_step()
    {
        var manager = Add<GameManager>();
        manager.newGame = 1;
        manager.currentWorld = 1;
        manager.currentLevel = 3;
        Host.Frame();
        Assert.Equal((1, 3), (manager.lastWorld, manager.lastLevel));

        // World 0 level 5 is marked completed before being made current. Moving to it must leave
        // last at (1, 3).
        manager.totalLevelCoins[0].comlpeted[5] = true;
        manager.currentWorld = 0;
        manager.currentLevel = 5;
        Host.Frame();
        Assert.Equal((1, 3), (manager.lastWorld, manager.lastLevel));

        manager.currentWorld = 3;
        Host.Frame();
        Assert.Equal(2, manager.newGame);
    }
}
