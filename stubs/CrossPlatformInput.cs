// Replacement for the Standard Assets' cross-platform input (UnitySampleAssets.CrossPlatformInput),
// written from its callers in src/: virtual buttons by name. A button released through SetButtonUp
// or a ButtonHandler is seen by GetButtonUp on the following frame, once.
using System.Collections.Generic;
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, int> released = new Dictionary<string, int>();

        public static void SetButtonUp(string name) => released[name] = Time.frameCount + 1;
        public static bool GetButtonUp(string name) => released.TryGetValue(name, out var f) && f == Time.frameCount;
        internal static void Reset() => released.Clear();
    }

    /// <summary>A UI button's handler: releases the virtual button it is told to.</summary>
    public class ButtonHandler : MonoBehaviour
    {
        public string Name;
        public void SetUpState(string name) => CrossPlatformInputManager.SetButtonUp(name);
        public void SetUpState() => CrossPlatformInputManager.SetButtonUp(Name);
    }
}
