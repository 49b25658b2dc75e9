// Stand-in DUT program for the DUT Error Counts Import plug-in. It prints the @-lines the plug-in
// reads from a user's DUT program, computed from its arguments or taken from a file, and exits.
//
//   DutProgram [@line ...] [errors=N bits=N [lane=N]] [alarm=N] [log=TEXT] [file=PATH]
//              [wait=MS] [exit=CODE]
//
// @line       printed as it is, e.g. @ER2=1E-12,@NAME="Lane 2",@COLOR=@RED
// errors/bits prints @ECn=errors and @ERn=errors/bits on two lines (n = lane, 1 by default)
// alarm=N     prints @ALn=1
// log=TEXT    prints @LOG=TEXT
// file=PATH   prints one line of PATH per run: the first run line 1, the next run line 2, ...;
//             the last line repeats. The run count is kept in PATH.run.
// wait=MS     sleeps after printing, before exiting
// exit=CODE   exit code (0 by default)
// It builds into the output folder, marked executable, so it can also be named without a folder
// from there (the remote program commands refuse '/').
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

class DutProgram
{
    static int Main(string[] args)
    {
        Dictionary<string, string> opt = new Dictionary<string, string>();
        foreach (string arg in args)
        {
            if (arg.StartsWith("@"))
            {
                Console.WriteLine(arg);
                continue;
            }
            int eq = arg.IndexOf('=');
            if (eq > 0)
            {
                opt[arg.Substring(0, eq).ToLowerInvariant()] = arg.Substring(eq + 1);
            }
        }

        string lane = Get(opt, "lane", "1");
        if (opt.ContainsKey("errors"))
        {
            ulong errors = ulong.Parse(opt["errors"]);
            double bits = double.Parse(Get(opt, "bits", "1"), CultureInfo.InvariantCulture);
            double rate = errors / bits;
            string er = (errors == 0) ? "0" : rate.ToString("0.0000E+00", CultureInfo.InvariantCulture);
            // One line each: the plug-in writes only one result key of a line.
            Console.WriteLine("@EC" + lane + "=" + errors);
            Console.WriteLine("@ER" + lane + "=" + er);
        }
        if (opt.ContainsKey("alarm"))
        {
            Console.WriteLine("@AL" + opt["alarm"] + "=1");
        }
        if (opt.ContainsKey("log"))
        {
            Console.WriteLine("@LOG=" + opt["log"]);
        }
        if (opt.ContainsKey("file"))
        {
            string path = opt["file"];
            string[] lines = File.ReadAllLines(path);
            string runFile = path + ".run";
            int run = File.Exists(runFile) ? int.Parse(File.ReadAllText(runFile).Trim()) : 0;
            if (lines.Length > 0)
            {
                Console.WriteLine(lines[Math.Min(run, lines.Length - 1)]);
            }
            File.WriteAllText(runFile, (run + 1).ToString());
        }
        Console.Out.Flush();

        Thread.Sleep(int.Parse(Get(opt, "wait", "0")));
        return int.Parse(Get(opt, "exit", "0"));
    }

    static string Get(Dictionary<string, string> opt, string key, string def)
    {
        string v;
        return opt.TryGetValue(key, out v) ? v : def;
    }
}
