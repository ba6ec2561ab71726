// Plain stand-in for BepInEx: the plugin base class and its attributes.
using System;
using UnityEngine;

namespace BepInEx
{
    public abstract class BaseUnityPlugin : MonoBehaviour
    {
    }

    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// BepInEx keeps these arguments, but this stub ignores them.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public class BepInDependency : Attribute
    {
        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
        }

        public enum DependencyFlags
        {
            HardDependency = 1
        }
    }
}
