/*
 * Stand-in for the BepInEx IL2CPP mod loader: plug-in attributes and base class.
 */
using System;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID) => this.GUID = GUID;

        public string GUID { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        [Flags]
        public enum DependencyFlags
        {
            HardDependency = 1
        }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
            this.DependencyGUID = DependencyGUID;
            this.Flags = Flags;
        }

        public string DependencyGUID { get; }

        public DependencyFlags Flags { get; }
    }

    public class BepInProcess : Attribute
    {
        /// <summary>
        /// The process name is dropped here, whereas BepInEx keeps it and loads the plug-in only in
        /// a matching process.
        /// </summary>
        public BepInProcess(string ProcessName)
        {
        }
    }
}

namespace BepInEx.IL2CPP
{
    public abstract class BasePlugin
    {
        public abstract void Load();
    }
}

namespace BepInEx.IL2CPP.Utils
{
    // Makes the imported namespace exist.
    internal static class Namespace
    {
    }
}
