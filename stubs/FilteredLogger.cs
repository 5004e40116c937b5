// Stand-in for FilteredLogger, a logging library: a small working replacement with the members this project
// uses. A message shows when its severity passes the loaded config's filter, read anew for each message.
using System;
using System.Collections.Generic;

namespace FilteredLogger
{
    public enum Severity
    {
        Debug,
        Info,
        Nothing
    }

    public static class Log
    {
        private static Config.ILoggerConfig config;

        public static void LoadConfig(Config.ILoggerConfig loggerConfig)
        {
            config = loggerConfig;
        }

        public static void Debug(string message)
        {
            Write(Severity.Debug, message);
        }

        public static void Info(string message)
        {
            Write(Severity.Info, message);
        }

        /// <summary>
        /// Before any config is loaded every message shows.
        /// </summary>
        private static void Write(Severity severity, string message)
        {
            if (config == null)
            {
                new Output.UnityOutput().Write(severity, message);
                return;
            }
            Config.IBuildFilterSettings settings = config.CurrentBuildFilterSettings;
            if (severity >= settings.TypeFilter)
            {
                ((Output.IOutputProvider)Activator.CreateInstance(settings.OutputProviderType)).Write(severity, message);
            }
        }
    }
}

namespace FilteredLogger.Config
{
    public class CategoryConfig
    {
    }

    public interface ILoggerConfig
    {
        List<CategoryConfig> Categories { get; }
        IBuildFilterSettings CurrentBuildFilterSettings { get; }
    }

    public interface IBuildFilterSettings
    {
        Severity TypeFilter { get; }
        bool AutogenerateCategories { get; }
        Type OutputProviderType { get; }
    }
}

namespace FilteredLogger.Output
{
    public interface IOutputProvider
    {
        void Write(Severity severity, string message);
    }

    public class UnityOutput : IOutputProvider
    {
        public void Write(Severity severity, string message)
        {
            UnityEngine.Debug.Log("[" + severity + "] " + message);
        }
    }
}
