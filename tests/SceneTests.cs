/*
 * Checks the scene only through Run's output strings; xUnit creates a new test instance, and so a
 * fresh Scene, for each test.
 */
using Xunit;

public class SceneTests
{
    readonly Scene scene = new();

    [Fact]
    public void CarIsEnteredDrivenAndLeft()
    {
        Assert.DoesNotContain("Player", scene.Run("Car OnMouseDown"));
        scene.Run("50 W");
        scene.Run("50 D");
        scene.Run("50 S");
        scene.Run("Car OnMouseDown");
        scene.Run("50 A");
        Assert.StartsWith("Player (11.60, 1.31, 0.72)", scene.Run("1 LeftShift"));
        Assert.StartsWith("Player (11.60, 0.00, 0.72)", scene.Run("100"));
        Assert.DoesNotContain("Player", scene.Run("Car OnMouseDown"));
    }

    [Fact]
    public void NpcTalksFiveSecondsAfterLastClickAndShowsBubbleOnHover()
    {
        string text = "Take the car by the road.";
        Assert.EndsWith(text, scene.Run("NPC OnMouseDown"));
        scene.Run("200");
        scene.Run("NPC OnMouseDown");
        // Two hundred frames of 0.02 s make 4 s, so the text is still shown. Fifty more frames
        // bring the time since the last click to 5 s and hide it.
        Assert.EndsWith(text, scene.Run("200"));
        Assert.DoesNotContain(text, scene.Run("50"));
        Assert.Contains("Bubble", scene.Run("NPC OnMouseEnter"));
        Assert.DoesNotContain("Bubble", scene.Run("NPC OnMouseExit"));
    }

    [Fact]
    public void MenuLoadsScene() => Assert.EndsWith("| Town", scene.Run("Menu LoadScene Town"));

    [Fact]
    public void PlayerWalksAlongCamera()
    {
        scene.Run("1 Mouse_X=1125");
        // The expected 5 units match 50 frames of 0.02 s at the Speed of 5 set in Scene.
        Assert.StartsWith("Player (5.00, 0.00, 0.00) | Camera (-5.00, 0.00, 0.00)", scene.Run("50 Vertical=1"));
        Assert.StartsWith("Player (5.00, 0.00, -5.00)", scene.Run("50 Horizontal=1"));
    }

    [Fact]
    public void CameraPitchStaysInLimitsAndStopsAtWall()
    {
        // Both pitch extremes end at z = -6, the wall that Scene lists.
        Assert.Contains("Camera (0.00, 7.15, -6.00)", scene.Run("1 Mouse_Y=1000"));
        Assert.Contains("Camera (0.00, 0.00, -6.00)", scene.Run("1 Mouse_Y=-1000"));
    }
}
