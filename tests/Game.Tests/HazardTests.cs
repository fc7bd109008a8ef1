/*
 * Drives the hazards of Level1.2 through the fixture's clock and checks the results. Load builds
 * the scene, Host.Run advances time in seconds and Press fires a named animation event on an
 * object; the tests then read positions, animator play counts and whether objects still exist.
 * Each test starts from its own Load, so no timing carries over between tests. A destroyed Unity
 * object compares false, which is how the asserts check that a hazard is gone.
 */
using UnityEngine;
using Xunit;

// Fireball boxes and fireballs, falling ice, fish, in the level the host example builds.
public class HazardTests : Fixture
{
    [Theory]
    [InlineData("FireballBox", "FireBallBox", "FireBall1", "Fireball(Clone)", 19)]
    [InlineData("FireBallBox2", "FireBallBox2", "FireBall2", "FireballLeft(Clone)", 23)]
    public void A_fireball_box_fires_on_its_timer_and_its_events(string box, string state, string fireEvent, string fireball, float pointX)
    {
        Load("Level1.2");
        var anim = Get(box).GetComponent<Animator>();
        // The durations add up to 0.95, 1.05, 3.95, 4.05 and 7.05 seconds. So the first shot falls
        // between 0.95 and 1.05 seconds, and the later ones come about every 3 seconds.
        foreach (var (seconds, plays) in new[] { (0.95f, 0), (0.1f, 1), (2.9f, 1), (0.1f, 2), (3f, 3) })
        {
            Host.Run(seconds);
            Assert.Equal(plays, anim.plays);
        }
        Assert.Equal(state, anim.state);

        // Argument 2 plays the box's sound and spawns nothing; argument 1 then spawns both the
        // fireball and a spark at pointX.
        Press(box, fireEvent, 2);
        Assert.Equal(1, Get(box).GetComponent<AudioSource>().plays);
        Assert.False(Get("Spark(Clone)"));
        Press(box, fireEvent, 1);
        Assert.Equal(pointX, Get(fireball).transform.position.x);
        Assert.Equal(pointX, Get("Spark(Clone)").transform.position.x);
    }

    [Fact]
    public void Fireballs_fly_their_way_and_stop_with_an_effect_at_walls_and_ice()
    {
        Load("Level1.2");
        Press("FireballBox", "FireBall1", 1);
        Press("FireBallBox2", "FireBall2", 1);
        var left = Get("Fireball(Clone)");
        var right = Get("FireballLeft(Clone)");
        Host.Run(0.5f);
        // From spawn points 19 and 23, each has moved 2.5 units in 0.5 seconds, a speed of 5 units
        // per second.
        Assert.Equal(16.5f, left.transform.position.x, 2);
        Assert.Equal(25.5f, right.transform.position.x, 2);
        Host.Run(0.3f);
        Assert.False(right);
        Assert.True(Get("FireballCol(Clone)"));
        Host.Run(1);
        Assert.False(left);
    }

    [Fact]
    public void Ice_drops_after_the_player_passes_shatters_on_a_wall_and_comes_back()
    {
        Load("Level1.2");
        var ice = Get("IceBlock(Clone)");
        Place(Player, 27, -2.5f);
        Host.Run(1.9f);
        // 1.9 seconds after the player passes x 27, the block sits at y -1.5, and within the next
        // 0.3 seconds it breaks.
        Assert.Equal(-1.5f, ice.transform.position.y);
        Host.Run(0.3f);
        Assert.False(ice);
        Assert.True(Get("IceBreak(Clone)"));
        // No block 4.5 seconds after the break, but one is back at its start height by 5 seconds.
        Host.Run(4.5f);
        Assert.False(Get("IceBlock(Clone)"));
        Host.Run(0.5f);
        Assert.Equal(-1.5f, Get("IceBlock(Clone)").transform.position.y);
    }

    [Fact]
    public void Hanging_ice_drops_a_second_after_the_player_and_breaks_the_box_it_falls_on()
    {
        Load("Level1.2");
        var ice = Get("HangingIce").GetComponent<Rigidbody2D>();
        var box = Get("IceBox");
        Place(Player, 30, -2.5f);
        Host.Run(0.95f);
        // The ice stays kinematic until between 0.95 and 1.05 seconds after the player arrives,
        // then falls onto the box.
        Assert.True(ice.isKinematic);
        Host.Run(0.1f);
        Assert.False(ice.isKinematic);
        Host.Run(0.7f);
        Assert.True(box.GetComponent<Animator>().GetBool("Break"));
        Assert.True(box.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(box.GetComponent<BoxCollider2D>().enabled);
        Host.Run(0.5f);
        Assert.False(box);
    }

    [Fact]
    public void A_fish_swims_and_turns_at_a_wall()
    {
        Load("Level1.2");
        var fish = Find<FishScript>();
        Host.Run(0.5f);
        Assert.Equal(39, fish.transform.position.x, 1);
        Host.Run(0.6f);
        Assert.False(fish.moveRight);
        Assert.Equal(-1, fish.transform.localScale.x);
        float x = fish.transform.position.x;
        Host.Run(0.5f);
        // After turning, the fish covers 1 unit per 0.5 seconds towards lower x.
        Assert.Equal(x - 1, fish.transform.position.x, 2);
    }
}
