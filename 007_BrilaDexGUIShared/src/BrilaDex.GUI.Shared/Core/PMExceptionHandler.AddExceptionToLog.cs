using System;

namespace BrilaDex.GUI.Shared.Core
{
    public partial class PMExceptionHandler
    {
        public static void AddExceptionToLog(Exception ex, Level level, string category)
        {
            Log(ex, level, category);
        }
    }
}
