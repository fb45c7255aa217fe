using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share Input and EventSystem.current, run one at a time.
public class SceneTests {

    static Scene Play(params string[] lines) {
        Scene scene = new Scene();
        foreach (string line in lines) scene.Frame(line);
        return scene;
    }

    /// <summary>
    /// Maps 0..360 to -180..180, so a small turn one way reads negative: 350 gives -10.
    /// </summary>
    static float Turn(Scene scene) {
        float y = scene.model.transform.rotation.eulerAngles.y;
        return y > 180 ? y - 360 : y;
    }

    static float Tilt(Scene scene) { return scene.view.transform.rotation.eulerAngles.x; }

    [Fact]
    public void JoystickMovesTheBuildingOnlyWhileShown() {
        // The joystick starts hidden, so this stick frame moves nothing.
        Assert.Equal(0f, Play("stick 1 1").building.transform.position.x);

        Vector3 position = Play("click showJoystick", "stick 1 0", "stick 0 1").building.transform.position;
        Assert.Equal(-0.02f, position.x, 4);
        Assert.Equal(-0.02f, position.z, 4);
    }

    [Fact]
    public void PinchResizesTheBuilding() {
        Assert.Equal(0.9f, Play("touch 300 0 0 0 0 0 0 0", "touch 200 0 -100 0 0 0 0 0").building.transform.localScale.x, 4);
    }

    [Fact]
    public void OneFingerDragTurnsTheModelAndTiltsTheView() {
        Assert.True(Turn(Play("touch 0 0 10 0")) < 0);
        Assert.True(Turn(Play("touch 0 0 -10 0")) > 0);
        // 8 is the lower tilt bound, so this needs the view tilted above it.
        Assert.True(Tilt(Play("touch 0 0 0 100", "touch 0 0 0 100")) > 8.1f);

        // A new drag that starts at rest moves nothing, whatever the last drag left.
        Scene scene = Play("touch 0 0 10 10", "", "touch 0 0 0 0");
        Assert.Equal(Turn(Play("touch 0 0 10 10")), Turn(scene), 3);
        Assert.Equal(8f, Tilt(scene), 3);
    }

    [Fact]
    public void TwoFingersResizeTheModelOrPanTheView() {
        Assert.Equal(1.1f, Play("touch 200 0 100 0 0 0 0 0").model.transform.localScale.x, 4);

        // A small finger move pans the view instead of resizing the model.
        Scene scene = Play("touch 100 0 5 0 0 0 0 0");
        Assert.Equal(1f, scene.model.transform.localScale.x);
        Assert.Equal(-0.1f, scene.view.transform.position.x, 4);
    }

    [Fact]
    public void StartHidesMenuAndJoystickAndCloseSplashHidesTheSplash() {
        Scene scene = Play();
        Assert.False(scene.menu.active);
        Assert.False(scene.joystick.active);
        Assert.True(scene.splash.active);
        scene.Frame("click closeSplash");
        Assert.False(scene.splash.active);
    }

    [Fact]
    public void MenuOpensAndCloses() {
        Scene scene = Play("click openSubMenu");
        Assert.True(scene.menu.active);
        scene.Frame("click closeSubMenu");
        Assert.False(scene.menu.active);
    }

    [Fact]
    public void JoystickButtonTogglesAndClosesTheMenu() {
        Scene scene = Play("click openSubMenu", "click showJoystick");
        Assert.True(scene.joystick.active);
        Assert.False(scene.menu.active);
        scene.Frame("click showJoystick");
        Assert.False(scene.joystick.active);
        scene.Frame("click showJoystick");
        scene.Frame("click hideJoystick");
        Assert.False(scene.joystick.active);
    }

    [Fact]
    public void InfoPanelOpensAndClosesScrolledToTheTop() {
        Scene scene = Play("click openSubMenu", "click openInfo");
        Assert.True(scene.infoPanel.active);
        Assert.False(scene.menu.active);
        scene.Frame("scroll 0.2");
        scene.Frame("click closeInfo");
        Assert.False(scene.infoPanel.active);
        Assert.Equal(1f, scene.infoPanel.GetComponent<ScrollRect>().verticalNormalizedPosition);
    }

    [Fact]
    public void ScaleStaysWithinBoundsForBothScripts() {
        Scene scene = Play("touch 0 0 -1000 0 0 0 0 0");
        // These are exact comparisons, so the clamp must land on exactly 0.6 and 3.
        Assert.Equal(0.6f, scene.building.transform.localScale.x);
        Assert.Equal(0.6f, scene.model.transform.localScale.x);
        scene = Play("touch 5000 0 5000 0 0 0 0 0");
        Assert.Equal(3f, scene.building.transform.localScale.x);
        Assert.Equal(3f, scene.model.transform.localScale.x);
    }

    [Fact]
    public void TiltStaysWithin8And75() {
        Assert.Equal(8f, Tilt(Play("touch 100 100 10 0")), 3);
        Assert.Equal(8f, Tilt(Play("touch 0 0 0 -5000", "touch 0 0 0 -5000")), 3);

        Scene scene = Play();
        // 100 large drags are enough to reach the 75 cap.
        for (int i = 0; i < 100; i++) scene.Frame("touch 0 0 0 500");
        Assert.Equal(75f, Tilt(scene), 3);
    }

    [Fact]
    public void AFrameEqualToTheStoredNegatedDeltaLeavesTheModelUnturned() {
        // The second frame, opposite to the first, must add no turn at all.
        Assert.Equal(Turn(Play("touch 0 0 10 0")), Turn(Play("touch 0 0 10 0", "touch 0 0 -10 0")));
    }
}
