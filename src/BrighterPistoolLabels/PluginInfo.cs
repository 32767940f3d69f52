/*
 * Holds the name, unique identifier and version that the plugin attribute registers with BepInEx.
 */
using BepInEx;

namespace BrighterPistoolLabels
{
    static class PluginInfo
    {
        internal const string NAME = "Brighter Pistool Labels";

        internal const string GUID = "zenmerex.brighterpistoollabels";

        internal const string VERSION = "1.0.0";
    }
}
