// Stand-ins for the plug-in's hosts, not to be had here: BepInEx, Unity, H3VR's game code and MonoMod's hooks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin( string guid, string name, string version ) { }
    }

    public class BepInProcess : Attribute
    {
        public BepInProcess( string processName ) { }
    }

    public class BaseUnityPlugin
    {
        public Assembly Info => GetType().Assembly;
    }
}

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Material : Object { }

    public class GameObject : Object
    {
        List<Component> Components = new List<Component>();

        public List<GameObject> Children = new List<GameObject>();

        public Component AddComponent( Type type )
        {
            var component = ( Component )Activator.CreateInstance( type );
            component.gameObject = this;
            Components.Add( component );
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => Components.OfType<T>().Concat( Children.SelectMany( child => child.GetComponentsInChildren<T>() ) ).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AssetBundle
    {
        public static AssetBundle LoadFromFile( string path ) => File.Exists( path ) ? new AssetBundle() : null;

        /// <summary>
        /// This stub builds a fresh asset named after the request whatever the bundle holds, unlike
        /// Unity, which returns null for an asset the bundle lacks.
        /// </summary>
        public T LoadAsset<T>( string name ) where T : Object, new() => new T { name = name };
    }

    public static class Debug
    {
        public static void LogError( object message ) => Console.Error.WriteLine( message );
    }
}

namespace FistVR
{
    public class ToolBoxBay
    {
        public GameObject ActualPrefab;
        public Material ProxyMat_Holstered;
        public MeshRenderer SpawnedProxy;
    }

    public class ToolBoxDrawer
    {
        public List<ToolBoxBay> Bays = new List<ToolBoxBay>();

        /// <summary>
        /// The orig passed to any hook here is an empty lambda, so calling it does nothing, and
        /// with no hook attached the call does nothing at all.
        /// </summary>
        public void InitializeBays() => On.FistVR.ToolBoxDrawer.InitializeBays?.Invoke( self => { }, this );
    }

    public class ToolBoxTool : Component
    {
        public void OnSpawned() => On.FistVR.ToolBoxTool.OnSpawned?.Invoke( self => { }, this );
    }

    public class ToolGun : ToolBoxTool
    {
        public Component Laser;
    }

    public class TG_Cloner : ToolGun { }
    public class TG_Deletos : ToolGun { }
    public class TG_Locker : ToolGun { }
    public class TG_Measurizer : ToolGun { }
    public class TG_NoClipper : ToolGun { }
    public class TG_Rotato : ToolGun { }
    public class TG_Tractor : ToolGun { }
    public class TG_Pointer : ToolGun { }
}

namespace On.FistVR
{
    public static class ToolBoxDrawer
    {
        public delegate void orig_InitializeBays( global::FistVR.ToolBoxDrawer self );
        public static Action<orig_InitializeBays, global::FistVR.ToolBoxDrawer> InitializeBays;
    }

    public static class ToolBoxTool
    {
        public delegate void orig_OnSpawned( global::FistVR.ToolBoxTool self );
        public static Action<orig_OnSpawned, global::FistVR.ToolBoxTool> OnSpawned;
    }
}
