/*
 * Stand-in for the game's patched classes and the TextMeshPro text they write; not inlined, so
 * the patches hold.
 */
using System.Runtime.CompilerServices;
using TMPro;

namespace TMPro
{
    public class TextMeshPro
    {
        public string text;
    }
}

public class PingTracker
{
    public TextMeshPro text = new TextMeshPro();
    public int ping;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update() => text.text = $"Ping: {ping} ms";
}

public class VersionShower
{
    public TextMeshPro text = new TextMeshPro();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start() => text.text = "v1.0.0";
}
