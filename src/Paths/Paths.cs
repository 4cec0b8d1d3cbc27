/*
 * Collects asset folder and file path strings, grouped by kind in nested static classes. Folder
 * values end in a slash so a file name can be appended directly. Some groups start at the Assets/
 * root while others are relative.
 */
namespace Paths
{
    public static class Animator
    {
        /// <summary>
        /// A full project path with the .controller extension, unlike the folder constants beside
        /// it.
        /// </summary>
        public const string DefaultBase = "Assets/Animator/Characters/BaseNetworkAnimator.controller";
        public const string OverridesPath = "Assets/Animator/Characters/";
        public const string EventsDataPath = "Assets/Animator/EventsData/";
    }

    public static class Data
    {
        public const string Root = "Assets/Scripts/Data/";
        public const string Characters = "Assets/Scripts/Data/Characters/";
        public const string Language = "Assets/Scripts/Data/Language/";
    }

    public static class Generated
    {
        public const string Root = "Assets/Generated/";
        public const string Maps = "Assets/Generated/Maps/";
        public const string Characters = "Assets/Generated/Characters/";
        public const string Animations = "Assets/Generated/Animations/";

        /// <summary>
        /// Short prefixes with no slash, so they join onto names rather than folders.
        /// </summary>
        public const string PrefixCharacters = "av_";
        public const string PrefixServer = "serv_";

        public const string CharacterListFileName = "CharactersList.txt";
    }

    /// <summary>
    /// These paths omit the Assets/ root, so they are relative to some other folder.
    /// </summary>
    public static class Images
    {
        public const string Avatars = "Images/Avatars/";
        public const string Flags = "Images/Flags/";
        public const string Characters = "Images/Characters/";
        public const string Specials = "Images/Specials/";
        public const string Effects = "Images/Effects/";
        public const string InputIcons = "Images/InputIcons/";
    }

    public static class Prefabs
    {
        public const string Characters = "Characters/";
    }

    public static class Resources
    {
        public const string Cards = "Cards/";
        public const string SpawnAssets = "SpawnAssets/";
        /// <summary>
        /// Same string as ScriptableObjects.SoundLibrary; it has no trailing slash, so it is a
        /// whole path, not a folder prefix.
        /// </summary>
        public const string SoundLibrary = "SOLibs/SoundLibrary";
    }

    public static class ScriptableObjects
    {
        public const string FXLibrary = "SOLibs/FXAsset";
        public const string SoundLibrary = "SOLibs/SoundLibrary";
    }

    public static class Settings
    {
        public const string Server = "Settings/ServerSettings";
        public const string DissolveSettings = "Settings/DissolveSettings";
    }
}
