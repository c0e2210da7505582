/*
 * Drives the player from ExampleScene.MakePlayer with set input axes and played frames, checking
 * mouse look, falling and walking, footstep audio, the bloodStep zone and both eye-opening intro
 * scripts. The base constructor starts a new scene first, so each test gets its own player and
 * main camera. The camera transform is kept because pitch shows on it while yaw shows on the body.
 * Axes keep the value a test gives them, so a phase that must stop sets its axis back to 0.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    readonly GameObject player;
    readonly Transform view;

    public PlayerTests()
    {
        player = ExampleScene.MakePlayer();
        view = Camera.main.transform;
    }

    [Fact]
    public void Mouse_turns_the_body_and_pitches_the_camera_held_to_ninety_degrees()
    {
        // Unlocked first so the Locked check shows the player code locking the cursor itself.
        Cursor.lockState = CursorLockMode.None;
        Input.SetAxis("Mouse X", 0.9f);
        Play(1);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // Precision 3 rounds both sides to three decimals; forward.x of 1 means the body now faces
        // +x, a quarter turn from its start.
        Assert.Equal(1, player.transform.forward.x, 3);

        Input.SetAxis("Mouse X", 0);
        foreach (int up in new[] { 1, -1 })
        {
            // The second pass starts from straight up and must swing to straight down; forward.y
            // of 1 or -1 means the pitch reached and held its 90 degree limit.
            Input.SetAxis("Mouse Y", up);
            Play(2);
            Assert.Equal(up, view.forward.y, 3);
        }
    }

    [Fact]
    public void Player_falls_faster_and_faster_rests_on_the_floor_and_walks_along_its_own_axes()
    {
        player.transform.position = new Vector3(0, 5, 0);
        var heights = new float[4];
        // Heights are sampled after every frame so each frame's drop can be compared with the
        // last.
        for (int frame = 0; frame < heights.Length; frame++)
        {
            Engine.Frame(Dt);
            heights[frame] = player.transform.position.y;
        }
        // Each frame's drop must exceed the one before, so the fall speeds up rather than keeping
        // a fixed rate.
        Assert.True(heights[1] - heights[2] > heights[0] - heights[1]);
        Assert.True(heights[2] - heights[3] > heights[1] - heights[2]);
        Play(2);
        // Two more seconds are enough to land; height 1 is where the player rests on the floor.
        Assert.Equal(1, player.transform.position.y, 3);

        Input.SetAxis("Vertical", 1);
        Play(1);
        // One second forward moves 4 units along z, so walking covers 4 units per second.
        Assert.Equal(4, player.transform.position.z, 2);
        player.transform.localRotation = Quaternion.Euler(0, 90, 0);
        Play(1);
        Assert.Equal(4, player.transform.position.x, 2);
        Input.SetAxis("Vertical", 0);
        // At yaw 90 the body's right points along -z, so one second of Horizontal takes z from 4
        // back to 0 while the height stays 1.
        Input.SetAxis("Horizontal", 1);
        Play(1);
        Assert.Equal(0, player.transform.position.z, 2);
        Assert.Equal(1, player.transform.position.y, 3);
    }

    [Fact]
    public void Steps_sound_while_walking_on_the_ground_and_stop_after_one_point_three_seconds()
    {
        var steps = player.GetComponent<AudioSource>();
        Play(0.5f);
        Assert.False(steps.isPlaying);

        Input.SetAxis("Vertical", 1);
        Engine.Frame(Dt);
        float began = Time.time;
        // Capped at 100 frames, about 3 seconds, so steps that never stop fail the range check
        // instead of hanging the loop.
        for (int frame = 0; frame < 100 && steps.isPlaying; frame++)
        {
            Engine.Frame(Dt);
        }
        Assert.InRange(Time.time - began, 1.3f, 1.3f + 2 * Dt);
    }

    [Fact]
    public void Blood_zone_silences_the_steps_plays_blood_steps_for_two_seconds_and_on_leaving_stops_them_and_gives_the_steps_back()
    {
        var stepSound = player.GetComponent<AudioSource>();
        var zone = Make("Blood", 0, 1, 3);
        Trigger(zone);
        var blood = zone.AddComponent<bloodStep>();
        // Set before Fill, which only fills null fields, so the zone works on the real player and
        // its step source.
        blood.Player = player;
        blood.stepSound = stepSound;
        Fill(blood);

        Input.SetAxis("Vertical", 1);
        for (int frame = 0; frame < 100 && !blood.bloodSound.isPlaying; frame++)
        {
            Engine.Frame(Dt);
        }
        Assert.True(blood.bloodSound.isPlaying);
        Assert.False(stepSound.enabled || stepSound.isPlaying);
        Input.SetAxis("Vertical", 0);
        Play(1.9f);
        Assert.True(blood.bloodSound.isPlaying);
        Play(0.2f);
        Assert.False(blood.bloodSound.isPlaying);

        Input.SetAxis("Vertical", 1);
        Play(0.1f);
        Assert.True(blood.bloodSound.isPlaying);
        // Moved out of the zone: within two frames the blood steps stop, and within half a second
        // the normal steps are back.
        player.transform.position = new Vector3(0, 1, 10);
        Play(2 * Dt);
        Assert.False(blood.bloodSound.isPlaying);
        Play(0.5f);
        Assert.True(stepSound.enabled && stepSound.isPlaying);
    }

    [Theory]
    [InlineData(typeof(BlinkScript), 7f, 9.2f, 15.6f)]
    [InlineData(typeof(Normal_BlinkScript), 7.2f, 8.4f, 11.6f)]
    public void Eyes_open_and_close_on_the_timeline_then_movement_and_look_come_back(Type script, float opened, float closed, float end)
    {
        var intro = Fill(Make("Eyes"), script);
        var movement = player.GetComponent<PlayerMovement>();
        var look = view.GetComponent<MouseLook>();
        Transform lid = intro.lidBody, downLid = intro.downLidBody;

        // PlayTo aims at an absolute Time.time, so the InlineData values are seconds since the
        // scene began.
        PlayTo(4.9f);
        Assert.False(movement.enabled || look.enabled);
        Assert.InRange(lid.localPosition.y, -0.5f, 0.5f);
        PlayTo(opened);
        Assert.True(lid.localPosition.y > 2 && downLid.localPosition.y < -2);
        PlayTo(closed);
        Assert.True(lid.localPosition.y < 1 && downLid.localPosition.y > 1);
        PlayTo(end - 0.1f);
        Assert.False(movement.enabled || look.enabled);
        Assert.True(intro.topLid.activeSelf);
        PlayTo(end + 0.15f);
        Assert.True(movement.enabled && look.enabled);
        Assert.False(intro.topLid.activeSelf || intro.downLid.activeSelf);
    }

    [Fact]
    public void Blink_intro_swaps_the_first_blur_for_the_second_and_later_hides_it()
    {
        var intro = Fill(Make("Eyes").AddComponent<BlinkScript>());
        PlayTo(9.2f);
        Assert.True(intro.blur1.activeSelf && !intro.blur2.activeSelf);
        PlayTo(9.5f);
        Assert.True(!intro.blur1.activeSelf && intro.blur2.activeSelf);
        PlayTo(14);
        Assert.True(intro.blur2.activeSelf);
        PlayTo(14.3f);
        Assert.False(intro.blur2.activeSelf);
    }
}
