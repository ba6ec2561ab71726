// Small stand-in for R2API: language tokens, skin definitions and reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using RoR2;
using UnityEngine;

namespace R2API
{
    public static class LanguageAPI
    {
        public static readonly Dictionary<(string language, string key), string> Tokens = new Dictionary<(string, string), string>();

        public static void Add(string key, string value) => Add(key, value, "generic");

        public static void Add(string key, string value, string language) => Tokens[(language, key)] = value;
    }

    public static class LoadoutAPI
    {
        public struct SkinDefInfo
        {
            public SkinDef[] BaseSkins;
            public Sprite Icon;
            public string NameToken;
            public string UnlockableName;
            public GameObject RootObject;
            public CharacterModel.RendererInfo[] RendererInfos;
            public SkinDef.MeshReplacement[] MeshReplacements;
            public SkinDef.GameObjectActivation[] GameObjectActivations;
            public SkinDef.ProjectileGhostReplacement[] ProjectileGhostReplacements;
            public SkinDef.MinionSkinReplacement[] MinionSkinReplacements;
            public string Name;
        }

        /// <summary>
        /// Copies only the name, name token, renderer infos and mesh replacements and drops the
        /// other SkinDefInfo fields such as BaseSkins, Icon and RootObject, whereas R2API's version
        /// carries all of them into the skin.
        /// </summary>
        public static SkinDef CreateNewSkinDef(SkinDefInfo skin) => new SkinDef
        {
            name = skin.Name,
            nameToken = skin.NameToken,
            rendererInfos = skin.RendererInfos,
            meshReplacements = skin.MeshReplacements
        };
    }

    public class R2APISubmoduleDependency : Attribute
    {
        public R2APISubmoduleDependency(params string[] submoduleNames)
        {
        }
    }

    public class NetworkCompatibility : Attribute
    {
        public NetworkCompatibility(CompatibilityLevel compatibility, VersionStrictness versionStrictness)
        {
        }
    }

    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        EveryoneNeedSameModVersion
    }
}

namespace R2API.Utils
{
    public static class Reflection
    {
        public static T GetFieldValue<T>(Type staticType, string fieldName) => (T)staticType.GetField(fieldName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
    }
}
