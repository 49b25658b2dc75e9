// Stand-in for the Windows taskkill command, which the DUT Error Counts Import plug-in runs as
// "taskkill.exe /PID <id> /T /F" to end a DUT program and the programs it started. Under Mono the
// system folder reads as empty, so the plug-in looks for taskkill.exe in the working directory
// and then on PATH; this builds into the output folder beside the plug-in.
// /T also ends every descendant (found through /proc), children before their parents. The kill
// is always forced. Exit code 0 when the process was ended, 128 when it was not found.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

class TaskKill
{
    static int Main(string[] args)
    {
        int pid = -1;
        bool tree = false;
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i].ToUpperInvariant();
            if (a == "/PID" && i + 1 < args.Length)
            {
                pid = int.Parse(args[++i]);
            }
            else if (a == "/T")
            {
                tree = true;
            }
        }
        if (pid < 0)
        {
            Console.Error.WriteLine("ERROR: Invalid syntax. /PID is required.");
            return 1;
        }

        List<int> victims = new List<int>();
        if (tree)
        {
            AddChildren(pid, victims);
        }
        victims.Add(pid);

        int code = 128;
        foreach (int p in victims)
        {
            try
            {
                Process.GetProcessById(p).Kill();
                if (p == pid)
                {
                    code = 0;
                }
            }
            catch (Exception)
            {
                // Already gone.
            }
        }
        if (code != 0)
        {
            Console.Error.WriteLine("ERROR: The process \"" + pid + "\" not found.");
        }
        return code;
    }

    // Depth first, so each child is listed before its parent.
    static void AddChildren(int parent, List<int> list)
    {
        foreach (string dir in Directory.GetDirectories("/proc"))
        {
            int pid;
            if (!int.TryParse(Path.GetFileName(dir), out pid))
            {
                continue;
            }
            try
            {
                // Fields after the command name, which is in parentheses: state, ppid, ...
                string stat = File.ReadAllText(Path.Combine(dir, "stat"));
                string[] rest = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                if (int.Parse(rest[1]) == parent)
                {
                    AddChildren(pid, list);
                    list.Add(pid);
                }
            }
            catch (Exception)
            {
                // The process ended while being read.
            }
        }
    }
}
