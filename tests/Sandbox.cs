/*
 * Runs the built Installer.exe the way a user does on these machines: under mono with
 * MONO_IOMAP=all, the wscript stand-in on PATH, a fresh HOME (with Desktop/, named with an accented
 * letter as many users' folders are) and working folder,
 * and the app's port set to a free one. Dispose ends, by process id, every process whose working
 * folder lies in the sandbox: the installers it started and the app they launched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace EvriNex.Tests
{
    sealed class Sandbox : IDisposable
    {
        public static readonly string Root = FindRoot();
        /// <summary>Build configuration of this test run, e.g. Debug, read off the output folder.</summary>
        static readonly string Configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
        public static readonly string InstallerExe = Path.Combine(Root, "src", "bin", Configuration, "net48", "Installer.exe");
        public static readonly string NodeExe = Path.Combine(Root, "stubs", "node", "bin", Configuration, "net48", "node.exe");

        public readonly string Home = Directory.CreateTempSubdirectory("usuário-").FullName;
        public readonly string Work = Temp();
        public readonly int Port = FreePort();
        static readonly HttpClient Http = new HttpClient();

        public Sandbox()
        {
            Directory.CreateDirectory(Path.Combine(Home, "Desktop"));
        }

        public string AppDir => Path.Combine(Home, ".local", "share", "Programs", "IxreviaSales");
        public string DesktopLnk => Path.Combine(Home, "Desktop", "Ixrevia Sales.lnk");
        /// <summary>Mono has no Programs folder, so the Start Menu shortcut lands in the working folder.</summary>
        public string StartMenuLnk => Path.Combine(Work, "Ixrevia Sales.lnk");
        public string RegistryValues => Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "microsoft", "windows", "currentversion", "uninstall", "ixreviasales", "values.xml");

        /// <summary>Starts an installer exe (the built one unless given) with the flags, not waiting.</summary>
        public Process Start(string exe, params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono");
            psi.ArgumentList.Add(exe ?? InstallerExe);
            foreach (string a in args) psi.ArgumentList.Add(a);
            psi.WorkingDirectory = Work;
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.Environment["HOME"] = Home;
            psi.Environment["MONO_IOMAP"] = "all";
            psi.Environment["PATH"] = Path.Combine(Root, "stubs", "bin") + ":" + psi.Environment["PATH"];
            psi.Environment["IXREVIA_PORT"] = Port.ToString();
            return Process.Start(psi);
        }

        /// <summary>Runs an installer exe to its end and returns its stderr, failing on a nonzero exit unless told otherwise.</summary>
        public string Run(string exe, bool mustSucceed, params string[] args)
        {
            Process p = Start(exe, args);
            string err = p.StandardError.ReadToEnd();
            Assert.True(p.WaitForExit(60000), "installer did not end");
            if (mustSucceed) Assert.True(p.ExitCode == 0, err);
            else Assert.True(p.ExitCode != 0, "installer succeeded");
            return err;
        }

        public string Run(params string[] args) => Run(null, true, args);

        /// <summary>Values of Mono's per-user registry entry for the app, by name.</summary>
        public Dictionary<string, string> RegistryEntry() =>
            XDocument.Load(RegistryValues).Root.Elements("value").ToDictionary(v => (string)v.Attribute("name"), v => v.Value);

        /// <summary>What a finished install leaves: the registry entry, both shortcuts and the started trial.</summary>
        public void AssertInstalled()
        {
            Dictionary<string, string> entry = RegistryEntry();
            Assert.Equal("Ixrevia Sales Desktop (MitaTia)", entry["DisplayName"]);
            Assert.Equal(AppDir, entry["InstallLocation"]);
            Assert.Equal("1", entry["NoModify"]);
            Assert.Equal("\"" + InstallerExe + "\" --uninstall", entry["UninstallString"]);
            foreach (string lnk in new[] { DesktopLnk, StartMenuLnk })
            {
                Assert.Contains("Arguments=\"" + Path.Combine(AppDir, "IxreviaSales.vbs") + "\"", File.ReadAllText(lnk));
            }
            Assert.Contains("trialStart", File.ReadAllText(Path.Combine(AppDir, "ixrevia-sales.db.json")));
        }

        public void AssertUninstalled()
        {
            Assert.False(File.Exists(RegistryValues), "registry entry left");
            Assert.False(File.Exists(DesktopLnk), "desktop shortcut left");
            Assert.False(File.Exists(StartMenuLnk), "start menu shortcut left");
        }

        /// <summary>The page the launched app serves, or null while nothing answers on its port.</summary>
        public string AppPage(int seconds)
        {
            for (int i = 0; ; i++)
            {
                try { return Http.GetStringAsync("http://127.0.0.1:" + Port + "/").GetAwaiter().GetResult(); }
                catch (HttpRequestException) when (i < seconds * 5) { Thread.Sleep(200); }
                catch (HttpRequestException) { return null; }
            }
        }

        /// <summary>
        /// Id of the first X window whose name matches the pattern, waiting up to a minute, as mono's
        /// first window on a machine where it was just installed took over 20 seconds.
        /// </summary>
        public static string WaitForWindow(string pattern)
        {
            for (int i = 0; i < 300; i++)
            {
                string id = Xdotool("search", "--name", pattern).Split('\n')[0].Trim();
                if (id != "") return id;
                Thread.Sleep(200);
            }
            throw new TimeoutException("no window " + pattern);
        }

        /// <summary>Clicks at a point of the window's client area, as the form lays its controls out.</summary>
        public static void Click(string window, int x, int y) => Xdotool("mousemove", "--window", window, x.ToString(), y.ToString(), "click", "1");

        public static void PressReturn(string window) => Xdotool("key", "--window", window, "Return");

        static string Xdotool(params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("xdotool");
            foreach (string a in args) psi.ArgumentList.Add(a);
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            // Every process started here, the detached app among them, runs in a folder of the sandbox.
            foreach (string proc in Directory.GetDirectories("/proc"))
            {
                try
                {
                    string cwd = new DirectoryInfo(Path.Combine(proc, "cwd")).ResolveLinkTarget(false)?.FullName;
                    if (cwd != null && (cwd.StartsWith(Home) || cwd.StartsWith(Work)))
                    {
                        Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();
                    }
                }
                catch (Exception) { }
            }
            Directory.Delete(Home, true);
            Directory.Delete(Work, true);
        }

        static string Temp() => Directory.CreateTempSubdirectory("installer-test-").FullName;

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "Installer.cs"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
