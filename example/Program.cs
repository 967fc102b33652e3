using System;
using System.Collections.Generic;

namespace VideoConfig.Example
{
    /// <summary>
    /// With no arguments, lists each area with its devices; with "area device parameter", prints
    /// that parameter.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 3)
            {
                Console.WriteLine(FileConfigReader.SingleConfig[args[0], args[1], args[2]]);
                return;
            }
            foreach (KeyValuePair<string, List<string>> kv in FileConfigReader.SingleConfig.GetAreaDeviceList())
                Console.WriteLine(kv.Key + ": " + string.Join(", ", kv.Value));
        }
    }
}
