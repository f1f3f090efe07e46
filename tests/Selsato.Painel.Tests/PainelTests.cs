/*
 * Drives the Painel launcher end to end under Mono. Each UI test builds a real MainForm on a
 * UiThread and finds its tiles and tray items through private fields. It clicks them, then checks
 * the message boxes and balloons the UiThread records, the started.txt file a small compiled
 * program writes, and the Uninstall and Run registry keys. Uninstall entries for every code in
 * _productCodes are removed in both hives before and after each test. Some values are read from a
 * separate process, because Mono's registry keeps in each process what it read. Tests run one at a
 * time, as they share the registry and the process's open forms.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.CSharp;
using Microsoft.Win32;
using Selsato.Painel;
using Selsato.Tests;
using Xunit;
using static Selsato.Tests.Campos;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selsato.Painel.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor and Dispose wrap every test
    /// separately.
    /// </summary>
    public class PainelTests : IDisposable
    {
        // The product codes of menu.json's "Selsato Analise" (installed here by the tests) and
        // "Selsato Desktop" (never installed) tiles.
        const string AnaliseProductCode = "{6A1C3E52-0B7D-4F0E-9C2A-5D1E8B7F4A10}";
        const string DesktopProductCode = "{0F3B9D21-7C44-4E8A-A1D6-93B2C5E70F22}";
        const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// A fresh folder for each test, holding the compiled programs, the scripts and the fake
        /// install folders; the GUID's N format gives 32 hex digits with no separators.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "painel-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every product code whose Uninstall entries Dispose removes.
        /// InstallDirectory_LookupOrderAndTargetPath appends each code it makes, so those entries
        /// are removed too.
        /// </summary>
        readonly List<string> _productCodes = new List<string> { AnaliseProductCode, DesktopProductCode };

        public PainelTests()
        {
            Directory.CreateDirectory(_dir);
            // Clears entries left in either hive by an earlier run that stopped before its own
            // Dispose, so each test starts with neither tile's product installed.
            Dispose();
        }

        public void Dispose()
        {
            // DeleteSubKeyTree with false does nothing when the code has no entry, so the loop
            // runs the same whether or not a test registered that code in that hive.
            foreach (var code in _productCodes)
                foreach (var hive in new[] { Registry.LocalMachine, Registry.CurrentUser })
                    hive.OpenSubKey(UninstallKey, true).DeleteSubKeyTree(code, false);
        }

        static string RegisterProduct(RegistryKey hive, string productCode, string name, string value)
        {
            // CreateSubKey opens an existing entry, so a second call for the same code and hive
            // adds a value beside the first one; the key is disposed after the write.
            using (var key = hive.OpenSubKey(UninstallKey, true).CreateSubKey(productCode))
                key.SetValue(name, value);
            // Returning the code lets a call take newCode() inline and still keep the code for the
            // lookup that follows.
            return productCode;
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            // Depth first, each control before its own children, so buttons nested at any depth
            // inside the tile container are found.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        static Button Tile(MainForm form, string title)
        {
            // The tiles are reached as the form's uscMenu field and then that control's
            // tileControl field. Single throws unless exactly one button has that exact text.
            var tiles = Field<TileControl>(Field<MenuControl>(form, "uscMenu"), "tileControl");
            return Descendants(tiles).OfType<Button>().Single(b => b.Text == title);
        }

        static ToolStripItem TrayItem(MainForm form, string text)
        {
            // Only the top level of the tray icon's context menu is searched, and exactly one item
            // must carry the text.
            return Field<NotifyIcon>(form, "notifyIcon").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        static MainForm OpenMainForm(UiThread ui)
        {
            // The form is built and shown on the UI thread, because Windows Forms controls belong
            // to the thread that creates them.
            return ui.Invoke(() => { var form = new MainForm(false); form.Show(); return form; });
        }

        /// <summary>A managed program that writes its arguments into started.txt beside itself.</summary>
        void CompileTarget(string fileName)
        {
            // GenerateExecutable writes a runnable .exe under the given file name in _dir, which a
            // test then registers as the install folder.
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(_dir, fileName) };
            // The program writes its arguments, joined by spaces, to started.txt in its own base
            // directory. The file appearing there shows it was launched from that folder.
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "class P { static void Main(string[] a) { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started.txt\"), string.Join(\" \", a)); } }");
            // A compile error fails the test here, instead of later as a started.txt that never
            // appears.
            Assert.False(result.Errors.HasErrors);
        }

        static void RunPainel(string arg)
        {
            var exe = Path.Combine(AppContext.BaseDirectory, "Selsato.Painel.exe");
            // Runs the Painel under mono in a separate process with one start option, and fails if
            // it has not exited within 30 seconds.
            using (var process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {arg}") { UseShellExecute = false }))
                Assert.True(process.WaitForExit(30000));
        }

        static object RunValue()
        {
            // The current user's auto-start value as this process sees it; null means auto-start
            // is off.
            return Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Selsato.Painel");
        }

        [Fact]
        public void Start_OptionsMinimizedAndSecondInstance()
        {
            // Program.Main is not public, so it is found and called by reflection; anything it
            // throws arrives wrapped in TargetInvocationException.
            var main = typeof(MainForm).Assembly.GetType("Selsato.Painel.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Action<string[]> start = args => main.Invoke(null, new object[] { args });

            // Run directly on the test thread, the unknown option x throws, and its message sits
            // on the inner exception.
            var invalid = Assert.Throws<TargetInvocationException>(() => start(new[] { "x" }));
            Assert.Equal("Opção de início inválida", invalid.InnerException.Message);

            // The option M starts minimized, so the form exists but stays hidden; the balloon is
            // the only visible sign.
            using (var first = new UiThread(() => start(new[] { "M" })))
            {
                Assert.True(UiThread.Until(() => first.Balloons.Any(b => b.Contains("foi iniciado minimizado"))));
                // Exactly one MainForm is open in the test process at this point.
                var form = Application.OpenForms.OfType<MainForm>().Single();
                Assert.False(first.Invoke(() => form.Visible));

                // A second start with no options, made while the first still runs, shows one
                // message box, which the watcher answers with its first button, and then returns.
                // Join returning true means its Main ended within 20 seconds.
                using (var second = new UiThread(() => start(new string[0])))
                {
                    Assert.True(second.Join());
                    Assert.Equal(new[] { "O Selsato.Painel já está em execução" }, second.Messages);
                }

                // Queued before the click, so the watcher presses Yes on the exit confirmation;
                // that ends first's Main and its thread.
                first.Answers.Enqueue("Yes");
                first.Invoke(() => TrayItem(form, "Sair").PerformClick());
                Assert.True(first.Join());
                Assert.Equal("Deseja realmente sair?", first.Messages.Single());
                // Main ended without an exception.
                Assert.Null(first.Error);
            }
        }

        [Fact]
        public void Tiles_OpenTheirTargets()
        {
            using (var ui = new UiThread())
            {
                // Maximized as built; Mono without a window manager shows it at its normal size.
                Assert.Equal(FormWindowState.Maximized, ui.Invoke(() => new MainForm(false).WindowState));
                var form = OpenMainForm(ui);
                Assert.Equal("Selsato.Painel", ui.Invoke(() => form.Text));
                Assert.True(Field<NotifyIcon>(form, "notifyIcon").Visible);
                foreach (var title in new[] { "Selsato Analise", "Selsato Desktop", "Site", "Suporte" })
                    Assert.NotNull(Tile(form, title));

                // An item without an image loads, in the tray menu with no icon.
                var menu = new Selsato.Painel.MainMenu { Groups = new[] { new GroupMenu { Title = "G", Items = new[] { new Selsato.Painel.MenuItem { Title = "Sem imagem" } } } } };
                // The control is built on the UI thread, and its private LoadMenu is called there
                // with a one-item menu whose item has no image set.
                var control = ui.Invoke(() => new MenuControl());
                ui.Invoke(() => typeof(MenuControl).GetMethod("LoadMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { menu }));
                Assert.Null(Field<ContextMenuStrip>(control, "contextMenuStrip").Items.Cast<ToolStripItem>().Single(i => i.Text == "Sem imagem").Image);

                // A URL is handed to the system, which under Mono cannot open it.
                Assert.IsType<System.ComponentModel.Win32Exception>(ui.Invoke(() => Record.Exception(() => Tile(form, "Site").PerformClick())));

                // A product that is not installed asks to download (from the menu's URL when the
                // item has none); answering no opens nothing.
                ui.Answers.Enqueue("No");
                // After No the click returns normally, because nothing is opened.
                Assert.Null(ui.Invoke(() => Record.Exception(() => Tile(form, "Selsato Analise").PerformClick())));
                ui.Answers.Enqueue("Yes");
                // After Yes the download URL is handed to the system, which throws Win32Exception
                // under Mono just as the Site tile did.
                Assert.IsType<System.ComponentModel.Win32Exception>(ui.Invoke(() => Record.Exception(() => Tile(form, "Selsato Desktop").PerformClick())));
                // The same question is asked for both products, so Distinct leaves that single
                // text.
                Assert.Equal(new[] { "O Programa não está instalado. Deseja fazer o download?" }, ui.Messages.Distinct());

                // An installed product starts the Target in its install folder.
                CompileTarget("Selsato.Analise.UI.Win.App.exe");
                // Only the user's InstallLocation is registered, pointing at _dir, where the
                // compiled program carries the Target's file name.
                RegisterProduct(Registry.CurrentUser, AnaliseProductCode, "InstallLocation", _dir);
                ui.Invoke(() => Tile(form, "Selsato Analise").PerformClick());
                // The program starts asynchronously, so the file is polled for up to 20 seconds.
                Assert.True(UiThread.Until(() => File.Exists(Path.Combine(_dir, "started.txt"))));

                // With nothing to open, the tile and its tray item warn (a new balloon replaces the
                // last one, so each is awaited).
                ui.Invoke(() => Tile(form, "Suporte").PerformClick());
                // The watcher records each balloon form once, so the count rises by exactly one
                // per warning.
                Assert.True(UiThread.Until(() => ui.Balloons.Count(b => b == "O Programa não está configurado.") == 1));
                ui.Invoke(() => TrayItem(form, "Suporte").PerformClick());
                Assert.True(UiThread.Until(() => ui.Balloons.Count(b => b == "O Programa não está configurado.") == 2));
                // The two boxes are the download questions; the Suporte warnings arrive only as
                // balloons.
                Assert.Equal(2, ui.Messages.Count);
            }
        }

        [Fact]
        public void TrayMenu_ShowAutoStartCloseEscapeAndSair()
        {
            using (var ui = new UiThread())
            {
                var form = OpenMainForm(ui);
                var autoStart = (ToolStripMenuItem)TrayItem(form, "Iniciar automaticamente");
                // The test starts from whatever auto-start state the user already had, and toggles
                // twice so that it ends in that same state.
                bool wasAutoStart = RunValue() != null;
                Assert.Equal(wasAutoStart, autoStart.Checked);

                ui.Invoke(() => autoStart.PerformClick());
                Assert.Equal(!wasAutoStart, autoStart.Checked);
                // Enabling writes the executable path followed by the m option; disabling removes
                // the value, so GetValue gives null.
                Assert.Equal(wasAutoStart ? null : Application.ExecutablePath + " m", RunValue());
                ui.Invoke(() => autoStart.PerformClick());
                Assert.Equal(wasAutoStart, RunValue() != null);

                // Closing hides to the tray, with its tip only the first time.
                ui.Invoke(() => form.Close());
                Assert.False(ui.Invoke(() => form.Visible));
                ui.Invoke(() => TrayItem(form, "Exibir").PerformClick());
                Assert.True(ui.Invoke(() => form.Visible));
                ui.Invoke(() => form.Close());
                // The form is still not disposed, so the close was turned into a hide.
                Assert.False(form.IsDisposed);
                // Two closes but one balloon. Until waits for the watcher's 100 ms poll to record
                // it.
                Assert.True(UiThread.Until(() => ui.Balloons.Count == 1));
                Assert.Contains("foi minimizado aqui", ui.Balloons.Single());

                // The session's end closes it (Mono delivers no such close: the form is given one).
                var shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
                // OnFormClosing is protected, so it is raised by reflection with the
                // WindowsShutDown reason; Cancel staying false means the form lets that close go
                // through.
                ui.Invoke(() => typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { shutdown }));
                Assert.False(shutdown.Cancel);

                // Escape on the tiles hides the window.
                ui.Invoke(() => TrayItem(form, "Exibir").PerformClick());
                var tile = Tile(form, "Site");
                // OnKeyUp is protected on Control, so the Escape key-up is raised directly on a
                // tile button.
                ui.Invoke(() => typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { new KeyEventArgs(Keys.Escape) }));
                Assert.False(ui.Invoke(() => form.Visible));

                ui.Answers.Enqueue("No");
                ui.Invoke(() => TrayItem(form, "Sair").PerformClick());
                Assert.Equal("Deseja realmente sair?", ui.Messages.Single());
                // After No the message loop goes on. The form is disposed on its own thread before
                // the UiThread's Dispose ends the loop.
                Assert.True(ui.IsAlive);
                ui.Invoke(() => form.Dispose());
            }
        }

        [Fact]
        public void InstallAndUninstallOptions_WriteAndRemoveAutoStart()
        {
            var exe = Path.Combine(AppContext.BaseDirectory, "Selsato.Painel.exe");
            // Option i writes auto-start. The value is read in a new process, because this
            // process's registry would not see the child's write.
            RunPainel("i");
            Assert.Equal(exe + " m", OutOfProcess(RunValueCode));

            // "i" also started a minimized instance.
            Process instance = null;
            // /proc cmdline separates arguments with NUL bytes and ends with one, so this matches
            // a process whose last two arguments are the Painel's path and m. It is killed so it
            // does not outlive the test.
            Assert.True(UiThread.Until(() => (instance = Process.GetProcesses().FirstOrDefault(p => CommandLine(p).EndsWith("Selsato.Painel.exe\0m\0"))) != null));
            instance.Kill();

            RunPainel("u");
            // After u the value is gone; Console.Write of null writes nothing, so the output is
            // empty.
            Assert.Equal("", OutOfProcess(RunValueCode));
        }

        /// <summary>
        /// The expression the script prints: the Run value under the same key name that RunValue
        /// reads.
        /// </summary>
        const string RunValueCode = "Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@\"" + RunKey + "\").GetValue(\"Selsato.Painel\")";

        /// <summary>
        /// Writes the value of <c>code</c> from a new process, with the Painel referenced and HOME
        /// (which holds Mono's HKCU) given: Mono's registry keeps in each process what it read, so
        /// the writes of the Painel's own process are not seen here.
        /// </summary>
        string OutOfProcess(string code, string home = null)
        {
            var script = Path.Combine(_dir, "script.cs");
            // The csharp tool runs a file of statements; this one prints the expression's value,
            // and null prints as nothing.
            File.WriteAllText(script, $"System.Console.Write({code});");
            // -r references the Painel's exe so that the expression can call its types, as
            // InstallDirectory_LookupOrderAndTargetPath does.
            var info = new ProcessStartInfo("csharp", $"-r:\"{Path.Combine(AppContext.BaseDirectory, "Selsato.Painel.exe")}\" \"{script}\"") { UseShellExecute = false, RedirectStandardOutput = true };
            if (home != null)
                info.EnvironmentVariables["HOME"] = home;
            using (var process = Process.Start(info))
            {
                // The output is read to its end before WaitForExit, so a full output pipe cannot
                // stall the child.
                string value = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return value;
            }
        }

        static string CommandLine(Process process)
        {
            // Any read failure, such as a process that has already ended, gives an empty string,
            // which matches no pattern.
            try { return File.ReadAllText($"/proc/{process.Id}/cmdline"); } catch (Exception) { return ""; }
        }

        [Fact]
        public void InstallDirectory_LookupOrderAndTargetPath()
        {
            string machineDir = Directory.CreateDirectory(Path.Combine(_dir, "machine")).FullName;
            string userDir = Directory.CreateDirectory(Path.Combine(_dir, "user")).FullName;
            string uninstaller = Path.Combine(userDir, "unins000.exe");
            File.WriteAllText(uninstaller, "");
            // Each code is a fresh upper-case, brace-wrapped GUID like the constants, and it is
            // added to _productCodes so that Dispose removes its entries.
            Func<string> newCode = () => { var code = Guid.NewGuid().ToString("B").ToUpper(); _productCodes.Add(code); return code; };

            // InstallLocation wins over UninstallString, even a user's over the machine's.
            var code1 = RegisterProduct(Registry.LocalMachine, newCode(), "UninstallString", machineDir);
            RegisterProduct(Registry.CurrentUser, code1, "InstallLocation", userDir);
            // For code1, the machine holds only UninstallString and the user holds
            // InstallLocation. The result is userDir, so the value's kind is checked before the
            // hive.
            Assert.Equal(userDir, ApplicationEnvironment.GetInstallDirectoryFromProductCode(code1));

            // The machine's entry wins over the user's.
            var code2 = RegisterProduct(Registry.LocalMachine, newCode(), "InstallLocation", machineDir);
            RegisterProduct(Registry.CurrentUser, code2, "InstallLocation", userDir);
            // For code2, both hives hold InstallLocation, and the machine's machineDir is
            // returned.
            Assert.Equal(machineDir, ApplicationEnvironment.GetInstallDirectoryFromProductCode(code2));

            // An uninstaller file gives its folder; an unknown product gives null.
            var code3 = RegisterProduct(Registry.CurrentUser, newCode(), "UninstallString", uninstaller);
            // An UninstallString naming a file resolves to that file's folder, here userDir;
            // code1's UninstallString named a folder.
            Assert.Equal(userDir, ApplicationEnvironment.GetInstallDirectoryFromProductCode(code3));
            Assert.Null(ApplicationEnvironment.GetInstallDirectoryFromProductCode(newCode()));

            // A user without the Uninstall key: the lookups go on to the machine's UninstallString.
            var code4 = RegisterProduct(Registry.LocalMachine, newCode(), "UninstallString", machineDir);
            // With HOME set to _dir, the new process sees no user registry and so no user
            // Uninstall key. The lookup still reaches the machine's UninstallString and returns
            // machineDir.
            Assert.Equal(machineDir, OutOfProcess($"Selsato.Painel.ApplicationEnvironment.GetInstallDirectoryFromProductCode(\"{code4}\")", _dir));

            // GetTargetPath: a URL as it is, an installed Target with its folder, else null.
            Assert.Equal("https://x.test/a", new Selsato.Painel.MenuItem { Target = "https://x.test/a", ProductCode = code3 }.GetTargetPath());
            File.WriteAllText(Path.Combine(userDir, "App.exe"), "");
            // code3 resolves to userDir, and App.exe exists there, so the Target is joined to that
            // folder.
            Assert.Equal(Path.Combine(userDir, "App.exe"), new Selsato.Painel.MenuItem { Target = "App.exe", ProductCode = code3 }.GetTargetPath());
            // Other.exe does not exist in the install folder, and a code with no entry has no
            // folder; both give null.
            Assert.Null(new Selsato.Painel.MenuItem { Target = "Other.exe", ProductCode = code3 }.GetTargetPath());
            Assert.Null(new Selsato.Painel.MenuItem { Target = "App.exe", ProductCode = newCode() }.GetTargetPath());
        }
    }
}
