/*
 * Stand-in for the Node.js runtime that the app bundles as runtime\node.exe. It runs the
 * system's node with the same arguments, quoted again, in the same working folder; node
 * inherits stdout and stderr, and its exit code becomes this program's.
 */
using System.Diagnostics;
using System.Linq;

namespace NodeStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("node", string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")));
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
