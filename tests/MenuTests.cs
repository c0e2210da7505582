using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void Menu_shows_one_screen_at_a_time_and_back_buttons_return_to_the_start_screen()
    {
        var menu = Make("Menu");
        var start = Fill(menu.AddComponent<StartScript>());
        var anleitung = menu.AddComponent<AnleitungScript>();
        anleitung.startscreen = start.startscreen;
        anleitung.anleitungScreen = start.anleitungScreen;
        var credit = menu.AddComponent<CreditScript>();
        credit.startscreen = start.startscreen;
        credit.creditScreen = start.creditScreen;
        // The cursor is hidden beforehand, so the check after the first Frame, which sends each
        // script Start, shows that the menu made the cursor visible.
        Cursor.visible = false;
        void Shows(bool startScreen, bool anleitungScreen, bool creditScreen) =>
            Assert.Equal((startScreen, anleitungScreen, creditScreen), (start.startscreen.activeSelf, start.anleitungScreen.activeSelf, start.creditScreen.activeSelf));

        Engine.Frame(Dt);
        Shows(true, false, false);
        Assert.True(Cursor.visible);
        Click(start.getCreditScreen);
        Shows(false, false, true);
        Click(credit.getStartScreen);
        Shows(true, false, false);
        Click(start.getAnleitungScreen);
        Shows(false, true, false);
        Click(anleitung.getStartScreen);
        Shows(true, false, false);
        // From the credit screen, the start script's own getStartScreen also returns to the start
        // screen.
        Click(start.getCreditScreen);
        Click(start.getStartScreen);
        Shows(true, false, false);
    }

    [Fact]
    public void Buttons_load_a_scene_at_once_or_the_remembered_one_three_seconds_later()
    {
        var changer = Make("Changer").AddComponent<ChangeScene>();
        changer.sceneToChangeInt = 4;

        Click(changer.StartGame);
        Play(2.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play(0.2f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        // changeScene loads its argument at once and also stores it in sceneToChangeInt.
        Click(() => changer.changeScene(2));
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, changer.sceneToChangeInt);
    }

    [Fact]
    public void Only_a_collider_tagged_Player_entering_the_trigger_changes_the_scene()
    {
        var exit = Make("Exit", 0, 1, 5);
        Trigger(exit);
        exit.AddComponent<ChangeScene>().sceneToChangeInt = 6;
        var stranger = Make("Stranger").AddComponent<CharacterController>();
        var player = Make("Player").AddComponent<CharacterController>();
        player.gameObject.tag = "Player";

        stranger.transform.position = exit.transform.position;
        Play(0.1f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // The stranger still overlaps the trigger, so this step is a new enter only for the
        // player.
        player.transform.position = exit.transform.position;
        Play(0.1f);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void End_game_button_ends_play()
    {
        var changer = Make("Changer").AddComponent<ChangeScene>();
        Click(changer.endGame);
        Assert.False(Application.isPlaying);
    }
}
