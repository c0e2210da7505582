/*
 * Plays the example scene once, then checks that the door opened with its body above 2.5, the
 * safe's animation shows while the complete safe and its light are hidden, and footsteps were
 * heard.
 */
using Xunit;

public class ExampleTests
{
    [Fact]
    public void Player_walks_through_the_door_trigger_and_opens_the_safe()
    {
        var scene = new ExampleScene();
        scene.Play();

        Assert.True(scene.door.open);
        Assert.True(scene.door.doorBody.localPosition.y > 2.5f);
        Assert.True(scene.door.doorSound.activeSelf);
        Assert.True(scene.safe.tressorAnimation.activeSelf);
        Assert.False(scene.safe.tressorCompleteObejct.activeSelf);
        Assert.False(scene.safe.poiLightObject.activeSelf);
        Assert.True(scene.footstepsHeard);
    }
}
