/*
 * Installs a bundled Node-based app for the current user, either through a Windows Forms dialog or
 * silently from the command line, and can also remove its registration and shortcuts. Main picks
 * the install folder, reads the flags and then takes one of three paths: uninstall, a silent
 * install, or the InstallerForm dialog. Both install paths call the same static steps in the same
 * order: extract the embedded zip, check the required files, run node to set up the database and
 * licence state, write the per-user Uninstall registry entry, then create shortcuts through a
 * generated VBScript. Uninstall finds the shortcuts by rebuilding the same .lnk paths that
 * shortcut creation writes, so the file names in those two methods must stay in step.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Microsoft.Win32;

namespace EvriNex
{
    static class Program
    {
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that RegisterInWindowsUninstall writes and
        /// UninstallShortcutsAndStop deletes as a whole tree, so both must use this one constant;
        /// per-user entries under this path are what Windows lists among installed programs.
        /// </summary>
        private const string UNINSTALL_REG_KEY = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\IxreviaSales";

        /// <summary>
        /// Windows Forms and MessageBox need the UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must run before the first window is created, because
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // BaseDirectory normally ends with a separator, so trimming it gives a plain folder
            // path, e.g. C:\Setup\ becomes C:\Setup; that form is shown in the dialog and written
            // to the registry.
            string appDir = baseDir.TrimEnd('\\', '/');

            // Se os arquivos do aplicativo não estiverem junto ao instalador, instalar em %LocalAppData%\Programs\IxreviaSales.
            if (!File.Exists(Path.Combine(appDir, @"runtime\node.exe")) || !File.Exists(Path.Combine(appDir, "server.js")))
            {
                // Without node.exe and server.js next to the installer, the target becomes a
                // per-user folder, so extraction writes under the user's profile rather than
                // beside the installer.
                appDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs", "IxreviaSales");
            }

            bool silent = false;
            bool uninstall = false;
            bool launch = false;

            // Flags are matched whole and case-insensitively; unknown arguments are ignored and
            // repeats change nothing. --uninstall takes priority and --silent then only hides its
            // message box, while --launch has an effect only together with --silent, because the
            // dialog uses its own checkbox instead.
            foreach (string arg in args)
            {
                if (arg.Equals("--silent", StringComparison.OrdinalIgnoreCase)) silent = true;
                if (arg.Equals("--uninstall", StringComparison.OrdinalIgnoreCase)) uninstall = true;
                if (arg.Equals("--launch", StringComparison.OrdinalIgnoreCase)) launch = true;
            }

            if (uninstall)
            {
                UninstallShortcutsAndStop(appDir);
                if (!silent)
                {
                    MessageBox.Show("Ixrevia Sales foi encerrado e os atalhos foram removidos da Área de Trabalho e do Menu Iniciar.", "Desinstalação Concluída", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            // An exception from any step here ends the run before the later steps, e.g. a missing
            // server.js stops it before the database, registry or shortcuts are touched.
            if (silent)
            {
                ExtractPayloadIfEmbedded(appDir);
                ValidateRequiredFiles(appDir);
                ValidateAndInitializeDatabase(appDir);
                RegisterInWindowsUninstall(appDir);
                CreateShortcutsViaWsh(appDir, desktop: true, startMenu: true);
                if (launch)
                {
                    LaunchApp(appDir);
                }
                return;
            }

            // Blocks until the dialog closes; the dialog runs the same steps with the user's
            // checkbox choices.
            Application.Run(new InstallerForm(appDir));
        }

        /// <summary>
        /// Returns at once when both marker files already exist, so running again over a complete
        /// install overwrites nothing. Otherwise it tries the exact resource name, then the first
        /// manifest resource ending in .zip, and returns quietly if neither exists, leaving
        /// ValidateRequiredFiles to report what is missing.
        /// </summary>
        public static void ExtractPayloadIfEmbedded(string targetDir)
        {
            if (File.Exists(Path.Combine(targetDir, @"runtime\node.exe")) && File.Exists(Path.Combine(targetDir, "server.js")))
            {
                return;
            }

            Assembly asm = Assembly.GetExecutingAssembly();
            Stream zipStream = asm.GetManifestResourceStream("IxreviaSalesPayload.zip");

            if (zipStream == null)
            {
                // Embedded resource names usually carry a namespace prefix, so the exact lookup
                // can miss; if several zips are embedded, the order GetManifestResourceNames
                // returns decides which one is used.
                foreach (string n in asm.GetManifestResourceNames())
                {
                    if (n.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                    {
                        zipStream = asm.GetManifestResourceStream(n);
                        break;
                    }
                }
            }

            if (zipStream == null)
            {
                return;
            }

            // ExtractToFile does not create folders, so the target and each entry's parent folder
            // are created first.
            Directory.CreateDirectory(targetDir);

            // Both usings close the resource stream when extraction ends, including when an entry
            // fails part way.
            using (zipStream)
            using (ZipArchive archive = new ZipArchive(zipStream, ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Zip entries use forward slashes, so runtime/node.exe becomes
                    // targetDir\runtime\node.exe.
                    string destPath = Path.Combine(targetDir, entry.FullName.Replace('/', '\\'));
                    string destDir = Path.GetDirectoryName(destPath);
                    if (!string.IsNullOrEmpty(destDir))
                    {
                        Directory.CreateDirectory(destDir);
                    }

                    // Folder entries have an empty Name because their FullName ends with a slash,
                    // so only file entries are written; the true argument overwrites files left by
                    // an earlier partial extraction.
                    if (!string.IsNullOrEmpty(entry.Name))
                    {
                        entry.ExtractToFile(destPath, true);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the app through its .vbs launcher under wscript via the shell and does not wait
        /// for it; if the script is absent nothing starts and no error is raised.
        /// </summary>
        public static void LaunchApp(string appDir)
        {
            string vbsPath = Path.Combine(appDir, "IxreviaSales.vbs");
            if (File.Exists(vbsPath))
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "wscript.exe";
                // Quoted so a folder path with spaces stays a single argument.
                psi.Arguments = "\"" + vbsPath + "\"";
                psi.WorkingDirectory = appDir;
                psi.UseShellExecute = true;
                Process.Start(psi);
            }
        }

        /// <summary>
        /// Checks each listed path relative to appDir and throws on the first one missing, so the
        /// message names only that file; folders and any other files are not checked.
        /// </summary>
        public static void ValidateRequiredFiles(string appDir)
        {
            string[] required = new string[] {
                @"runtime\node.exe",
                "server.js",
                "db.js",
                "license-guard.js",
                "product-tag-service.js",
                "send-box-engine.js",
                "miner-engine.js",
                "affiliate-capturer.js",
                "whatsapp-bot.js",
                @"public\index.html"
            };

            foreach (string f in required)
            {
                string p = Path.Combine(appDir, f);
                if (!File.Exists(p))
                {
                    throw new FileNotFoundException("Arquivo essencial ausente: " + p);
                }
            }
        }

        /// <summary>
        /// Runs the bundled node with an inline script that loads db.js and calls getLicenseStatus
        /// from license-guard.js; any setup happens inside those modules, and this method judges
        /// only the exit code, turning a nonzero code into an exception that carries the child's
        /// stderr text.
        /// </summary>
        public static void ValidateAndInitializeDatabase(string appDir)
        {
            string nodePath = Path.Combine(appDir, @"runtime", "node.exe");
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = nodePath;
            // WorkingDirectory is appDir, so the relative ./db.js and ./license-guard.js requires
            // resolve against the install folder.
            psi.Arguments = "-e \"require('./db.js'); require('./license-guard.js').LicenseGuard.getLicenseStatus();\"";
            psi.WorkingDirectory = appDir;
            psi.CreateNoWindow = true;
            // UseShellExecute must be false for RedirectStandardError to be allowed.
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;

            using (Process p = Process.Start(psi))
            {
                // Reading stderr to the end before waiting keeps the child from blocking on a full
                // pipe; ReadToEnd returns only when the child closes stderr, normally as it exits.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit(10000);
                if (p.ExitCode != 0)
                {
                    throw new Exception("Falha ao inicializar banco SQLite local: " + err);
                }
            }
        }

        public static void RegisterInWindowsUninstall(string appDir)
        {
            // CreateSubKey opens the key when it already exists, so installing again overwrites
            // the same values rather than adding a second entry.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(UNINSTALL_REG_KEY))
            {
                if (key != null)
                {
                    key.SetValue("DisplayName", "Ixrevia Sales Desktop (MitaTia)");
                    key.SetValue("DisplayVersion", "2.1.0");
                    key.SetValue("Publisher", "MitaTia");
                    key.SetValue("InstallLocation", appDir);
                    key.SetValue("DisplayIcon", Path.Combine(appDir, "app.ico"));
                    key.SetValue("UninstallString", "\"" + Application.ExecutablePath + "\" --uninstall");
                    // NoModify and NoRepair set to 1 hide the Change and Repair options for this
                    // entry in the installed-programs list.
                    key.SetValue("NoModify", 1, RegistryValueKind.DWord);
                    key.SetValue("NoRepair", 1, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// Builds a small VBScript that calls WScript.Shell.CreateShortcut for each requested
        /// shortcut, writes it to the temp folder, runs it with the system wscript.exe and then
        /// deletes it. Each shortcut targets wscript.exe with the app's .vbs as its argument, the
        /// same way LaunchApp starts the app; with both flags false the script holds only its first
        /// line and creates nothing.
        /// </summary>
        public static void CreateShortcutsViaWsh(string appDir, bool desktop, bool startMenu)
        {
            string appVbsPath = Path.Combine(appDir, "IxreviaSales.vbs");
            string iconPath = Path.Combine(appDir, "app.ico");
            string wshPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "wscript.exe");

            string tempScriptPath = Path.Combine(Path.GetTempPath(), "mc_setup_shortcuts.vbs");
            string script = "Set shell = CreateObject(\"WScript.Shell\")\r\n";

            if (desktop)
            {
                string desktopLnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Ixrevia Sales.lnk");
                script += "Set s1 = shell.CreateShortcut(\"" + desktopLnk + "\")\r\n";
                script += "s1.TargetPath = \"" + wshPath + "\"\r\n";
                // VBScript doubles quotes inside a string, so for C:\X\A.vbs the script line reads
                // s1.Arguments = """C:\X\A.vbs""" and the saved shortcut argument is "C:\X\A.vbs"
                // with its quotes.
                script += "s1.Arguments = \"\"\"" + appVbsPath + "\"\"\"\r\n";
                script += "s1.WorkingDirectory = \"" + appDir + "\"\r\n";
                // The ,0 suffix selects the first icon in app.ico.
                script += "s1.IconLocation = \"" + iconPath + ",0\"\r\n";
                script += "s1.Description = \"Ixrevia Sales Desktop — MitaTia\"\r\n";
                script += "s1.Save\r\n";
            }

            if (startMenu)
            {
                string startLnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "Ixrevia Sales.lnk");
                script += "Set s2 = shell.CreateShortcut(\"" + startLnk + "\")\r\n";
                script += "s2.TargetPath = \"" + wshPath + "\"\r\n";
                script += "s2.WorkingDirectory = \"" + appDir + "\"\r\n";
                script += "s2.Arguments = \"\"\"" + appVbsPath + "\"\"\"\r\n";
                script += "s2.IconLocation = \"" + iconPath + ",0\"\r\n";
                script += "s2.Description = \"Ixrevia Sales Desktop — MitaTia\"\r\n";
                script += "s2.Save\r\n";
            }

            // wscript reads a script as UTF-16 when it starts with that byte order mark, else as ANSI,
            // so Encoding.Unicode keeps accented paths intact.
            File.WriteAllText(tempScriptPath, script, System.Text.Encoding.Unicode);

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = wshPath;
                // //B runs the script in batch mode, so script errors and prompts are not shown,
                // and //Nologo drops the banner; the wait stops after 5 seconds and its result is
                // not checked.
                psi.Arguments = "//B //Nologo \"" + tempScriptPath + "\"";
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit(5000);
                }
            }
            finally
            {
                // Errors from the delete are swallowed, so cleanup cannot replace an exception
                // thrown by the run above.
                try { File.Delete(tempScriptPath); } catch { }
            }
        }

        /// <summary>
        /// Deletes the per-user Uninstall key tree and both shortcut files, ignoring each failure
        /// so the remaining steps still run; with false as the second argument a missing key is not
        /// an error. Files in the install folder are not touched.
        /// </summary>
        public static void UninstallShortcutsAndStop(string appDir)
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(UNINSTALL_REG_KEY, false);
            }
            catch { }

            string desktopLnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Ixrevia Sales.lnk");
            string startLnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "Ixrevia Sales.lnk");

            try { if (File.Exists(desktopLnk)) File.Delete(desktopLnk); } catch { }
            try { if (File.Exists(startLnk)) File.Delete(startLnk); } catch { }
        }
    }

    /// <summary>
    /// Dialog form of the install: the constructor lays out a fixed-size window with labels, three
    /// checkboxes, a progress bar and two buttons, and the click handlers call the static steps in
    /// Program on the UI thread.
    /// </summary>
    public class InstallerForm : Form
    {
        private CheckBox chkDesktop;
        private CheckBox chkStartMenu;
        private CheckBox chkLaunchNow;
        private ProgressBar progressBar;
        private Label lblStatus;
        private Button btnInstall;
        private Button btnUninstall;
        /// <summary>
        /// Target folder chosen by Main; shown in a label and passed to every step.
        /// </summary>
        private string appDir;

        public InstallerForm(string dir)
        {
            appDir = dir;
            this.Text = "Instalador Oficial — Ixrevia Sales Desktop v2.1 (MitaTia)";
            this.Size = new Size(560, 440);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = Color.FromArgb(15, 23, 42);
            this.ForeColor = Color.White;

            // A missing or unloadable icon leaves the default form icon, and any exception from
            // loading it is ignored.
            try
            {
                string icoPath = Path.Combine(dir, "app.ico");
                if (File.Exists(icoPath))
                {
                    this.Icon = new Icon(icoPath);
                }
            }
            catch { }

            Label title = new Label();
            title.Text = "⚡ IXREVIA SALES DESKTOP v2.1";
            title.Font = new Font("Segoe UI", 15, FontStyle.Bold);
            title.ForeColor = Color.FromArgb(52, 211, 153);
            title.Location = new Point(28, 22);
            title.AutoSize = true;
            this.Controls.Add(title);

            Label subtitle = new Label();
            subtitle.Text = "Produto Oficial MitaTia — Período de Avaliação Gratuita de 7 Dias";
            subtitle.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold);
            subtitle.ForeColor = Color.FromArgb(251, 191, 36);
            subtitle.Location = new Point(30, 54);
            subtitle.AutoSize = true;
            this.Controls.Add(subtitle);

            Label lblDir = new Label();
            lblDir.Text = "Diretório de Instalação: " + dir;
            lblDir.Font = new Font("Segoe UI", 8.5f, FontStyle.Regular);
            lblDir.ForeColor = Color.FromArgb(203, 213, 225);
            lblDir.Location = new Point(30, 86);
            lblDir.AutoSize = true;
            this.Controls.Add(lblDir);

            chkDesktop = new CheckBox();
            chkDesktop.Text = "Criar atalho na Área de Trabalho (Desktop)";
            chkDesktop.Checked = true;
            chkDesktop.Font = new Font("Segoe UI", 10f);
            chkDesktop.ForeColor = Color.White;
            chkDesktop.Location = new Point(32, 126);
            chkDesktop.AutoSize = true;
            this.Controls.Add(chkDesktop);

            chkStartMenu = new CheckBox();
            chkStartMenu.Text = "Criar atalho no Menu Iniciar do Windows";
            chkStartMenu.Checked = true;
            chkStartMenu.Font = new Font("Segoe UI", 10f);
            chkStartMenu.ForeColor = Color.White;
            chkStartMenu.Location = new Point(32, 160);
            chkStartMenu.AutoSize = true;
            this.Controls.Add(chkStartMenu);

            chkLaunchNow = new CheckBox();
            chkLaunchNow.Text = "Iniciar o aplicativo Ixrevia Sales ao concluir a instalação";
            chkLaunchNow.Checked = true;
            chkLaunchNow.Font = new Font("Segoe UI", 10f);
            chkLaunchNow.ForeColor = Color.White;
            chkLaunchNow.Location = new Point(32, 194);
            chkLaunchNow.AutoSize = true;
            this.Controls.Add(chkLaunchNow);

            lblStatus = new Label();
            lblStatus.Text = "Pronto para instalar (7 dias de avaliação gratuita MitaTia).";
            lblStatus.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
            lblStatus.ForeColor = Color.FromArgb(148, 163, 184);
            lblStatus.Location = new Point(32, 238);
            lblStatus.AutoSize = true;
            this.Controls.Add(lblStatus);

            progressBar = new ProgressBar();
            progressBar.Location = new Point(32, 262);
            progressBar.Size = new Size(480, 18);
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            progressBar.Style = ProgressBarStyle.Continuous;
            this.Controls.Add(progressBar);

            btnInstall = new Button();
            btnInstall.Text = "⚡ Instalar Ixrevia Sales Agora";
            btnInstall.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            btnInstall.BackColor = Color.FromArgb(16, 185, 129);
            btnInstall.ForeColor = Color.FromArgb(2, 6, 23);
            btnInstall.FlatStyle = FlatStyle.Flat;
            btnInstall.Location = new Point(32, 298);
            btnInstall.Size = new Size(480, 44);
            btnInstall.Cursor = Cursors.Hand;
            btnInstall.FlatAppearance.BorderSize = 0;
            btnInstall.Click += new EventHandler(OnInstallClick);
            this.Controls.Add(btnInstall);

            btnUninstall = new Button();
            btnUninstall.Text = "🗑️ Desinstalar / Remover Atalhos";
            btnUninstall.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
            btnUninstall.BackColor = Color.FromArgb(30, 41, 59);
            btnUninstall.ForeColor = Color.FromArgb(248, 113, 113);
            btnUninstall.FlatStyle = FlatStyle.Flat;
            btnUninstall.Location = new Point(32, 352);
            btnUninstall.Size = new Size(480, 32);
            btnUninstall.Cursor = Cursors.Hand;
            btnUninstall.FlatAppearance.BorderSize = 0;
            btnUninstall.Click += new EventHandler(OnUninstallClick);
            this.Controls.Add(btnUninstall);
        }

        /// <summary>
        /// Runs every step synchronously on the UI thread; DoEvents after each status change lets
        /// the label and bar repaint before the next blocking step. Both buttons are disabled first
        /// so no second click can start another run during DoEvents, and they are enabled again
        /// only on failure. An exception stops at the failing step, keeps the effects of the
        /// earlier steps and shows its message; success closes the form, which ends
        /// Application.Run.
        /// </summary>
        private void OnInstallClick(object sender, EventArgs e)
        {
            try
            {
                btnInstall.Enabled = false;
                btnUninstall.Enabled = false;
                lblStatus.Text = "1/5 Extraindo arquivos oficiais do Ixrevia Sales...";
                // Bar values are fixed checkpoints set before each step (15, 35, 60, 80, 95, then
                // 100), not measured progress.
                progressBar.Value = 15;
                Application.DoEvents();

                Program.ExtractPayloadIfEmbedded(appDir);

                lblStatus.Text = "2/5 Validando binários assinados e módulos locais...";
                progressBar.Value = 35;
                Application.DoEvents();
                Program.ValidateRequiredFiles(appDir);

                lblStatus.Text = "3/5 Inicializando banco SQLite local e período de teste de 7 dias...";
                progressBar.Value = 60;
                Application.DoEvents();
                Program.ValidateAndInitializeDatabase(appDir);

                lblStatus.Text = "4/5 Registrando aplicativo no Windows...";
                progressBar.Value = 80;
                Application.DoEvents();
                Program.RegisterInWindowsUninstall(appDir);

                lblStatus.Text = "5/5 Criando atalhos na Área de Trabalho e Menu Iniciar...";
                progressBar.Value = 95;
                Application.DoEvents();
                Program.CreateShortcutsViaWsh(appDir, chkDesktop.Checked, chkStartMenu.Checked);

                progressBar.Value = 100;
                lblStatus.Text = "✅ Instalação concluída com sucesso!";
                lblStatus.ForeColor = Color.FromArgb(52, 211, 153);
                Application.DoEvents();

                MessageBox.Show("Instalação concluída com sucesso!\n\n🛡️ PRODUTO OFICIAL MITATIA — PERÍODO DE TESTE (7 DIAS):\nVocê está em período de avaliação gratuita e possui 7 dias para utilizar a ferramenta.\nApós 7 dias, o sistema solicitará o Token de Licença MitaTia.\n\n• Atalho 'Ixrevia Sales' criado na Área de Trabalho!", "Ixrevia Sales Desktop — MitaTia", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Launch happens only after the message box is dismissed, and only if the checkbox
                // is ticked.
                if (chkLaunchNow.Checked)
                {
                    Program.LaunchApp(appDir);
                }

                Close();
            }
            catch (Exception ex)
            {
                btnInstall.Enabled = true;
                btnUninstall.Enabled = true;
                MessageBox.Show("Erro durante a instalação: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes only the registry entry and shortcuts; the form
        /// stays open afterwards and the install button remains usable.
        /// </summary>
        private void OnUninstallClick(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Deseja encerrar o Ixrevia Sales e remover os atalhos?", "Confirmar Desinstalação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                Program.UninstallShortcutsAndStop(appDir);
                progressBar.Value = 100;
                lblStatus.Text = "Aplicativo desinstalado com sucesso.";
                MessageBox.Show("O aplicativo foi desinstalado com sucesso.", "Desinstalação Concluída", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
