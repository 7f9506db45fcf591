using System;
using System.IO;
using System.Reflection;
using paycom.payoctnew;
using UnityEngine;
using WelbeVel;
using Xunit;

// the engine and the bridge are single instances
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// each test starts the game anew, as it calls the bridge, with what it prints kept in Output
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    protected readonly Adunion4Unity Game;
    private readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        ForgetInstance(typeof(Adunion4Unity));
        ForgetInstance(typeof(Account));
        // The flag is static and outlives a test, so a paid answer set by one test would leak into
        // the next.
        PayCallOctOnline.answerPaid = false;
        // Output is redirected before the instance is made, so whatever its start prints is
        // captured too.
        Console.SetOut(Output);
        Game = Adunion4Unity.Instance;
    }

    // as the game reads it on its next start
    protected static void ForgetInstance(Type type)
    {
        // Needs a private static field named exactly mInstance; if it is renamed, GetField gives
        // null and SetValue throws.
        type.GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    protected int Count(string text)
    {
        // Counts occurrences that do not overlap: "ab ab" split on "ab" gives three parts, so 2.
        return Output.ToString().Split(text).Length - 1;
    }

    // a touch, the frame that sees it, and the frame that delivers the SDK's answer
    protected void Tap(float x, float y)
    {
        Engine.Touch(x, y);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
    }

    public void Dispose()
    {
        // Restores the real console so later tests do not write into this disposed writer.
        Console.SetOut(console);
    }
}
