// The start: "ace" wraps native CommonAce objects; "plugin" plays the mod loader and the game.
using System;
using System.Linq;
using System.Reflection;
using BepInEx;
using BepInEx.IL2CPP;
using Il2CppSystem.Security.AccessControl;
using UnhollowerBaseLib;
using UnhollowerBaseLib.Runtime;
using UnityEngine;

// With "ace", each argument after the first is read as a SID and printed with its length. For
// S-1-5-32-544 the stubbed native getter counts five dash parts, giving 4 + 4 + 8 + 4 * 2 = 24.
if (args is ["ace", .. var sids])
{
    foreach (var sid in sids)
    {
        try
        {
            Console.WriteLine($"{sid}: {Host.BinaryLength(sid)}");
        }
        catch (Il2CppException e)
        {
            // A SID that the native getter rejects, such as S-x, arrives here as Il2CppException
            // carrying the native message. The loop then moves on to the next SID.
            Console.WriteLine($"{sid}: {e.Message}");
        }
    }
#pragma warning disable CS0618
    // CS0618 is the obsolete-member warning, and it is switched off only around this use of
    // Il2CppType.
    Console.WriteLine("native class: " + CommonAce.Il2CppType.FullName);
#pragma warning restore CS0618
}
else if (args is ["plugin", .. var installed])
{
    // The remaining arguments are the GUIDs counted as installed. Load gives null when a hard
    // dependency is not among them, so nothing else runs.
    if (Host.Load(installed) != null)
    {
        var tracker = new PingTracker();
        // The same tracker is updated twice, so the second line shows whether text added to the
        // ping line builds up across updates.
        Console.WriteLine(Host.Ping(tracker, 42));
        Console.WriteLine(Host.Ping(tracker, 57));
        // These objects must exist before Start runs. The last line then lists which GameObjects
        // are still live afterwards.
        Console.WriteLine(Host.Start("ReactorVersion", "ReactorVersionText", "MainMenu"));
        Console.WriteLine("objects left: " + string.Join(", ", Host.Left()));
    }
}

public static class Host
{
    /// <summary>
    /// NativeHeap.New turns the mscorlib object into a handle pointer, and the proxy wraps that
    /// pointer without creating a new native object.
    /// </summary>
    public static int BinaryLength(string sid) =>
        new CommonAce(NativeHeap.New(new mscorlib.System.Security.AccessControl.CommonAce(sid))).BinaryLength;

    // Loads the plug-in as the mod loader does, or refuses it when a hard dependency is missing.
    public static BasePlugin Load(params string[] installed)
    {
        // Single throws unless the assembly named Source holds exactly one type marked with
        // BepInPlugin.
        var type = Assembly.Load("Source").GetTypes().Single(t => t.GetCustomAttribute<BepInPlugin>() != null);
        var id = type.GetCustomAttribute<BepInPlugin>().GUID;
        foreach (var dependency in type.GetCustomAttributes<BepInDependency>())
        {
            // Only hard dependencies can block the load. Their GUID must appear exactly, as an
            // element of installed.
            if (dependency.Flags.HasFlag(BepInDependency.DependencyFlags.HardDependency) && !installed.Contains(dependency.DependencyGUID))
            {
                Console.WriteLine($"{id} not loaded: it needs {dependency.DependencyGUID}");
                // Refusing here returns before any instance is created, so the plug-in's Load
                // never runs.
                return null;
            }
        }
        // CreateInstance needs a public parameterless constructor on the plug-in type.
        var plugin = (BasePlugin)Activator.CreateInstance(type);
        plugin.Load();
        Console.WriteLine($"{id} loaded");
        return plugin;
    }

    public static string Ping(PingTracker tracker, int ping)
    {
        // The ping is set before Update because Update builds the text from the current ping.
        tracker.ping = ping;
        tracker.Update();
        return tracker.text.text;
    }

    public static string Start(params string[] names)
    {
        foreach (var name in names) new GameObject(name);
        var shower = new VersionShower();
        shower.Start();
        return shower.text.text;
    }

    /// <summary>
    /// Lists the names of every GameObject still live, in creation order; objects that were
    /// destroyed no longer appear.
    /// </summary>
    public static string[] Left() =>
        GameObject.FindObjectsOfTypeAll(UnhollowerRuntimeLib.Il2CppType.Of<GameObject>()).Select(o => o.name).ToArray();
}
