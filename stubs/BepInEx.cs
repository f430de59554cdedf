// Stand-in for the BepInEx 5 mod loader, which is not on any registry: only the members that
// Plugin uses. The real loader creates the plug-in inside a Unity game.
using System;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public abstract class BaseUnityPlugin
    {
        protected BaseUnityPlugin()
        {
            // The log source takes the name the plug-in gives in its attribute.
            var info = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
            Logger = new ManualLogSource(info.Name);
        }

        protected ManualLogSource Logger { get; }
    }

    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName)
        {
            this.sourceName = sourceName;
        }

        public void LogInfo(string text) => Write("Info", text);

        public void LogWarning(string text) => Write("Warning", text);

        private void Write(string level, string text)
        {
            Console.WriteLine("[" + level + ": " + sourceName + "] " + text);
        }
    }
}
