/*
 * Runs the plug-in outside the game. Each command-line argument becomes a prefab holding the
 * FistVR tool of that name and a renderer, and tool guns also get a child renderer as their laser.
 * The prefabs go into a drawer's bays. The program then calls InitializeBays and each tool's
 * OnSpawned, which reach the plug-in only through the On.FistVR hook delegates, and prints the
 * resulting material names.
 */
#:project ../src/BrighterPistoolLabels/BrighterPistoolLabels.csproj
#:property PublishAot=false
// Plays the host's part: BepInEx and the game.
using System;
using System.Linq;
using BrighterPistoolLabels;
using FistVR;
using UnityEngine;

new PistoolMatSwapper();
var drawer = new ToolBoxDrawer();
foreach ( var name in args )
{
    var prefab = new GameObject { name = name };
    // An argument that names no FistVR type gives a null type, and then Activator.CreateInstance
    // in AddComponent throws.
    var tool = prefab.AddComponent( typeof( ToolBoxTool ).Assembly.GetType( "FistVR." + name ) );
    prefab.AddComponent( typeof( MeshRenderer ) );
    if ( tool is ToolGun toolGun )
    {
        var laser = new GameObject();
        prefab.Children.Add( laser );
        toolGun.Laser = laser.AddComponent( typeof( MeshRenderer ) );
    }
    drawer.Bays.Add( new ToolBoxBay { ActualPrefab = prefab, SpawnedProxy = new MeshRenderer() } );
}
drawer.InitializeBays();
foreach ( var bay in drawer.Bays )
{
    var tool = bay.ActualPrefab.GetComponent<ToolBoxTool>();
    tool.OnSpawned();
    var spawned = tool.GetComponentsInChildren<MeshRenderer>().Select( mesh => NameOf( mesh.material ) );
    Console.WriteLine( $"{bay.ActualPrefab.name}: holstered {NameOf( bay.ProxyMat_Holstered )}, proxy {NameOf( bay.SpawnedProxy.material )}, spawned {string.Join( " ", spawned )}" );
}

// Prints "-" for a missing material, as with a bay whose holstered material is never set.
static string NameOf( Material material ) => material?.name ?? "-";
