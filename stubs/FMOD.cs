// Stand-in for the FMOD Studio runtime: records what is asked of each event; no sound.
using System.Collections.Generic;
using FMOD.Studio;
using UnityEngine;

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

    public class EventInstance
    {
        public STOP_MODE? stopMode;
        public readonly Dictionary<string, float> parameters = new();
        public void start() { }
        public void stop(STOP_MODE mode) => stopMode = mode;
        public void release() { }
        public void setParameterValue(string name, float value) => parameters[name] = value;
    }
}

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static readonly List<EventInstance> instances = new();

        /// <summary>
        /// The path is ignored here; FMOD creates an instance of the event it names.
        /// </summary>
        public static EventInstance CreateInstance(string path)
        {
            instances.Add(new EventInstance());
            return instances[^1];
        }

        public static void AttachInstanceToGameObject(EventInstance instance, Transform transform, Rigidbody rigidbody) { }
    }
}
