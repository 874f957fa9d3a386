using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example host afresh in Mainmenu, with its own settings file.</summary>
public abstract class GameTest {
    protected readonly StringWriter log = new StringWriter();

    protected GameTest() {
        Console.SetOut(log);
        Time.timeScale = 1;
        Host.Start(Path.GetTempFileName());
    }

    protected static Drawn Drawn(string style, string text = null) {
        return Player.drawn.FirstOrDefault(d => d.style == style && (text == null || d.text == text));
    }

    protected static void Click(string style, string text = null) {
        Rect r = Drawn(style, text).rect;
        Host.Do(FormattableString.Invariant($"click {r.x + r.width / 2} {r.y + r.height / 2}"));
    }

    protected static int Clicks(string log) {
        return log.Split('\n').Count(l => l.Contains("plays buttonClick once"));
    }
}
