using UnityEngine;
using System;
using FilteredLogger;
using FilteredLogger.Config;

namespace PM {
    public class PluginManagerBuildFilterSettings : IBuildFilterSettings {

        const string LogEnabledKey = "PM_DEBUG_ON";
        const string LogEnabledValue = "TRUE";
        const FilteredLogger.Severity DisabledFilter = Severity.Nothing;
        const FilteredLogger.Severity EnabledFilter = Severity.Debug;

        bool forceDebugLog;

        public PluginManagerBuildFilterSettings(bool forceDebugLog) {
            this.forceDebugLog = forceDebugLog;

            if (forceDebugLog)
            {
                Log.Info("Manually forcing debug log to show");
            }
        }

        /// <summary>
        /// Recomputed on every get, so it reflects the current parameters and forceDebugLog; the
        /// match with "TRUE" is exact and case-sensitive.
        /// </summary>
        public FilteredLogger.Severity TypeFilter {
            get {
                if (forceDebugLog)
                {
                    return EnabledFilter;
                }
                if (PlatformPluginManager.GetLocalParameters() == null) {
                    return EnabledFilter;
                }
                if (PluginManager.GetParameter(LogEnabledKey) == LogEnabledValue) {
                    return EnabledFilter;
                }
                return DisabledFilter;
            }
        }

        public void ForceDebugLog(bool enabled = true) {
            forceDebugLog = enabled;
        }

        public bool AutogenerateCategories { get { return false; } }

        public Type OutputProviderType { get { return typeof(FilteredLogger.Output.UnityOutput); } }
    }
}
