using UnityEngine;
using FilteredLogger;

namespace PM{
    public static class LoggerInitializer {
        [RuntimeInitializeOnLoadMethod]
        public static void InitializeLoggerConfig() {
            // Init is required to be done before
            // any logs are done from unity classes.
            // This is why we need this have to run
            // before scene initialize
            Log.LoadConfig(new PluginManagerLoggerConfig());
        }

        /// <summary>
        /// Reloads the whole config with fresh filter settings; false returns to the
        /// remote-parameter rule.
        /// </summary>
        public static void ForceDebugLog(bool forceDebugLog = true)
        {
            Log.LoadConfig(new PluginManagerLoggerConfig(forceDebugLog));
        }
    }
}
