// Plain stand-in for Risk of Rain 2 and its MonoMod hooks: a body catalog holding the Huntress alone.
using System;
using System.Linq;
using UnityEngine;

namespace RoR2
{
    public static class BodyCatalog
    {
        private static GameObject[] bodyPrefabs;

        private static SkinDef[][] skins;

        public static void Init() => (On.RoR2.BodyCatalog.Init ?? (orig => orig()))(LoadBodies);

        /// <summary>
        /// Builds one Huntress body with twelve renderers and a single skin named Default, unlike
        /// the game's catalog, which holds every character body along with all of its skins.
        /// </summary>
        private static void LoadBodies()
        {
            var huntress = new GameObject("HuntressBody");
            for (var i = 0; i < 12; i++)
            {
                huntress.AddComponent<Renderer>();
            }
            huntress.AddComponent<ModelSkinController>().skins = new[] { new SkinDef { name = "Default" } };
            bodyPrefabs = new[] { huntress };
            skins = new[] { huntress.GetComponentInChildren<ModelSkinController>().skins };
        }

        public static GameObject FindBodyPrefab(string bodyName) => bodyPrefabs.FirstOrDefault(body => body.name == bodyName);

        public static int FindBodyIndex(GameObject bodyPrefab) => Array.IndexOf(bodyPrefabs, bodyPrefab);

        public static SkinDef[] GetBodySkins(int bodyIndex) => skins[bodyIndex];
    }

    public class ModelSkinController : MonoBehaviour
    {
        public SkinDef[] skins;
    }

    public class CharacterModel
    {
        public struct RendererInfo
        {
            public Material defaultMaterial;
            public UnityEngine.Rendering.ShadowCastingMode defaultShadowCastingMode;
            public bool ignoreOverlays;
            public Renderer renderer;
        }
    }

    public class SkinDef : UnityEngine.Object
    {
        public string nameToken;
        public CharacterModel.RendererInfo[] rendererInfos;
        public MeshReplacement[] meshReplacements;

        public struct MeshReplacement
        {
            public Mesh mesh;
            public Renderer renderer;
        }

        public struct GameObjectActivation
        {
        }

        public struct MinionSkinReplacement
        {
        }

        public struct ProjectileGhostReplacement
        {
        }
    }
}

namespace On.RoR2
{
    public static class BodyCatalog
    {
        public delegate void orig_Init();

        public delegate void hook_Init(orig_Init orig);

        public static hook_Init Init;
    }
}
