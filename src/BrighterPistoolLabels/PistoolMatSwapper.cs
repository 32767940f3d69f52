/*
 * Loads replacement materials from an asset bundle beside the plugin and applies them to tool guns
 * in the toolbox. The constructor hooks two game methods and fills a static map from each tool-gun
 * type to its material. Both hooks run the original method first, then look up the material by the
 * tool gun's concrete runtime type. The drawer hook recolors the holstered proxy of each bay whose
 * prefab holds a tool gun. The spawn hook recolors every mesh renderer of a spawned tool gun
 * except its laser.
 */
using BepInEx;
using FistVR;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace BrighterPistoolLabels
{

    [BepInPlugin(PluginInfo.GUID, PluginInfo.NAME, PluginInfo.VERSION)]
    [BepInProcess("h3vr.exe")]
    public class PistoolMatSwapper : BaseUnityPlugin
    {
        const string ASSET_BUNDLE_NAME = "brighterpistoollabels";

        /// <summary>
        /// Keyed by exact runtime type, so a subclass of a listed type finds no entry here.
        /// </summary>
        static readonly Dictionary<System.Type, Material> ToolGunMats = new Dictionary<System.Type, Material>();

        public PistoolMatSwapper()
        {
            On.FistVR.ToolBoxDrawer.InitializeBays += ToolBoxDrawer_InitializeBays;
            On.FistVR.ToolBoxTool.OnSpawned += ToolBoxTool_OnSpawned;

            // get bundle
            AssetBundle bundle = AssetBundle.LoadFromFile( Path.Combine( Path.GetDirectoryName( Info.Location ), ASSET_BUNDLE_NAME ) );

            //get and cast material
            ToolGunMats[ typeof( TG_Cloner )     ] = bundle.LoadAsset<Material>( "mat_Cloner" );
            ToolGunMats[ typeof( TG_Deletos )    ] = bundle.LoadAsset<Material>( "mat_Deletos" );
            ToolGunMats[ typeof( TG_Locker )     ] = bundle.LoadAsset<Material>( "mat_Locker" );
            ToolGunMats[ typeof( TG_Measurizer ) ] = bundle.LoadAsset<Material>( "mat_Measurizer" );
            ToolGunMats[ typeof( TG_NoClipper )  ] = bundle.LoadAsset<Material>( "mat_NoClipper" );
            ToolGunMats[ typeof( TG_Rotato )     ] = bundle.LoadAsset<Material>( "mat_Rotato" );
            ToolGunMats[ typeof( TG_Tractor )    ] = bundle.LoadAsset<Material>( "mat_Tractor" );
            ToolGunMats[ typeof( TG_Pointer )    ] = bundle.LoadAsset<Material>( "mat_Pointer" );
        }

        private void ToolBoxDrawer_InitializeBays( On.FistVR.ToolBoxDrawer.orig_InitializeBays orig, ToolBoxDrawer self )
        {
            // The original runs first, so any materials it assigns to the bays are replaced by the
            // ones set below.
            orig( self );

            foreach ( var bay in self.Bays )
            {
                if ( bay.ActualPrefab.GetComponent< ToolGun >() != null )
                {
                    if ( ToolGunMats.TryGetValue( bay.ActualPrefab.GetComponent< ToolGun >().GetType(), out Material newMat ) )
                    {
                        // Both the stored holstered material and the proxy renderer's current
                        // material are set, not only one of them.
                        bay.ProxyMat_Holstered = newMat;
                        bay.SpawnedProxy.material = newMat;
                    }
                    else
                        Debug.LogError( $"replacement material missing for {bay.ActualPrefab.name}!" );
                }
            }
        }

        private void ToolBoxTool_OnSpawned( On.FistVR.ToolBoxTool.orig_OnSpawned orig, ToolBoxTool self )
        {
            orig( self );

            if ( self is ToolGun toolGun )
            {
                foreach ( var mesh in toolGun.GetComponentsInChildren< MeshRenderer >() )
                    if ( mesh.gameObject != toolGun.Laser.gameObject ) // don't alter lasers on other toolguns
                        mesh.material = ToolGunMats[ toolGun.GetType() ];
            }
        }
    }
}
