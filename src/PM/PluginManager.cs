using System.Collections.Generic;

namespace PM
{
    public static class PluginManager
    {
        /// <summary>
        /// The key's value among the local parameters, null where it or the parameters are absent.
        /// </summary>
        public static string GetParameter(string key)
        {
            Dictionary<string, string> parameters = PlatformPluginManager.GetLocalParameters();
            string value;
            if (parameters != null && parameters.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
