/*
 * Exercises the point-of-interest scripts that sit on the main camera and react to what the
 * camera's ray hits: the light and sound shown while the poi is under the crosshair, the changes a
 * mouse click makes, and what undoes them. Each test fills a script with fresh objects, places its
 * poi with Ahead, turns the body with Face, clicks with MouseClick and then turns away. The
 * constructor adds a player and a collider wall before any script, so the three headings in the
 * class comment give poi, wall or nothing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The player faces the point of interest ahead (yaw 0), a wall to its right (yaw 90) or nothing (yaw 180).
public class PoiTests : SceneTest
{
    readonly GameObject player, view;

    public PoiTests()
    {
        player = ExampleScene.MakePlayer();
        view = Camera.main.gameObject;
        // The wall sits 5 units along +x at the poi's height, so at yaw 90 the ray stops on it
        // rather than on the poi.
        Make("Wall", 5, 1.6f, 0).AddComponent<Collider>();
    }

    /// <summary>
    /// Puts the poi 5 units ahead along +z with a collider, so the ray hits it at yaw 0.
    /// </summary>
    static void Ahead(GameObject poi)
    {
        poi.transform.position = new Vector3(0, 1.6f, 5);
        poi.AddComponent<Collider>();
    }

    /// <summary>
    /// Runs one frame after turning so the script's per-frame check sees the new heading.
    /// </summary>
    void Face(float yaw)
    {
        player.transform.localRotation = Quaternion.Euler(0, yaw, 0);
        Engine.Frame(Dt);
    }

    [Fact]
    public void Thunder_poi_shows_on_the_crosshair_more_on_a_click_and_undoes_it_elsewhere_but_not_on_nothing()
    {
        var poi = Fill(view.AddComponent<PoiScript>());
        Ahead(poi.poi);

        Face(0);
        Assert.True(poi.light.enabled && poi.thundersound.enabled && poi.thundersound.isPlaying && poi.thunder.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        MouseClick();
        Assert.True(poi.wellblech.activeSelf && poi.thunderCanvas.enabled && !poi.outerSphere.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // At yaw 180 the ray hits nothing, and everything the click turned on stays on.
        Face(180);
        Assert.True(poi.light.enabled && poi.wellblech.activeSelf && poi.thunderCanvas.enabled);
        // Only hitting another collider, here the wall, undoes it all and brings the outer sphere
        // back.
        Face(90);
        Assert.False(poi.light.enabled || poi.thundersound.enabled || poi.thunder.activeSelf || poi.wellblech.activeSelf || poi.thunderCanvas.enabled);
        Assert.True(poi.outerSphere.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void Red_turns_the_material_red()
    {
        var thing = Make("Thing");
        var renderer = thing.AddComponent<Renderer>();
        // Click invokes the handler through a Button's onClick, the way a UI button press would.
        Click(thing.AddComponent<PoiScript>().Red);
        Assert.Equal(Color.red, renderer.material.color);
    }

    [Fact]
    public void Axe_poi_shows_the_axe_animation_on_the_crosshair_the_stick_on_a_click_and_undoes_it_elsewhere()
    {
        var axe = Fill(view.AddComponent<Axe_poi>());
        Ahead(axe.poi);

        Face(0);
        Assert.True(axe.light.enabled && axe.eleveatorsound.enabled && axe.innerSphere.activeSelf && axe.axeAnimation.activeSelf);
        Assert.False(axe.outerSphere.activeSelf || axe.axe.activeSelf || axe.stickAnimation.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        MouseClick();
        Assert.True(axe.stickAnimation.activeSelf && axe.axeCanvas.enabled && axe.eleveatorsound.isPlaying && !axe.innerSphere.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Face(90);
        Assert.True(axe.outerSphere.activeSelf && axe.axe.activeSelf);
        Assert.False(axe.light.enabled || axe.eleveatorsound.enabled || axe.eleveatorsound.isPlaying || axe.stickAnimation.activeSelf || axe.axeAnimation.activeSelf || axe.axeCanvas.enabled);
    }

    [Fact]
    public void Elevator_poi_opens_the_elevator_doors_on_the_crosshair_rings_on_a_click_and_closes_elsewhere()
    {
        var elevator = Fill(view.AddComponent<elevator_poi>());
        Ahead(elevator.poi);
        // The doors are not assigned to any field of the script, only tagged ElevatorParts, yet
        // facing the poi must open both.
        var doors = new SlidingDoor[2];
        for (int i = 0; i < doors.Length; i++)
        {
            doors[i] = Fill(Make("Elevator door").AddComponent<SlidingDoor>());
            doors[i].gameObject.tag = "ElevatorParts";
        }

        Face(0);
        Assert.True(elevator.elevatorsound.isPlaying && elevator.light.enabled && doors[0].open && doors[1].open);
        Assert.False(elevator.outerSphere.activeSelf);
        MouseClick();
        Assert.True(elevator.bellAnimation.activeSelf && elevator.innerSphere.activeSelf && elevator.elevatorCanvas.enabled);
        Assert.False(elevator.elevator.activeSelf);
        Face(90);
        Assert.False(doors[0].open || doors[1].open || elevator.light.enabled || elevator.elevatorCanvas.enabled || elevator.bellAnimation.activeSelf);
        Assert.True(elevator.outerSphere.activeSelf && elevator.elevator.activeSelf);
    }

    [Fact]
    public void Door_light_shines_on_the_crosshair_and_goes_out_when_the_ray_hits_another_object_or_nothing()
    {
        var door = Fill(view.AddComponent<doorPOI>());
        Ahead(door.door);

        Face(0);
        Assert.True(door.doorLight.enabled);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // Unlike the thunder poi, the door light also goes out when the ray hits nothing: Face(0)
        // relights it so that Face(180) can show this.
        Face(90);
        Assert.False(door.doorLight.enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Face(0);
        Face(180);
        Assert.False(door.doorLight.enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void Capsule_click_held_plays_the_narration_and_flickers_the_hall_light_blinkingTime_times()
    {
        var capsule = view.AddComponent<kapselPOI>();
        // Equal waits keep the toggles of a second flashing run out of the first one's frames, so they show.
        capsule.minWaitTime = capsule.maxWaitTime = 0.1f;
        capsule.blinkingTime = 3;
        // audioSource starts inactive so its activation by the click can be seen.
        Fill(capsule).audioSource.SetActive(false);
        Ahead(capsule.poi);

        Face(0);
        Assert.True(capsule.light.enabled);
        MouseClick(3);
        Assert.True(capsule.audioSource.activeSelf && capsule.narration.isPlaying);
        // With both waits at 0.1 and blinkingTime 3, the two seconds sampled hold all three
        // toggles, after which the light stays off.
        Assert.Equal(3, Toggles(capsule.halLight, 2).Count);
        Assert.False(capsule.halLight.enabled || capsule.audioSource.activeSelf);
    }

    [Theory]
    [InlineData(typeof(mishpult_rechtsPOI))]
    [InlineData(typeof(tonstudioPOI))]
    public void Studio_click_held_stops_the_other_clip_hides_the_video_and_narrates_with_a_flickering_hall_light_once(Type script)
    {
        var studio = Fill(view, script);
        // Equal waits keep the toggles of a second flashing run out of the first one's frames, so they show.
        studio.minWaitTime = studio.maxWaitTime = 0.1f;
        studio.blinkingTime = 3;
        Ahead(studio.narrationPOITrigger);
        AudioSource otherClip = studio.otherClip;
        // Started first so the click stopping it can be seen.
        otherClip.Play();

        Face(0);
        Assert.True(studio.poiLight.enabled);
        MouseClick(3);
        Assert.False(otherClip.isPlaying || studio.video.activeSelf);
        Assert.True(studio.narrationVersion.isPlaying);
        Assert.Equal(3, Toggles(studio.halLight, 2).Count);
        Assert.False(studio.halLight.enabled || studio.narrationObject.activeSelf);
    }

    VideoPOI ClickVideo()
    {
        var video = view.AddComponent<VideoPOI>();
        // Set before Fill, which only fills null fields, so the script freezes the real player.
        video.player = player;
        Fill(video);
        Ahead(video.poi);
        Face(0);
        // Both voices are started so the click stopping them shows.
        video.pitchedVoice.Play();
        video.normalVoice.Play();
        MouseClick();
        Assert.False(video.pitchedVoice.isPlaying || video.normalVoice.isPlaying);
        Assert.True(video.videoPlayer.activeSelf);
        Assert.False(player.GetComponent<PlayerMovement>().enabled || view.GetComponent<MouseLook>().enabled);
        return video;
    }

    void AssertVideoClosed(VideoPOI video)
    {
        Assert.False(video.videoPlayer.activeSelf);
        Assert.True(player.GetComponent<PlayerMovement>().enabled && view.GetComponent<MouseLook>().enabled);
    }

    [Fact]
    public void Video_click_shows_the_video_and_freezes_the_player_until_escape_and_a_reopened_video_gets_its_own_timer()
    {
        var video = ClickVideo();
        Play(1);
        Assert.True(video.videoPlayer.activeSelf);
        Input.PressKey("escape");
        Engine.Frame(Dt);
        AssertVideoClosed(video);

        // The first click lands at about 0.03 s; after Play(1), the escape frame and Play(9), the
        // second click ends near 10.2 s. Half-second frames then reach about 249.7 s, well past
        // 240 s after the first click, so the open video proves the timer restarted. One more
        // second passes 250.2 s and it closes.
        Play(9);
        MouseClick(3);
        Engine.Play(239.5f, 0.5f);
        Assert.True(video.videoPlayer.activeSelf);
        Engine.Play(1, 0.5f);
        AssertVideoClosed(video);
    }

    [Fact]
    public void Video_closes_by_itself_after_240_seconds()
    {
        var video = ClickVideo();
        // The click lands at about 0.03 s, so the video is still open near 239.6 s and has closed
        // one second later; half-second frames keep the long wait short.
        Engine.Play(239.5f, 0.5f);
        Assert.True(video.videoPlayer.activeSelf);
        Engine.Play(1, 0.5f);
        AssertVideoClosed(video);
    }

    [Fact]
    public void End_screen_click_frees_the_cursor_and_freezes_the_player_while_the_ray_hits_the_backdrop_and_its_button_gives_the_scene_back()
    {
        var menu = view.AddComponent<MainMenuPOI>();
        menu.camera = view.GetComponent<Camera>();
        menu.player = player;
        Fill(menu);
        Ahead(menu.poi);
        // Parented under sceneItems so hiding the scene items takes the poi away with them.
        menu.poi.transform.parent = menu.sceneItems.transform;
        // Behind the poi at z 8, the backdrop is what the ray hits once the poi is hidden.
        Make("Backdrop", 0, 1.6f, 8).AddComponent<Collider>();
        var movement = player.GetComponent<PlayerMovement>();
        var look = view.GetComponent<MouseLook>();

        Face(0);
        // Hidden first so the click making the cursor visible can be seen.
        Cursor.visible = false;
        MouseClick();
        Assert.True(Cursor.visible && menu.endscreen.enabled);
        Assert.False(menu.sceneItems.activeSelf || movement.enabled || look.enabled);
        // Another frame with the ray on the backdrop keeps the end screen up, the cursor free and
        // the look off.
        Engine.Frame(Dt);
        Assert.True(Cursor.visible && menu.endscreen.enabled);
        Assert.False(look.enabled);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Click(menu.activateScene);
        Assert.True(menu.sceneItems.activeSelf && movement.enabled && look.enabled);
        Assert.False(menu.endscreen.enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void Control_room_click_counts_down_to_the_hover_light_the_floor_the_transition_and_scene_8()
    {
        var room = Fill(view.AddComponent<ControlroomPOI>());
        Ahead(room.poi);
        // Tagged FloorParts; as with the elevator doors, no field of the script points at them.
        var floorParts = new[] { Make("Floor part"), Make("Floor part") };
        foreach (var part in floorParts)
        {
            part.tag = "FloorParts";
        }

        Face(0);
        Assert.True(room.light.enabled);
        MouseClick();
        Assert.True(room.countdownSound.isPlaying);
        // Measured from the click: the hover light comes on between 10.9 and 11.1 s, floor parts
        // and transition are hidden by 12.1 s, the transition shows between 21.9 and 22.1 s, and
        // scene 8 is active between 24.1 and 24.3 s.
        Play(10.9f);
        Assert.False(room.hoverLight.enabled);
        Play(0.2f);
        Assert.True(room.hoverLight.enabled && floorParts[0].activeSelf);
        Play(1);
        Assert.False(floorParts[0].activeSelf || floorParts[1].activeSelf || room.sceneTransition.activeSelf);
        Play(9.8f);
        Assert.False(room.sceneTransition.activeSelf);
        Play(0.2f);
        Assert.True(room.sceneTransition.activeSelf);
        Play(2);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play(0.2f);
        Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
    }
}
