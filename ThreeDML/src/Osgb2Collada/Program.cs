/*
 * Command-line entry point that requires exactly four arguments and sets process-level environment
 * variables so native libraries can be found. It then validates the license and runs a native
 * export with those arguments, using the export's return value as the exit code.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ThreeDML.Osgb2Collada
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("Invalid number of arguments");
                return;
            }

            string dllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            Environment.SetEnvironmentVariable("SKYLINE_PM_DIR", dllPath, EnvironmentVariableTarget.Process);
            // Appends the parent of the executable's directory to PATH for this process only, with
            // a semicolon separator.
            Environment.SetEnvironmentVariable("PATH", Environment.GetEnvironmentVariable("PATH") + ";" + Path.GetDirectoryName(dllPath), EnvironmentVariableTarget.Process);

            // The wrapper is disposed, calling native Close, before the export runs; an invalid
            // result returns without exporting.
            using (var wrapper = new L4CBWrapper())
            {
                if (!wrapper.Valid)
                {
                    Console.WriteLine("Failed to validate license");
                    return;
                }
            }

            Environment.ExitCode = NativeMethods.colladaExport(args[0], args[1], args[2], args[3]);
        }
        static class NativeMethods
        {
            [DllImport("ColladaExport.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern int colladaExport(string inputDir, string outputDir, string metadataFile, string srsDefinition);
        }
    }
}
