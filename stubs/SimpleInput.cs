// A small replacement for the SimpleInput asset: the on-screen joystick sets its axes here, and the
// scripts read them. An axis that nothing sets reads 0.
using System.Collections.Generic;

public static class SimpleInput {

    // Axis name ("Horizontal", "Vertical") to its value, -1 to 1.
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string name) {
        float value;
        return axes.TryGetValue(name, out value) ? value : 0f;
    }
}
