/*
 * Checks with xunit that creating the plugin component and then initializing the body catalog
 * gives Huntress a second skin whose English name token, first renderer's shader and second mesh
 * replacement match the expected values.
 */
#:package xunit.v3@3.2.2
#:project ../src/LandeZa/LandeZa.csproj
using R2API;
using RoR2;
using UnityEngine;
using Xunit;

public class LandeZaPluginTests
{
    [Fact]
    public void LoadedPluginAddsBridatoSkinToHuntressInBodyCatalog()
    {
        new GameObject("BepInEx_Manager").AddComponent<LandeZa.LandeZaPlugin>();
        BodyCatalog.Init();

        var skin = BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(BodyCatalog.FindBodyPrefab("HuntressBody")))[1];
        Assert.Equal("Bridato", LanguageAPI.Tokens[("en", skin.nameToken)]);
        Assert.Equal("Hopoo Games/Deferred/Standard", skin.rendererInfos[0].defaultMaterial.shader.name);
        Assert.Equal(@"Assets\SkinMods\LandeZa\Meshes\Cube.mesh", skin.meshReplacements[1].mesh.name);
    }
}
