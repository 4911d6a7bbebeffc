// Stands in for the servo drive (a host these machines lack): the console program that runs it.
// Usage: mono Drive.exe --port PTY [--lib DIR] [--model NAME] [--fw VER] [--stations N]
//                      [--reg ADDRESS=VALUE]... [--control FILE] [--log]
// Commands (Drive.Execute) come one per line on standard input and, with --control, in FILE, which
// the drive reads and deletes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Drive
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string port = null, lib = null, model = null, version = null, control = null;
            int stations = 0;
            bool log = false;
            var regs = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = args[++i]; break;
                    case "--lib": lib = args[++i]; break;
                    case "--model": model = args[++i]; break;
                    case "--fw": version = args[++i]; break;
                    case "--stations": stations = int.Parse(args[++i]); break;
                    case "--reg": regs.Add(args[++i]); break;
                    case "--control": control = args[++i]; break;
                    case "--log": log = true; break;
                    default: port = null; i = args.Length; break;
                }
            }
            if (port == null)
            {
                Console.Error.WriteLine("usage: Drive.exe --port PTY [--lib DIR] [--model NAME] [--fw VER] [--stations N] [--reg ADDRESS=VALUE]... [--control FILE] [--log]");
                return 2;
            }

            var m = LibModel.Load(lib ?? FindLib(), model, version);
            var drive = new Drive(m, stations) { Log = log };
            regs.ForEach(r => drive.Execute("set " + r.Replace('=', ' ')));
            Console.WriteLine("drive: {0} firmware {1}, series {2}, serial type {3}, model value {4}",
                m.Name, m.Version, m.Series, m.SerialType, m.ModelVal);

            Start(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    drive.Execute(line);
            });
            if (control != null)
            {
                Start(() =>
                {
                    while (true)
                    {
                        Thread.Sleep(100);
                        if (!File.Exists(control))
                            continue;
                        string[] lines = File.ReadAllLines(control);
                        File.Delete(control);
                        Array.ForEach(lines, drive.Execute);
                    }
                });
            }
            try
            {
                drive.Run(port);
            }
            catch (IOException ex)
            {
                Console.Error.WriteLine("drive: {0}", ex.Message);
                return 1;
            }
            return 0;
        }

        private static void Start(ThreadStart loop)
        {
            new Thread(loop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Servo/lib in a folder above the program's own.
        /// </summary>
        private static string FindLib()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string lib = Path.Combine(dir.FullName, "Servo", "lib");
                if (File.Exists(Path.Combine(lib, "ServoSerial.xml")))
                    return lib;
            }
            throw new DirectoryNotFoundException("Servo/lib not found; give --lib");
        }
    }
}
