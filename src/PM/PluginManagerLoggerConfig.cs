/*
 * Logger configuration with an empty category list and build filter settings that carry the
 * forceDebugLog flag; LoggerInitializer passes instances to Log.LoadConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using FilteredLogger;
using FilteredLogger.Config;

namespace PM {
    public class PluginManagerLoggerConfig : ILoggerConfig
    {

        public PluginManagerLoggerConfig(bool forceDebugLog = false) {
            Categories = new List<CategoryConfig>();
            CurrentBuildFilterSettings = new PluginManagerBuildFilterSettings(forceDebugLog);
        }


        /// <summary>
        /// Starts empty; only the constructor assigns it.
        /// </summary>
        public List<CategoryConfig> Categories { get ; private set ; }

        /// Defines which severities are allowed to show in a built game.
        public IBuildFilterSettings CurrentBuildFilterSettings { get; private set ; }
    }
}
