/*
 * One test for each job of the installer, then the rules those jobs rest on. Every test runs the
 * built Installer.exe in a Sandbox and checks what it leaves behind.
 */
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvriNex.Tests
{
    public class InstallerTests
    {
        /// <summary>
        /// Tests run one at a time, as set by the assembly attribute above: each drives real X
        /// windows found by title and clicked at fixed points, so two forms open at once could be
        /// mixed up.
        /// </summary>
        [Fact]
        public void DialogInstallRunsTheStepsWithTheTickedBoxes()
        {
            using (Sandbox box = new Sandbox())
            {
                System.Diagnostics.Process installer = box.Start(null);
                string form = Sandbox.WaitForWindow("^Instalador Oficial");
                // Points are in the form's client area, so they hold only while the form keeps its
                // control layout.
                Sandbox.Click(form, 40, 202); // untick launch-now
                Sandbox.Click(form, 272, 320); // Install
                // Return dismisses the window titled with the app's name; the form is expected to
                // close within 20 seconds only after that.
                Sandbox.PressReturn(Sandbox.WaitForWindow("^Ixrevia Sales Desktop"));
                Assert.True(installer.WaitForExit(20000), "the form did not close");

                box.AssertInstalled();
                // AppPage(2) polls for 2 seconds (10 tries, 200 ms apart), so null shows that the
                // unticked box kept the app from starting.
                Assert.Null(box.AppPage(2));
            }
        }

        [Fact]
        public void DialogUninstallRemovesTheEntryAndShortcutsAndStaysOpen()
        {
            using (Sandbox box = new Sandbox())
            {
                // A silent install first gives the dialog something to uninstall.
                box.Run("--silent");
                System.Diagnostics.Process installer = box.Start(null);
                Sandbox.Click(Sandbox.WaitForWindow("^Instalador Oficial"), 272, 368); // Uninstall
                Sandbox.PressReturn(Sandbox.WaitForWindow("^Confirmar"));
                // The first Return confirms; the second dismisses the closing message.
                Sandbox.PressReturn(Sandbox.WaitForWindow("^Desinstala"));

                box.AssertUninstalled();
                // The one-second wait gives a form that closes after its message time to exit
                // before HasExited is checked.
                Thread.Sleep(1000);
                Assert.False(installer.HasExited, "the form closed");
            }
        }

        [Fact]
        public void SilentInstallExtractsAndRegisters()
        {
            using (Sandbox box = new Sandbox())
            {
                box.Run("--silent");

                Assert.True(File.Exists(Path.Combine(box.AppDir, "public", "index.html")));
                box.AssertInstalled();
                // Without --launch, nothing should answer on the port during one second of
                // polling.
                Assert.Null(box.AppPage(1));
            }
        }

        [Fact]
        public void SilentInstallWithLaunchStartsTheApp()
        {
            using (Sandbox box = new Sandbox())
            {
                box.Run("--silent", "--launch");

                // Up to 20 seconds (100 polls) are allowed for the launched app to start serving.
                Assert.Contains("<title>Ixrevia Sales Desktop</title>", box.AppPage(20));
            }
        }

        [Fact]
        public void CommandLineUninstallRemovesTheEntryAndShortcutsOnly()
        {
            using (Sandbox box = new Sandbox())
            {
                box.Run("--silent");
                box.Run("--uninstall", "--silent");

                box.AssertUninstalled();
                // Only the entry and shortcuts go; the extracted files stay in AppDir.
                Assert.True(File.Exists(Path.Combine(box.AppDir, "server.js")), "install folder removed");
            }
        }

        /// <summary>
        /// Installing in place (node.exe and server.js beside the installer) stops at the failing
        /// step with its message, before the registry or shortcuts are touched.
        /// </summary>
        [Fact]
        public void InstallInPlaceStopsAtTheFailingStep()
        {
            using (Sandbox box = new Sandbox())
            {
                string setup = Path.Combine(box.Work, "setup");
                Directory.CreateDirectory(Path.Combine(setup, "runtime"));
                string exe = Path.Combine(setup, "Installer.exe");
                File.Copy(Sandbox.InstallerExe, exe);
                File.Copy(Sandbox.NodeExe, Path.Combine(setup, "runtime", "node.exe"));
                File.WriteAllText(Path.Combine(setup, "server.js"), "");

                // With mustSucceed false, Run asserts a nonzero exit and returns stderr for the
                // message check.
                string err = box.Run(exe, false, "--silent");
                Assert.Contains("Arquivo essencial ausente: " + Path.Combine(setup, "db.js"), err);
                box.AssertUninstalled();

                string payload = Path.Combine(Sandbox.Root, "stubs", "payload");
                foreach (string f in Directory.GetFiles(payload, "*", SearchOption.AllDirectories))
                {
                    string dest = Path.Combine(setup, Path.GetRelativePath(payload, f));
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    File.Copy(f, dest, true);
                }
                File.WriteAllText(Path.Combine(setup, "db.js"), "process.stderr.write('disco cheio'); process.exit(3);");

                err = box.Run(exe, false, "--silent");
                Assert.Contains("Falha ao inicializar banco SQLite local: disco cheio", err);
                box.AssertUninstalled();
                // Installing in place must not extract into the user's AppDir, even after a later
                // step fails.
                Assert.False(Directory.Exists(box.AppDir), "extracted into the user's folder");
            }
        }

        [Fact]
        public void SecondInstallOverwritesNothing()
        {
            using (Sandbox box = new Sandbox())
            {
                box.Run("--silent");
                string server = Path.Combine(box.AppDir, "server.js");
                File.WriteAllText(server, "// changed after install");
                // The second install runs over an existing AppDir and must leave the edited
                // server.js as it is.
                box.Run("--silent");

                Assert.Equal("// changed after install", File.ReadAllText(server));
            }
        }
    }
}
