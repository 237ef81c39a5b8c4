/*
 * Drives the program's forms, its services and the built executable against one printer queue,
 * then checks the settings file, the log and the printed code. Each test starts from the
 * constructor's cleared state; forms are shown, their controls found by name and clicked, and
 * prints are read back by waiting for the queue to drain, rendering the print file and decoding
 * the code in it. Tests run one at a time because they all rewrite the static prpar and the same
 * files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms and the services share prpar.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tprngqr.Tests
{
    /// <summary>
    /// The program's jobs, through its forms on the Xvfb display and the RACUN printer of
    /// stubs/printer.sh, whose prints land in /tmp/RACUN.ps.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// 32 characters; dropping the first gives 31, the length the short-ZKI test expects to be
        /// logged and refused.
        /// </summary>
        const string ZKI = "0123456789abcdef0123456789abcdef";
        /// <summary>
        /// With its first character dropped, the printed address is expected to switch from jir to
        /// zki.
        /// </summary>
        const string JIR = "01234567-89ab-cdef-0123-456789abcdef";
        const string Racun = "/tmp/RACUN.ps";
        /// <summary>
        /// Trimmed so that sDirApp has no trailing separator, as prpar's rule for it requires.
        /// </summary>
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        static readonly string Log = Path.Combine(Dir, "Tprngqr.log");

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with no settings file,
        /// log or print file, and with prpar reloaded to empty slots and the default QR address and
        /// size; sDirApp must be set first because the file paths derive from it.
        /// </summary>
        public JobTests()
        {
            prpar.sDirApp = Dir;
            prpar.argsdata = null;
            File.Delete(Path.Combine(Dir, "Tprngqr.cfg"));
            File.Delete(Log);
            File.Delete(Racun);
            new InitServices().LoadManualPrinterParams();
        }

        [Fact]
        public void StartWithNothingSavedShowsTheDefaults()
        {
            using (PRN_CONFIG f = Shown())
            {
                Assert.StartsWith("QR code print generator --> Version: ", f.Text);
                Assert.Equal("", Ctl<TextBox>(f, "tb_naziv").Text);
                Assert.Equal("Epson TM-T88", Ctl<ComboBox>(f, "cb_driver").Text);
                Assert.Equal("1250->852", Ctl<ComboBox>(f, "cb_code").Text);
                Assert.Equal(4, Ctl<NumericUpDown>(f, "num_wait").Value);
                Assert.False(Ctl<CheckBox>(f, "chkAktivan").Checked);
            }
        }

        [Fact]
        public void SpremiSavesSlotZeroAndTheNextStartShowsIt()
        {
            using (PRN_CONFIG f = Shown())
            {
                // These values must survive a save and a new form's load; -1 for the cut checks
                // that a negative number comes back as written.
                Ctl<TextBox>(f, "tb_naziv").Text = "RACUN";
                Ctl<ComboBox>(f, "cb_driver").SelectedIndex = 1;
                Ctl<ComboBox>(f, "cb_code").SelectedIndex = 3;
                Ctl<NumericUpDown>(f, "num_left").Value = 7;
                Ctl<NumericUpDown>(f, "num_cut").Value = -1;
                Ctl<NumericUpDown>(f, "num_skip").Value = 2;
                Ctl<NumericUpDown>(f, "numCopy1").Value = 3;
                Ctl<NumericUpDown>(f, "numCopy2").Value = 1;
                Ctl<CheckBox>(f, "chkDisableCut2").Checked = true;
                Ctl<Button>(f, "btn_spremi").PerformClick();
            }
            // A second form, built after the first is disposed, can only show these values by
            // reading what the first one saved.
            using (PRN_CONFIG f = Shown())
            {
                Assert.Equal("RACUN", Ctl<TextBox>(f, "tb_naziv").Text);
                Assert.Equal("STAR KITCHEN", Ctl<ComboBox>(f, "cb_driver").Text);
                Assert.Equal("1250->1250", Ctl<ComboBox>(f, "cb_code").Text);
                Assert.Equal("FILE", Ctl<TextBox>(f, "tb_printer_port").Text);
                Assert.Equal(new decimal[] { 7, -1, 2, 3, 1 },
                    new[] { "num_left", "num_cut", "num_skip", "numCopy1", "numCopy2" }.Select(n => Ctl<NumericUpDown>(f, n).Value));
                Assert.False(Ctl<CheckBox>(f, "chkDisableCut1").Checked);
                Assert.True(Ctl<CheckBox>(f, "chkDisableCut2").Checked);
            }
        }

        [Fact]
        public void ArgumentPrintsTheCheckAddressOnSlotZero()
        {
            // The separate process reads its settings from the file, so slot 0 must be saved
            // there, not only set in this process's prpar.
            SaveRacun();
            using (Process p = StartApp("20240131_0930;" + ZKI + ";" + JIR + ";1250"))
            {
                Assert.True(p.WaitForExit(60000));
                Assert.Equal(0, p.ExitCode);
            }
            Assert.Equal("https://porezna.gov.hr/rn?jir=" + JIR + "&datv=20240131_0930&izn=1250", PrintedCode());

            // Removing the earlier print makes PrintedCode wait for the second job instead of
            // reading the first one again.
            File.Delete(Racun);
            using (Process p = StartApp("20240131_0930;" + ZKI + ";" + JIR.Substring(1) + ";1250"))
            {
                Assert.True(p.WaitForExit(60000));
            }
            Assert.Equal("https://porezna.gov.hr/rn?zki=" + ZKI + "&datv=20240131_0930&izn=1250", PrintedCode());
        }

        [Fact]
        public void ArgumentWithAShortZkiIsLoggedAndNothingPrinted()
        {
            SaveRacun();
            using (Process p = StartApp("20240131_0930;" + ZKI.Substring(1) + ";" + JIR + ";1250"))
            {
                // Polls up to 600 times 100 ms, 60 s, for the log, waits one more second so any
                // print would have started, then kills the process rather than waiting for it to
                // exit.
                for (int i = 0; i < 600 && !File.Exists(Log); i++) { Thread.Sleep(100); }
                Thread.Sleep(1000);
                p.Kill();
            }
            Assert.Contains("ERROR PARAMETAR: ZKI mora biti 32 znaka - " + ZKI.Substring(1), File.ReadAllText(Log));
            Assert.False(File.Exists(Racun));
        }

        [Fact]
        public void TestButtonPrintsTheQrAddress()
        {
            using (PRN_CONFIG f = Shown())
            {
                Ctl<TextBox>(f, "tb_naziv").Text = "RACUN";
                Ctl<Button>(f, "btn_test").PerformClick();
            }
            Assert.Equal("https://porezna.gov.hr/rn", PrintedCode());
        }

        [Fact]
        public void PrintingFailsWithoutAPrinter()
        {
            // The constructor leaves slot 0 null, and the second printer name does not exist, so
            // each call fails and logs one line, two in all.
            Assert.False(PrintServices.PrintQrCodeOnly("20240131_0930", ZKI, JIR, "1250"));
            Assert.False(PrintServices.PrintTest(Racun0("NO_SUCH_PRINTER")));
            Assert.Equal(2, File.ReadAllLines(Log).Length);
        }

        [Fact]
        public void PrinterNameListsRacunAndLeavingTheListTakesIt()
        {
            using (PRN_CONFIG f = Shown())
            {
                Ctl<Button>(f, "btnPrintTo").PerformClick();
                ComboBox list = Ctl<ComboBox>(f, "cmb_printers");
                Assert.Contains("RACUN", list.Items.Cast<string>());
                list.SelectedItem = "RACUN";
                // The handler is private, so it is reached by reflection.
                typeof(PRN_CONFIG).GetMethod("cmb_printers_Leave", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(f, new object[] { list, EventArgs.Empty });
                Assert.Equal("RACUN", Ctl<TextBox>(f, "tb_naziv").Text);
            }
        }

        [Fact]
        public void GlobalParamsSpremiSavesAddressAndSize()
        {
            using (GLOBAL_PARAMS g = new GLOBAL_PARAMS())
            {
                g.Show();
                Assert.Equal("https://porezna.gov.hr/rn", Ctl<TextBox>(g, "tb_qr_url").Text);
                Ctl<TextBox>(g, "tb_qr_url").Text = "https://example.test/rn";
                Ctl<NumericUpDown>(g, "num_qr_size").Value = 45;
                Ctl<Button>(g, "btn_spremi").PerformClick();
            }
            prpar.szQrUrl = "";
            // Loading resets the address to the default first, so these asserts pass only if the
            // saved values replace it.
            new InitServices().LoadManualPrinterParams();
            Assert.Equal("https://example.test/rn", prpar.szQrUrl);
            Assert.Equal(45, prpar.iQrSize);
        }

        static PRN_CONFIG Shown()
        {
            PRN_CONFIG f = new PRN_CONFIG();
            f.Show();
            Application.DoEvents();
            return f;
        }

        static T Ctl<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; Single throws when the name is missing or found twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static PrinterModel Racun0(string name)
        {
            // Arguments follow the constructor's order: slot 0, the given name, zero margins, cuts
            // and copies, a wait of 4.
            return new PrinterModel(0, name, "Epson TM-T88", "1250->852", "FILE", true, true, 0, 0, 4, 0, 0, 0, false, false, false);
        }

        static void SaveRacun()
        {
            prpar.Printers[0] = Racun0("RACUN");
            InitServices.SaveSettings();
        }

        static Process StartApp(string arg)
        {
            // Both paths are quoted so a folder or argument holding spaces stays one argument.
            return Process.Start(new ProcessStartInfo("mono", "\"" + Dir + "/Tprngqr.exe\" \"" + arg + "\"") { UseShellExecute = false });
        }

        static string Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // Only standard output is returned; it is read to the end before waiting so the
                // call returns once the tool exits.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Waits for RACUN's job to end, then reads back the QR code that it printed.
        /// </summary>
        static string PrintedCode()
        {
            // Up to 60 s, until the print file exists and lpstat lists no pending job for RACUN,
            // so the file is complete.
            for (int i = 0; i < 600 && (!File.Exists(Racun) || Run("lpstat", "-o RACUN") != ""); i++) { Thread.Sleep(100); }
            string png = Path.Combine(Dir, "RACUN.png");
            // Renders the PostScript to a 300 dpi grayscale PNG that zbarimg can scan.
            Run("gs", "-q -sDEVICE=pnggray -r300 -o " + png + " " + Racun);
            // --raw prints only the decoded text; Trim drops its trailing newline.
            return Run("zbarimg", "-q --raw " + png).Trim();
        }
    }
}
