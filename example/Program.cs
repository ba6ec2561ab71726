#:project ../src/LandeZa/LandeZa.csproj
// Does the host's part: BepInEx loads the plugin, then the game builds its body catalog.
using R2API;
using RoR2;
using UnityEngine;

// The plugin must be added before Init runs, so its BodyCatalog.Init hook is in place.
new GameObject("BepInEx_Manager").AddComponent<LandeZa.LandeZaPlugin>();
BodyCatalog.Init();
foreach (var skin in BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(BodyCatalog.FindBodyPrefab("HuntressBody"))))
{
    LanguageAPI.Tokens.TryGetValue(("en", skin.nameToken), out var title);
    Console.WriteLine($"{skin.name}: {title}");
}
