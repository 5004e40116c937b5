namespace PM.Utils
{
    /// <summary>
    /// PM's debug log: messages go out at Debug severity, so the PM filter settings decide whether they show.
    /// </summary>
    public static class PMLogger
    {
        public static bool DEBUG = PMVersion.IsDevelopment;

        public static void Log(string message)
        {
            FilteredLogger.Log.Debug(message);
        }
    }
}
