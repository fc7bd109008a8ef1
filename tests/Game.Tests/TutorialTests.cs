/*
 * Drives the tutorial scene and level 1.1 through timed runs, player placements and button
 * presses. The Prompts list decides which named objects count as visible prompts. Ok dismisses a
 * prompt and checks that play has resumed. The tests cover prompt timing, the freeze while a
 * prompt is up, each hammer trigger and its one-time prompt, the Count countdown, the NextStage
 * branch on newGame, and the level 1.1 help panel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial's prompts and its last stage, and level 1.1's help panel, in the scenes the host
// example builds.
public class TutorialTests : Fixture
{
    /// <summary>
    /// ShownPrompts keeps this order, so every expected array must list names in it.
    /// </summary>
    static readonly string[] Prompts = { "TutorialPanel", "Tutorial0", "Tutorial1", "Tutorial2", "Tutorial3", "Ok", "Count", "Arrow" };

    static string[] ShownPrompts() => Prompts.Where(Shown).ToArray();

    static void Ok()
    {
        Press("Menu", "Ok");
        // Arrow may or may not remain after Ok, so it is removed before comparing. Only Count may
        // stay shown.
        Assert.Equal(new[] { "Count" }, ShownPrompts().Except(new[] { "Arrow" }));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void The_first_prompt_shows_after_a_second_and_freezes_play_until_ok_and_the_count_hides_only_on_one()
    {
        Load("TutorialLevel");
        Host.Run(0.95f);
        Assert.Empty(ShownPrompts());
        // Nothing is shown at 0.95 s and the first prompt is up by 1.05 s, which puts its timer at
        // about one second.
        Host.Run(0.1f);
        Assert.Equal(new[] { "TutorialPanel", "Tutorial0", "Ok", "Count" }, ShownPrompts());
        var slot = Find<TutorialScript>().trigger1;
        Assert.Same(Find<EmptyCheckScript>().boxSelect, slot.GetComponent<SpriteRenderer>().sprite);
        Assert.True(slot.GetComponent<Animation>().isPlaying);
        Assert.Equal(0, Time.timeScale);
        Ok();

        // Counted with 2 leaves the Count prompt up; only 1 hides it.
        Press("Count", "Counted", 2);
        Assert.True(Shown("Count"));
        Press("Count", "Counted", 1);
        Assert.False(Shown("Count"));
    }

    [Fact]
    public void The_hammer_meeting_a_trigger_shows_its_prompt_and_the_third_shows_once()
    {
        Load("TutorialLevel");
        Host.Run(1.1f);
        Ok();
        Place(Player, 2, 0.5f);
        Host.Frame();
        Hammer();
        Host.Run(0.5f);
        Assert.DoesNotContain("Tutorial1", ShownPrompts());
        // With the player at x 2, Tutorial1 appears between 0.5 s and 0.6 s after the hammer,
        // together with the Arrow.
        Host.Run(0.1f);
        Assert.Equal(new[] { "TutorialPanel", "Tutorial1", "Ok", "Count", "Arrow" }, ShownPrompts());
        Assert.Equal(0, Time.timeScale);
        Ok();

        Host.Run(0.5f);
        Place(Player, 5.4f, 0.5f);
        Host.Frame();
        Hammer();
        Host.Run(1);
        Assert.Equal(new[] { "TutorialPanel", "Tutorial2", "Ok", "Count" }, ShownPrompts());
        // Showing Tutorial2 also disables Trigger3's collider.
        Assert.False(Get("Trigger3").GetComponent<BoxCollider2D>().enabled);
        Ok();
        Get("Trigger3").GetComponent<BoxCollider2D>().enabled = true;
        Get("Hammer").SetActive(true);
        // Re-enabling the collider and the Hammer object must not bring Tutorial2 back: the prompt
        // fires once only.
        Host.Run(1.1f);
        Assert.Equal(new[] { "Count" }, ShownPrompts());

        Get("Hammer").SetActive(false);
        Place(Player, 7.95f, 0.5f);
        Host.Frame();
        Hammer();
        Host.Run(0.6f);
        Assert.Equal(new[] { "TutorialPanel", "Tutorial3", "Ok", "Count" }, ShownPrompts());
    }

    [Fact]
    public void Finishing_the_first_tutorial_starts_level_one_and_marks_the_game_begun()
    {
        var manager = Load("TutorialLevel");
        // Time is frozen first, so the test can check that NextStage restores timeScale to 1.
        Time.timeScale = 0;
        Press("Menu", "NextStage");
        Settle();
        Assert.Equal(("Level1.1", 1, 1f), (Scene, manager.newGame, Time.timeScale));

        // newGame is already 1 from the first run. The same manager is still checked, and this
        // time NextStage goes to MainMenu instead of level 1.1.
        Load("TutorialLevel");
        Press("Menu", "NextStage");
        Settle();
        Assert.Equal(("MainMenu", 1), (Scene, manager.newGame));
    }

    [Fact]
    public void Level_one_one_shows_its_help_panel_after_a_second_until_yes()
    {
        Load("Level1.1");
        // As with the first tutorial prompt, the help panel is hidden at 0.95 s and up, freezing
        // play, by 1.05 s.
        Host.Run(0.95f);
        Assert.False(Shown("HelpPanel"));
        Host.Run(0.1f);
        Assert.True(Shown("HelpPanel"));
        Assert.Equal(0, Time.timeScale);
        Press("Help", "YesButton");
        Assert.Equal((false, 1f), (Shown("HelpPanel"), Time.timeScale));
    }
}
