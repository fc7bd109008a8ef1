using UnityEngine;
using Xunit;

// Job 10: fireball boxes and fireballs, falling ice, fish.
public class HazardTests : Fixture
{
    [Theory]
    [InlineData("FireballBox", "FireBallBox", "FireBall1")]
    [InlineData("FireBallBox2", "FireBallBox2", "FireBall2")]
    public void A_fireball_box_fires_on_its_timer_and_its_events(string script, string state, string fireEvent)
    {
        var box = Obj("Box", 4, 1);
        var anim = box.AddComponent<Animator>();
        var sound = box.AddComponent<AudioSource>();
        dynamic fire = script == "FireballBox" ? box.AddComponent<FireballBoxScript>() : box.AddComponent<FireBallBoxScript2>();
        (fire.delay, fire.waitTime) = (1f, 2f);
        fire.point = Obj("Point", -1, 0, box).transform;
        (fire.fireball, fire.spark) = (Host.Prefab("Fireball"), Host.Prefab("Spark"));
        foreach (var (seconds, plays) in new[] { (0.95f, 0), (0.1f, 1), (1.9f, 1), (0.1f, 2), (2f, 3) })
        {
            Host.Run(seconds);
            Assert.Equal(plays, anim.plays);
        }
        Assert.Equal(state, anim.state);

        box.SendMessage(fireEvent, 2);
        Assert.Equal(1, sound.plays);
        Assert.False(Get("Fireball(Clone)"));
        box.SendMessage(fireEvent, 1);
        Assert.Equal(3, Get("Fireball(Clone)").transform.position.x);
        Assert.Equal(3, Get("Spark(Clone)").transform.position.x);
    }

    static GameObject Fireball<T>(float x, float speed) where T : MonoBehaviour, new()
    {
        var ball = Obj("Ball", x, 0);
        ball.AddComponent<CircleCollider2D>().isTrigger = true;
        dynamic flight = ball.AddComponent<T>();
        flight.moveSpeed = speed;
        flight.fireballCol = Host.Prefab("Col");
        return ball;
    }

    [Fact]
    public void Fireballs_fly_their_way_and_stop_with_an_effect_at_walls_and_ice()
    {
        Add<LevelManager>();
        var right = Fireball<FireballLeftScript>(0, 5);
        var left = Fireball<FireballRightScript>(-20, 5);
        Host.Run(0.5f);
        Assert.Equal(2.5f, right.transform.position.x, 2);
        Assert.Equal(-22.5f, left.transform.position.x, 2);

        foreach (var (tag, x) in new[] { ("Wall", 4f), ("Ice", -24f) })
            SceneBuilder.Trigger(Obj(tag, x, 0, tag: tag), 1, 4, false);
        Host.Run(0.3f);
        Assert.False(right);
        Assert.False(left);
        Assert.True(Get("Col(Clone)"));
    }

    static GameObject Ice(float x, float y)
    {
        var ice = Obj("Ice", x, y, tag: "Ice");
        SceneBuilder.Trigger(ice, 1, 1);
        ice.AddComponent<Rigidbody2D>().isKinematic = true;
        return ice;
    }

    [Fact]
    public void Ice_drops_after_the_player_passes_shatters_on_a_wall_and_comes_back()
    {
        var point = Obj("IcePoint", 0, 4);
        SceneBuilder.Trigger(point, 1, 1);
        point.AddComponent<IcePointScript>().iceBlock = Host.Prefab("IceBlock");
        var ice = Ice(0, 4);
        var block = ice.AddComponent<IceBlockScript>();
        block.iceBreak = Host.Prefab("IceBreak").AddComponent<ParticleSystem>();
        SceneBuilder.Trigger(Obj("Floor", 0, -0.5f, tag: "Wall"), 8, 1, false);
        var player = Obj("Player", 0, 4, tag: "Player");
        player.AddComponent<CircleCollider2D>();
        Host.Frame();
        player.transform.position = new Vector3(-5, 0.5f);
        Host.Run(1.9f);
        Assert.Equal(4, ice.transform.position.y);
        Host.Run(1.1f);
        Assert.False(ice);
        Assert.True(Get("IceBreak(Clone)"));
        Host.Run(4);
        Assert.False(Get("IceBlock(Clone)"));
        Host.Run(1);
        Assert.Equal(4, Get("IceBlock(Clone)").transform.position.y);
    }

    [Fact]
    public void Hanging_ice_drops_a_second_after_the_player_and_breaks_a_box_it_falls_on()
    {
        var ice = Ice(0, 4);
        var trigger = Obj("Trigger", 0, -2, ice);
        SceneBuilder.Trigger(trigger, 1, 1);
        trigger.AddComponent<IceBlock2Script>();
        var player = Obj("Player", 0, 2, tag: "Player");
        player.AddComponent<CircleCollider2D>();
        Host.Frame();
        player.SetActive(false);
        Host.Run(0.95f);
        Assert.True(ice.GetComponent<Rigidbody2D>().isKinematic);
        Host.Run(0.1f);
        Assert.False(ice.GetComponent<Rigidbody2D>().isKinematic);

        var box = Obj("Box", 0, -3, tag: "Box");
        var anim = box.AddComponent<Animator>();
        var body = box.AddComponent<Rigidbody2D>();
        body.gravityScale = 0;
        var solid = SceneBuilder.Trigger(box, 1, 1, false);
        var breaker = Obj("Break", 0, 0.5f, box);
        SceneBuilder.Trigger(breaker, 1, 0.2f);
        breaker.AddComponent<IceDestroyScript>().box = box;
        box.transform.position = new Vector3(0, ice.transform.position.y - 3);
        Host.Run(0.7f);
        Assert.True(anim.GetBool("Break"));
        Assert.True(body.isKinematic);
        Assert.False(solid.enabled);
        Host.Run(0.5f);
        Assert.False(box);
    }

    [Fact]
    public void A_fish_swims_and_turns_at_a_wall()
    {
        var fish = Obj("Fish");
        var swim = fish.AddComponent<FishScript>();
        swim.check = Obj("Check", 1, 0, fish).transform;
        (swim.whatIsWall, swim.moveSpeed, swim.moveRight) = (1 << SceneBuilder.CanNotMove, 2, true);
        SceneBuilder.Trigger(Obj("Wall", 3, 0, layer: SceneBuilder.CanNotMove), 1, 4, false);
        Host.Run(0.2f);
        Assert.Equal(0.4f, fish.transform.position.x, 2);
        Host.Run(0.1f);
        Assert.False(swim.moveRight);
        Assert.Equal(-1, fish.transform.localScale.x);
        float x = fish.transform.position.x;
        Host.Run(0.5f);
        Assert.Equal(x - 1, fish.transform.position.x, 2);
    }
}
