/*
 * Adds an extra Huntress skin to the game at load time. Awake reads an embedded asset bundle into
 * a static field, hooks body catalog initialization, swaps a material's shader and registers the
 * skin's display text. The shader swap reads from the bundle, so the bundle must be loaded first.
 * Once the catalog finishes building, the hook extends the Huntress model's skin list with a skin
 * built from bundle assets, then writes the enlarged array back into the catalog through
 * reflection.
 */
using BepInEx;
using R2API;
using R2API.Utils;
using RoR2;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace LandeZa
{
    [BepInPlugin("com.Calrorel.LandeZa", "LandeZa", "1.0.0")]
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [R2APISubmoduleDependency(nameof(LoadoutAPI), nameof(LanguageAPI))]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.EveryoneNeedSameModVersion)]
    public class LandeZaPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Holds the materials whose shader was swapped, keeping references to them for the
        /// plugin's lifetime.
        /// </summary>
        private static readonly List<Material> materialsWithRoRShader = new List<Material>();

        /// <summary>
        /// Every asset loader below reads this field, and it stays null until Awake has run, so
        /// nothing may use it earlier.
        /// </summary>
        private static AssetBundle assetBundle;

        private void Awake()
        {
            // GetManifestResourceStream returns null if no resource by this exact name is embedded
            // in the assembly.
            using (var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LandeZa.ukalandeza"))
            {
                assetBundle = AssetBundle.LoadFromStream(resourceStream);
            }
            // Subscribing only registers the hook; the skin is built later, when the game runs the
            // catalog's Init.
            On.RoR2.BodyCatalog.Init += BodyCatalogInit;

            ReplaceShaders();
            AddLanguageTokens();
        }

        private static void ReplaceShaders()
        {
            materialsWithRoRShader.Add(LoadMaterialWithReplacedShader("Assets/Resources/BridatoEars.mat", "Hopoo Games/Deferred/Standard"));
        }

        private static Material LoadMaterialWithReplacedShader(string materialPath, string shaderName)
        {
            var material = assetBundle.LoadAsset<Material>(materialPath);
            // Shader.Find looks up a shader the game has already loaded, by name, and returns null
            // if none matches.
            material.shader = Shader.Find(shaderName);
            return material;
        }

        private static void AddLanguageTokens()
        {
            LanguageAPI.Add("CALROREL_SKIN_LANDEZA_NAME", "Bridato");
            LanguageAPI.Add("CALROREL_SKIN_LANDEZA_NAME", "Bridato", "en");
        }

        private static void BodyCatalogInit(On.RoR2.BodyCatalog.orig_Init orig)
        {
            // The original Init must run first, so that FindBodyPrefab can locate the Huntress
            // body and its existing skins.
            orig();
            AddHuntressBodyLandeZaSkin();
        }

        private static void AddHuntressBodyLandeZaSkin()
        {
            var bodyName = "HuntressBody";
            var skinName = "LandeZa";
            try
            {
                var bodyPrefab = BodyCatalog.FindBodyPrefab(bodyName);
                // Passing true includes inactive renderers, so the fixed indices used below count
                // those too and depend on this array's order.
                var renderers = bodyPrefab.GetComponentsInChildren<Renderer>(true);
                var modelSkinController = bodyPrefab.GetComponentInChildren<ModelSkinController>();
                var modelObject = modelSkinController.gameObject;
                // The first existing skin serves as the base, so parts not listed here keep its
                // look; renderer 11 gets both the material and a replacement mesh, renderer 10
                // only a mesh.
                var skinDefInfo = new LoadoutAPI.SkinDefInfo
                {
                    Icon = assetBundle.LoadAsset<Sprite>(@"Assets\SkinMods\LandeZa\Icons\LandeZaIcon.png"),
                    Name = skinName,
                    NameToken = "CALROREL_SKIN_LANDEZA_NAME",
                    RootObject = modelObject,
                    BaseSkins = new[] { modelSkinController.skins[0] },
                    UnlockableName = "Bridato",
                    GameObjectActivations = Array.Empty<SkinDef.GameObjectActivation>(),
                    RendererInfos = new[]
                    {
                        new CharacterModel.RendererInfo
                        {
                            defaultMaterial = assetBundle.LoadAsset<Material>("Assets/Resources/BridatoEars.mat"),
                            defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                            ignoreOverlays = false,
                            renderer = renderers[11]
                        }
                    },
                    MeshReplacements = new[]
                    {
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\LandeZa\Meshes\Bridato_GIO.mesh"),
                            renderer = renderers[10]
                        },
                        new SkinDef.MeshReplacement
                        {
                            mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\LandeZa\Meshes\Cube.mesh"),
                            renderer = renderers[11]
                        }
                    },
                    MinionSkinReplacements = Array.Empty<SkinDef.MinionSkinReplacement>(),
                    ProjectileGhostReplacements = Array.Empty<SkinDef.ProjectileGhostReplacement>()
                };
                // Array.Resize allocates a new array one element longer and copies the old skins
                // into it, so the new skin goes at the last index; with 2 skins, for example, the
                // length becomes 3 and the new skin sits at index 2.
                Array.Resize(ref modelSkinController.skins, modelSkinController.skins.Length + 1);
                modelSkinController.skins[modelSkinController.skins.Length - 1] = LoadoutAPI.CreateNewSkinDef(skinDefInfo);

                // The catalog's static skins field still points at the old per-body array after
                // the resize, so the enlarged array is written back at the Huntress body's index.
                var skinDefs = Reflection.GetFieldValue<SkinDef[][]>(typeof(BodyCatalog), "skins");
                skinDefs[BodyCatalog.FindBodyIndex(bodyPrefab)] = modelSkinController.skins;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing asset or an out-of-range renderer index, is
                // logged, the skin is skipped, and the game keeps loading.
                UnityEngine.Debug.LogWarning($"Failed to add \"{skinName}\" skin to \"{bodyName}\"");
                UnityEngine.Debug.LogError(e);
            }
        }
    }
}
