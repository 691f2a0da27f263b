namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version for the Google Play Games plugin. Use the <c>Version</c>
    /// property to retrieve the current plugin version.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The numeric form of the plugin version; keep it in step with VersionString when changing
        /// either.
        /// </summary>
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";
        public const long MinGmsCoreVersionCode = 4452000L;
    }
}
