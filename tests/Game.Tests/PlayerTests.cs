/*
 * Each test loads Level1.2, then drives the player with button presses, single frames and timed
 * runs, and checks the transform, the Rigidbody2D and the AudioSource play count. The positions
 * placed and expected are coordinates in that level.
 */
using UnityEngine;
using Xunit;

// Walking, climbing and falling, in the level the host example builds.
public class PlayerTests : Fixture
{
    [Fact]
    public void A_held_button_turns_at_once_and_walks_after_a_short_hold()
    {
        Load("Level1.2");
        Press("Controls", "LeftButton");
        Host.Frame();
        // One frame of LeftButton already flips the sprite to scale -1, but 0.1 s later the player
        // has not moved. Walking starts somewhere between 0.1 s and 0.2 s of hold.
        Assert.Equal(-1, Player.transform.localScale.x);
        Host.Run(0.1f);
        Assert.Equal(0, Player.transform.position.x);
        Host.Run(0.1f);
        Assert.True(Player.transform.position.x < 0);
        Press("Controls", "ResetButton");
        // The 0.05 s run lets the stop take hold before x is sampled. No drift is then allowed
        // over the next 0.2 s.
        Host.Run(0.05f);
        float x = Player.transform.position.x;
        Host.Run(0.2f);
        Assert.Equal(x, Player.transform.position.x);
    }

    [Fact]
    public void On_a_ladder_up_climbs_with_gravity_off()
    {
        Load("Level1.2");
        Place(Player, 9, 0.5f);
        Press("Controls", "UpButton");
        Host.Run(0.5f);
        Assert.Equal(0, Player.GetComponent<Rigidbody2D>().gravityScale);
        // Starting at y 0.5, half a second of climbing should gain roughly 0.8 to 1.1 units.
        Assert.InRange(Player.transform.position.y, 1.3f, 1.6f);

        Press("Controls", "ResetButton");
        // At x 0 there is nothing to climb, so UpButton leaves y at 0.5 to two places. Gravity is
        // back at its normal scale of 1.
        Place(Player, 0, 0.5f);
        Press("Controls", "UpButton");
        Host.Run(0.5f);
        Assert.Equal(0.5f, Player.transform.position.y, 2);
        Assert.Equal(1, Player.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void Off_a_ledge_the_player_drops_at_four_units_and_the_drop_sound_plays_once_a_fall()
    {
        Load("Level1.2");
        var sound = Player.GetComponent<AudioSource>();
        Place(Player, 11.5f, 0.5f);
        Press("Controls", "RightButton");
        Host.Run(0.5f);
        Assert.InRange(Player.transform.position.x, 12.2f, 12.3f);
        Assert.True(Player.onDrop);
        Assert.Equal(-4, Player.GetComponent<Rigidbody2D>().velocity.y);
        // Two DropSound presses in one fall must count as a single play.
        Press("Player", "DropSound", 1);
        Press("Player", "DropSound", 1);
        Assert.Equal(1, sound.plays);

        Host.Run(1);
        Assert.False(Player.onDrop);
        Assert.InRange(Player.transform.position.y, -2.6f, -2.4f);
        // After landing near y -2.5 with onDrop cleared, placing the player back on the ledge
        // starts a new fall, so the sound counts again.
        Place(Player, 12.6f, 0.5f);
        Press("Player", "DropSound", 1);
        Assert.Equal(2, sound.plays);
    }
}
