/*
 * Drives the CommonAce proxy and the plug-in through Host. CommonAceTests check the length read,
 * the native class name, and how native errors and zero pointers surface. WatermarkTests share one
 * Loaded fixture, whose field initializers run in order: first a refused load, then the real one.
 */
using System;
using System.Linq;
using HarmonyLib;
using Il2CppSystem.Security.AccessControl;
using UnhollowerBaseLib;
using Xunit;

public class CommonAceTests
{
    /// <summary>
    /// S-1-5-32-544 has five dash parts, so the expected length is 4 + 4 + 8 + 4 * 2 = 24.
    /// </summary>
    [Fact]
    public void BinaryLengthIsReadFromTheNativeObject() => Assert.Equal(24, Host.BinaryLength("S-1-5-32-544"));

    [Fact]
#pragma warning disable CS0618
    public void Il2CppTypeNamesTheNativeClass() =>
        Assert.Equal("mscorlib.System.Security.AccessControl.CommonAce", CommonAce.Il2CppType.FullName);
#pragma warning restore CS0618

    [Fact]
    public void NativeExceptionSurfacesAsIl2CppException() =>
        Assert.Contains("S-x", Assert.Throws<Il2CppException>(() => Host.BinaryLength("S-x")).Message);

    /// <summary>
    /// Over a zero pointer the proxy must throw NullReferenceException, not Il2CppException.
    /// </summary>
    [Fact]
    public void ZeroPointerThrowsNullReference() =>
        Assert.Throws<NullReferenceException>(() => new CommonAce(IntPtr.Zero).BinaryLength);
}

// Harmony patches are process-wide: the refused load goes first, then the plug-in loads once.
public class Loaded
{
    /// <summary>
    /// With no GUIDs installed the load must fail and leave no method patched. This holds only
    /// because this initializer runs before the next one.
    /// </summary>
    public bool Refused = Host.Load() == null && !Harmony.GetAllPatchedMethods().Any();
    public BepInEx.IL2CPP.BasePlugin Plugin = Host.Load("gg.reactor.api");
}

/// <summary>
/// IClassFixture builds Loaded once for all tests in this class, so the plug-in is loaded once.
/// </summary>
public class WatermarkTests : IClassFixture<Loaded>
{
    private readonly Loaded loaded;

    public WatermarkTests(Loaded loaded) => this.loaded = loaded;

    [Fact]
    public void LoadNeedsTheDependencyAndPatchesBoth()
    {
        Assert.True(loaded.Refused);
        Assert.NotNull(loaded.Plugin);
        Assert.Equal(new[] { "PingTracker.Update", "VersionShower.Start" },
            Harmony.GetAllPatchedMethods().Select(m => m.DeclaringType.Name + "." + m.Name).OrderBy(n => n));
    }

    [Fact]
    public void PingLineCarriesTheCreditOnce()
    {
        var tracker = new PingTracker();
        Host.Ping(tracker, 42);
        // After pings of 42 and then 57, only 57 shows and the credit appears once.
        Assert.Equal("Ping: 57 ms\n<color=#f5e90cff>Custom map by Sample Author</color>\n<color=#ff0000ff>youtube.com/sampleauthor</color>",
            Host.Ping(tracker, 57));
    }

    [Fact]
    public void VersionLineCarriesTheCreditAndOnlyMarkedObjectsGo()
    {
        Assert.Equal("v1.0.0\nReactor-Framework\n<color=#f5e90cff>Custom map by Sample Author</color>",
            Host.Start("ReactorVersion", "ReactorVersionText", "MainMenu"));
        // The two objects named for the version text are gone and MainMenu remains.
        Assert.Equal(new[] { "MainMenu" }, Host.Left());
    }
}
