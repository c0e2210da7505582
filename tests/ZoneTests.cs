/*
 * Checks trigger-zone and timer scripts: sliding doors, the intro sound delay, random light
 * flicker, the sky, the music zone and the narration rooms. Zones are trigger colliders; a
 * CharacterController walker enters or leaves one by being moved onto its position or back to (0,
 * 1, -10), followed by one frame so the engine can report the enter or exit. Timed checks use
 * Toggles, or PlayTo with times counted from the scene's start.
 */
using System;
using UnityEngine;
using Xunit;

public class ZoneTests : SceneTest
{
    // A controller that walks in or out of a trigger by being put there.
    readonly CharacterController walker;

    /// <summary>
    /// (0, 1, -10) lies outside every zone these tests make.
    /// </summary>
    public ZoneTests() => walker = Make("Walker", 0, 1, -10).AddComponent<CharacterController>();

    void Walk(GameObject zone, bool inside)
    {
        walker.transform.position = inside ? zone.transform.position : new Vector3(0, 1, -10);
        Engine.Frame(Dt);
    }

    [Theory]
    [InlineData(SlidingDoor.OpenDirection.x, 3, 0, 0)]
    [InlineData(SlidingDoor.OpenDirection.y, 0, 3, 0)]
    [InlineData(SlidingDoor.OpenDirection.z, 0, 0, 3)]
    [InlineData(SlidingDoor.OpenDirection.negativeZ, 0, 0, -3)]
    [InlineData(SlidingDoor.OpenDirection.negativeX, -3, 0, 0)]
    public void Door_slides_open_along_its_direction_while_the_player_is_inside(SlidingDoor.OpenDirection direction, float x, float y, float z)
    {
        var zone = Make("Door", 0, 1, 5);
        Trigger(zone);
        var door = Fill(zone.AddComponent<SlidingDoor>());
        door.direction = direction;
        door.doorBody.localPosition = new Vector3(1, 1, 1);
        // The door reacts only to the Player tag, which the walker lacks until it is set here.
        walker.gameObject.tag = "Player";

        Walk(zone, true);
        Assert.True(door.doorSound.activeSelf);
        Play(3);
        // Precision 1 rounds the distance to one decimal, so the body must come within 0.05 of its
        // start plus 3 along its direction, for example (-2, 1, 1) for negativeX.
        Assert.Equal(0, (door.doorBody.localPosition - new Vector3(1 + x, 1 + y, 1 + z)).magnitude, 1);
        Walk(zone, false);
        Assert.False(door.doorSound.activeSelf);
        Play(3);
        Assert.Equal(0, (door.doorBody.localPosition - new Vector3(1, 1, 1)).magnitude, 1);
    }

    [Fact]
    public void Door_ignores_other_tags_and_without_a_body_only_its_sound_turns_on()
    {
        var zone = Make("Door", 0, 1, 5);
        Trigger(zone);
        var door = Fill(zone.AddComponent<SlidingDoor>());
        // The walker's default tag is not Player, so the door stays shut, silent and unmoved.
        Walk(zone, true);
        Play(1);
        Assert.False(door.open || door.doorSound.activeSelf);
        Assert.Equal(0, door.doorBody.localPosition.magnitude);

        Walk(zone, false);
        // With no body but the right tag, the door still counts as open and turns its sound on.
        door.doorBody = null;
        walker.gameObject.tag = "Player";
        Walk(zone, true);
        Play(1);
        Assert.True(door.open && door.doorSound.activeSelf);
    }

    [Fact]
    public void Introduction_sound_is_off_for_ten_seconds_then_on()
    {
        var capsule = Fill(Make("Capsule").AddComponent<CapsuleScript>());
        PlayTo(9.9f);
        Assert.False(capsule.introductionSound.activeSelf);
        PlayTo(10.1f);
        Assert.True(capsule.introductionSound.activeSelf);
    }

    [Fact]
    public void Light_flickers_at_random_intervals_within_the_bounds()
    {
        var lamp = Make("Lamp");
        var light = lamp.AddComponent<Light>();
        var flicker = lamp.AddComponent<FlickerLight>();
        flicker.minWaitTime = 0.5f;
        flicker.maxWaitTime = 1;

        var times = Toggles(light, 20);
        // Waits of at most 1 s over 20 s give at least 19 toggles; a gap may pass 1 s by one frame
        // because toggles are only seen at frame ends.
        Assert.True(times.Count >= 19);
        for (int i = 1; i < times.Count; i++)
        {
            Assert.InRange(times[i] - times[i - 1], 0.5f, 1 + Dt);
        }
    }

    [Fact]
    public void Sky_follows_the_player_and_turns_about_y_and_without_a_player_stays()
    {
        var player = Make("Player", 3, 4, 5);
        var sky = Make("Sky").AddComponent<SCS>();
        sky.Player = player.transform;
        sky.CloudsSpeed = 30;
        var still = Make("Still sky").AddComponent<SCS>();
        still.CloudsSpeed = 30;

        Play(1);
        Assert.Equal(0, (sky.transform.position - player.transform.position).magnitude, 4);
        // CloudsSpeed 30 for one second turns the sky 30 degrees about y, and sin 30° gives
        // forward.x of 0.5.
        Assert.Equal(0.5f, sky.transform.forward.x, 3);
        // Without a Player the second sky neither turns nor leaves the origin.
        Assert.Equal(0, still.transform.forward.x, 4);
        Assert.Equal(0, still.transform.position.magnitude);
    }

    [Fact]
    public void Music_zone_turns_its_music_on_for_any_collider_and_the_button_restarts_it()
    {
        var zone = Make("Music", 0, 1, 5);
        Trigger(zone);
        var music = Fill(zone.AddComponent<MusicScript>());
        var sound = music.musicObject1.AddComponent<AudioSource>();
        Engine.Frame(Dt);
        Assert.False(music.musicObject1.activeSelf);

        Walk(zone, true);
        Assert.True(music.musicObject1.activeSelf && sound.isPlaying);
        sound.Stop();
        // Stopped by hand so the restart by clickSound shows.
        Click(music.clickSound);
        Assert.True(sound.isPlaying);
    }

    [Theory]
    [InlineData(typeof(backdoor_narration))]
    [InlineData(typeof(knickflur_narration))]
    [InlineData(typeof(redroom_narration))]
    [InlineData(typeof(glasroom_narration))]
    public void Narration_zone_plays_once_and_flickers_the_hall_light_blinkingTime_times_not_again_on_reentry(Type script)
    {
        var zone = Make("Room", 0, 1, 5);
        Trigger(zone);
        var narration = Fill(zone, script);
        narration.minWaitTime = 0.1f;
        narration.maxWaitTime = 0.2f;
        narration.blinkingTime = 4;
        Light light = narration.halLight;
        AudioSource music = narration.musicObject;

        Walk(zone, true);
        Assert.True(music.isPlaying);
        // With waits of 0.1 to 0.2 s, four toggles need at most 0.8 s, well inside the 2 seconds
        // sampled.
        Assert.Equal(4, Toggles(light, 2).Count);
        Assert.False(light.enabled || narration.audioSource.activeSelf);
        // Leaving and coming back must start neither the music nor the flashing again.
        Walk(zone, false);
        Walk(zone, true);
        Assert.False(music.isPlaying);
        Assert.Empty(Toggles(light, 1));
    }

    [Fact]
    public void Glass_room_shows_the_axe_on_entry_and_the_blood_spit_at_the_thirteenth_toggle()
    {
        var zone = Make("Glass room", 0, 1, 5);
        Trigger(zone);
        var room = Fill(zone.AddComponent<glasroom_narration>());
        room.minWaitTime = 0.1f;
        room.maxWaitTime = 0.2f;
        room.blinkingTime = 14;

        Walk(zone, true);
        Assert.True(room.axeAnimation.activeSelf && room.axeNoise.isPlaying);
        int toggles = 0;
        // Stops after 14 toggles, or at 10 s so a light that stops toggling cannot hang the loop;
        // 14 toggles take at most 2.8 s.
        for (bool was = room.halLight.enabled; toggles < 14 && Time.time < 10; Engine.Frame(Dt))
        {
            if (room.halLight.enabled != was)
            {
                was = room.halLight.enabled;
                // The blood spit must stay hidden for toggles 1 to 12 and show from the 13th on.
                Assert.Equal(++toggles >= 13, room.bloodSpit.activeSelf);
            }
        }
        Assert.Equal(14, toggles);
    }
}
