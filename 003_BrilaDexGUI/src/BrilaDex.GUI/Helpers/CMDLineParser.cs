using System.Collections.Generic;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// Splits the command line into named parameters: "-name value" or "/name value"; a name without a value maps to an empty string.
    /// </summary>
    public class CMDLineParser
    {
        public Dictionary<string, string> Params { get; }

        public CMDLineParser(string[] args)
        {
            Params = new Dictionary<string, string>();
            string name = null;
            // args[0] is the program itself
            for (int i = 1; i < args.Length; i++)
            {
                var arg = args[i];
                if (arg.Length > 1 && (arg[0] == '-' || arg[0] == '/'))
                {
                    name = arg.TrimStart('-', '/');
                    Params[name] = string.Empty;
                }
                else if (name != null)
                {
                    Params[name] = arg;
                    name = null;
                }
            }
        }
    }
}
