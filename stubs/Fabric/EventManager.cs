// Stand-in for the Fabric audio middleware: nothing is played; it keeps which sounds are
// playing and prints each change.
using System;
using System.Collections.Generic;

namespace Fabric
{
    public enum EventAction { PlaySound, StopSound }

    public class EventManager
    {
        public static EventManager Instance { get; internal set; } = new EventManager();

        /// <summary>The sounds started and not stopped since.</summary>
        public readonly HashSet<string> Playing = new HashSet<string>();

        public void PostEvent(string name) => PostEvent(name, EventAction.PlaySound);

        public void PostEvent(string name, EventAction action)
        {
            if (action == EventAction.PlaySound ? Playing.Add(name) : Playing.Remove(name))
                Console.WriteLine("Sound " + (action == EventAction.PlaySound ? "plays " : "stops ") + name);
        }
    }
}
