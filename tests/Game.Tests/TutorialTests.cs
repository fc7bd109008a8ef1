using System.Linq;
using UnityEngine;
using Xunit;

// Job 15: the tutorial's prompts and its last stage, and level 1.1's help panel.
public class TutorialTests : Fixture
{
    static readonly string[] Prompts = { "Panel", "Tutorial0", "Tutorial1", "Tutorial2", "Tutorial3", "Ok" };

    static TutorialScript Tutorial()
    {
        var tutorial = Add<TutorialScript>();
        (tutorial.tutorialPanel, tutorial.okButton, tutorial.Count, tutorial.tutorialArrow) = (Obj("Panel"), Obj("Ok"), Obj("Count"), Obj("Arrow"));
        (tutorial.tutorial0, tutorial.tutorial1, tutorial.tutorial2, tutorial.tutorial3) = (Obj("Tutorial0"), Obj("Tutorial1"), Obj("Tutorial2"), Obj("Tutorial3"));
        tutorial.trigger1 = Obj("Trigger1");
        tutorial.trigger1.AddComponent<SpriteRenderer>();
        tutorial.trigger1.AddComponent<Animation>();
        Add<EmptyCheckScript>().boxSelect = new Sprite();
        var buttons = Add<TutorialButtonScript>();
        (buttons.pauseButton, buttons.settingPanel, buttons.zoomPanel, buttons.controlOption) = (Obj("Pause"), Obj("Setting"), Obj("Zoom"), Obj("Option"));
        (buttons.control01, buttons.control02, buttons.control03, buttons.control04) = (Obj("C1"), Obj("C2"), Obj("C3"), Obj("C4"));
        Host.Frame();
        foreach (var prompt in Prompts.Skip(1).Append("Count")) Get(prompt).SetActive(false);
        return tutorial;
    }

    static string[] ShownPrompts() => Prompts.Append("Count").Append("Arrow").Where(Shown).ToArray();

    static void Ok()
    {
        Find<TutorialButtonScript>().Ok();
        Assert.Equal(new[] { "Count" }, ShownPrompts().Except(new[] { "Arrow" }));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void The_first_prompt_shows_after_a_second_and_freezes_play_until_ok()
    {
        var tutorial = Tutorial();
        Get("Panel").SetActive(false);
        Host.Run(0.95f);
        Assert.Empty(ShownPrompts().Except(new[] { "Arrow" }));
        Host.Run(0.1f);
        Assert.Equal(new[] { "Panel", "Tutorial0", "Ok", "Count" }, ShownPrompts());
        Assert.Same(Find<EmptyCheckScript>().boxSelect, tutorial.trigger1.GetComponent<SpriteRenderer>().sprite);
        Assert.True(tutorial.trigger1.GetComponent<Animation>().isPlaying);
        Assert.Equal(0, Time.timeScale);
        Ok();
    }

    static GameObject Hammer(GameObject trigger)
    {
        SceneBuilder.Trigger(trigger, 1, 1);
        var hammer = Obj("Hammer", tag: "Hammer");
        SceneBuilder.Trigger(hammer, 0.4f, 0.4f);
        return hammer;
    }

    [Fact]
    public void The_hammer_meeting_a_trigger_shows_its_prompt_and_the_third_shows_once()
    {
        Tutorial();
        Host.Run(1.1f);
        Ok();
        var trigger2 = Obj("Trigger2", 5);
        trigger2.AddComponent<Trigger2Script>();
        var hammer = Hammer(trigger2);
        hammer.transform.position = new Vector3(5, 0);
        Host.Run(0.55f);
        Assert.DoesNotContain("Tutorial1", ShownPrompts());
        Host.Run(0.1f);
        Assert.Equal(new[] { "Panel", "Tutorial1", "Ok", "Count", "Arrow" }, ShownPrompts());
        Assert.Equal(0, Time.timeScale);
        Ok();

        var trigger3 = Obj("Trigger3", 10);
        trigger3.AddComponent<Trigger3Script>();
        Hammer(trigger3).transform.position = new Vector3(10, 0);
        Host.Run(1.05f);
        Assert.Equal(new[] { "Panel", "Tutorial2", "Ok", "Count" }, ShownPrompts());
        Assert.False(trigger3.GetComponent<BoxCollider2D>().enabled);
        Ok();
        trigger3.GetComponent<BoxCollider2D>().enabled = true;
        Host.Run(1.1f);
        Assert.Equal(new[] { "Count" }, ShownPrompts());

        var trigger4 = Obj("Trigger4", 15);
        trigger4.AddComponent<Trigger4Script>();
        Hammer(trigger4).transform.position = new Vector3(15, 0);
        Host.Run(0.65f);
        Assert.Equal(new[] { "Panel", "Tutorial3", "Ok", "Count" }, ShownPrompts());
    }

    [Fact]
    public void The_count_hides_only_on_one()
    {
        var count = Add<countScript>();
        count.gameObject.SendMessage("Counted", 2);
        Assert.True(count.gameObject.activeSelf);
        count.gameObject.SendMessage("Counted", 1);
        Assert.False(count.gameObject.activeSelf);
    }

    [Fact]
    public void Finishing_the_first_tutorial_starts_level_one_and_marks_the_game_begun()
    {
        var manager = Load("TutorialLevel");
        Tutorial();
        Time.timeScale = 0;
        Find<TutorialButtonScript>().NextStage();
        Settle();
        Assert.Equal(("Level1.1", 1, 1f), (Scene, manager.newGame, Time.timeScale));

        Load("TutorialLevel");
        Tutorial();
        Find<TutorialButtonScript>().NextStage();
        Settle();
        Assert.Equal(("MainMenu", 1), (Scene, manager.newGame));
    }

    [Fact]
    public void Level_one_one_shows_its_help_panel_after_a_second_until_yes()
    {
        var help = Add<Tutoriallv11>();
        help.panel = Obj("Help");
        help.panel.SetActive(false);
        Host.Run(0.95f);
        Assert.False(Shown("Help"));
        Host.Run(0.1f);
        Assert.True(Shown("Help"));
        Assert.Equal(0, Time.timeScale);
        help.YesButton();
        Assert.Equal((false, 1f), (Shown("Help"), Time.timeScale));
    }
}
