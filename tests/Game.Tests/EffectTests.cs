using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Effects remove themselves on time; the random animator states.
public class EffectTests : Fixture
{
    [Theory]
    [InlineData(typeof(DestroyColScript), 0.7f)]
    [InlineData(typeof(DestroyFireballScript), 0.5f)]
    [InlineData(typeof(DestroySmokeScript), 1f)]
    [InlineData(typeof(DestroySparkScript), 0.35f)]
    [InlineData(typeof(DestroyHeartMinus), 1f)]
    public void An_effect_is_gone_after_its_time_and_not_before(System.Type script, float seconds)
    {
        var effect = Obj("Effect");
        typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(effect, null);
        Host.Run(seconds - 0.05f);
        Assert.True(effect);
        Host.Run(0.1f);
        Assert.False(effect);
    }

    [Fact]
    public void A_particle_effect_goes_when_its_particle_stops()
    {
        var effect = Obj("Particle");
        effect.AddComponent<ParticleSystem>().duration = 1.5f;
        effect.AddComponent<DestroyParticleScript>();
        Host.Run(1.45f);
        Assert.True(effect);
        Host.Run(0.1f);
        Assert.False(effect);
    }

    [Fact]
    public void The_random_states_pick_among_two_and_three_animations()
    {
        var animator = Add<Animator>();
        var (random, randomDie) = (new HashSet<int>(), new HashSet<int>());
        for (int i = 0; i < 200; i++)
        {
            new RandomAnim().OnStateEnter(animator, new AnimatorStateInfo(), 0);
            new RandomCharDie().OnStateEnter(animator, new AnimatorStateInfo(), 0);
            random.Add(animator.GetInteger("Random"));
            randomDie.Add(animator.GetInteger("RandomDie"));
        }
        Assert.Equal(new[] { 0, 1 }, new SortedSet<int>(random));
        Assert.Equal(new[] { 0, 1, 2 }, new SortedSet<int>(randomDie));
    }
}
