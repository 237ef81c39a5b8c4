/*
 * Edits the settings of one numbered printer slot or, when the program is started with arguments,
 * prints a QR code and exits without showing the form. On Load, InitializePrinter fills the
 * controls from prpar.Printers at the slot chosen in cb_printer. It then forces some fixed values,
 * checks that QRCoder.dll exists, and handles any semicolon-separated arguments. Spremi and Test
 * both call SetDfltParams and then build a PrinterModel from the current controls. Spremi stores
 * it in its slot and saves the settings, while Test prints it without storing it. "Printer name"
 * fills cmb_printers with the installed print queues, and leaving that box copies its text into
 * tb_naziv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Printing;

namespace Tprngqr
{
    public partial class PRN_CONFIG : Form
    {
        /// <summary>
        /// The model last loaded for the selected slot; when it is null the controls are reset to
        /// defaults instead.
        /// </summary>
        PrinterModel pr;
        /// <summary>
        /// aDriver and aCode must hold the same strings as the items of cb_driver and cb_code,
        /// because InitializePrinter turns a stored string into a SelectedIndex by its position
        /// here. A stored value that is not found leaves the current selection unchanged.
        /// </summary>
        string[] aDriver = new string[] { "Epson TM-T88", "STAR KITCHEN" };
        string[] aCode = new string[] { "1250->852", "1250->437", "1250->csdz", "1250->1250" };

        public PRN_CONFIG()
        {
            InitializeComponent();
        }

        private void PRN_CONFIG_Load(object sender, EventArgs e)
        {
            this.Text = "QR code print generator --> Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Runs before the forced values below, so num_wait shows 4 and cb_upper and cb_raw
            // show checked and disabled whatever the stored slot holds.
            InitializePrinter();
            
            lblPreview.Text = "If share printer before name need add host --> \\\\host\\PrinterName";
            num_wait.Value = 4;
            cb_upper.Checked = true;
            cb_upper.Enabled = false;
            cb_raw.Checked = true;
            cb_raw.Enabled = false;
            cmb_printers.Hide();

            // Environment.Exit(0) ends the process with exit code 0 on this failure as well as on
            // success.
            string strqr = prpar.sDirApp + "\\QRCoder.dll";
            if (!File.Exists(strqr))
            {
                MessageBox.Show("ERROR DLL FILE " + strqr + "NOT EXIST ?");
                Environment.Exit(0);
            }

            //---parametri aplikacije
            if (prpar.argsdata != null)
            {
                string sDATUM = "";
                string sZKI = "";
                string sJIR = "";
                string sTOTAL = "";

                // Fields after the fourth are ignored, and fewer than four fields ends the
                // process.
                string[] aArgs = prpar.argsdata.Split(new char[] { ';' });

                if (aArgs.Length < 4)
                {
                    Utilities.TrcLogError("Tprngqr", "ERROR APP PARAMETRI: yyyyMMdd_HHmm;ZKI;JIR;IZNOS - " + prpar.argsdata);
                    MessageBox.Show("ERROR APP PARAMETRI: yyyyMMdd_HHmm;ZKI;JIR;IZNOS");
                    Environment.Exit(0);
                }
                
                sDATUM = aArgs[0].Trim();
                // Only the length is checked: any 13 characters pass, not just the yyyyMMdd_HHmm
                // pattern.
                if (sDATUM.Length != 13)
                {
                    Utilities.TrcLogError("Tprngqr", "ERROR PARAMETAR: Datum i vrijeme: yyyyMMdd_HHmm - " + sDATUM);
                    MessageBox.Show("ERROR PARAMETAR: Datum i vrijeme: yyyyMMdd_HHmm?");
                    Environment.Exit(0);
                }
                
                sZKI = aArgs[1].Trim();
                if (sZKI.Length != 32)
                {
                    Utilities.TrcLogError("Tprngqr", "ERROR PARAMETAR: ZKI mora biti 32 znaka - " + sZKI);
                    MessageBox.Show("ERROR PARAMETAR: ZKI mora biti 32 znaka ?");
                    Environment.Exit(0);
                }
                
                sJIR = aArgs[2].Trim();
                // A JIR that is not exactly 36 characters is blanked rather than rejected, so
                // printing still goes ahead without it.
                if (sJIR.Length != 36)
                {
                    sJIR = "";
                }

                // Any non-empty value is accepted; its content is not checked here.
                sTOTAL = aArgs[3].Trim();
                if (sTOTAL.Length < 1)
                {
                    Utilities.TrcLogError("Tprngqr", "ERROR PARAMETAR: Total mora biti veći od 3 znaka - " + sTOTAL);
                    MessageBox.Show("ERROR PARAMETAR ZA IZNOS: mora imati najmanje 1 znaka ?");
                    Environment.Exit(0);
                }

                if (!PrintServices.PrintQrCodeOnly(sDATUM, sZKI, sJIR, sTOTAL))
                {
                    Utilities.TrcLogError("Tprngqr", "ERROR PARAMETAR: Kod podešavanja ispisa u grafičkom modu?");
                    MessageBox.Show("Ne mogu pronaći printer??");
                    Environment.Exit(0);                    
                }

                // Argument mode ends here even after a successful print, so the form is only shown
                // when no arguments were given.
                Environment.Exit(0);
            }
        }

        private void btn_odustani_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_spremi_Click(object sender, EventArgs e)
        {
            SetDfltParams();

            // The selected cb_printer index becomes iPosition and is used directly as the array
            // index on the next line.
            PrinterModel p = new PrinterModel(cb_printer.SelectedIndex, tb_naziv.Text, cb_driver.SelectedItem.ToString(),
                cb_code.SelectedItem.ToString(), tb_printer_port.Text, cb_upper.Checked, cb_raw.Checked, (int)num_left.Value,
                (int)num_cut.Value, (int)num_wait.Value, (int)num_skip.Value, (int)numCopy1.Value, (int)numCopy2.Value,
                chkDisableCut1.Checked, chkDisableCut2.Checked, false);

            // Replaces whatever model was in this slot.
            prpar.Printers[p.iPosition] = p;

            InitServices.SaveSettings();
        }

        private void btnGlobalParams_Click(object sender, EventArgs e)
        {
            GLOBAL_PARAMS glb = new GLOBAL_PARAMS();
            // Modal, so this handler waits until the dialog closes.
            glb.ShowDialog();
        }

        private void btn_test_Click(object sender, EventArgs e)
        {
            SetDfltParams();

            // Uses the unsaved values in the controls, so settings can be tried before Spremi
            // stores them.
            if (!PrintServices.PrintTest(new PrinterModel(cb_printer.SelectedIndex, tb_naziv.Text, cb_driver.SelectedItem.ToString(),
                cb_code.SelectedItem.ToString(), tb_printer_port.Text, cb_upper.Checked, cb_raw.Checked, (int)num_left.Value,
                (int)num_cut.Value, (int)num_wait.Value, (int)num_skip.Value, (int)numCopy1.Value, (int)numCopy2.Value, 
                chkDisableCut1.Checked,chkDisableCut2.Checked, false)))

            {
                MessageBox.Show("Ne mogu pronaći printer??");
            }
        }

        private void btnPrintTo_Click(object sender, EventArgs e)
        {
            cmb_printers.Show();
            // Cleared on every click so repeated clicks do not list the same queue twice.
            cmb_printers.Items.Clear();

            foreach (string p in InstalledPrinters)
            {
                cmb_printers.Items.Add(p);
            }
            if (cmb_printers.Items.Count > 0)
            {
                cmb_printers.SelectedIndex = 0;
            }
        }

        private void cmb_printers_Leave(object sender, EventArgs e)
        {
            // Copies the box text, whether picked or typed, so a shared printer can be entered by
            // hand as \\host\PrinterName.
            tb_naziv.Text = cmb_printers.Text;
            cmb_printers.Hide();
        }

        private void cmb_printers_MouseUp(object sender, MouseEventArgs e)
        {
            // Does the same as cmb_printers_Leave.
            tb_naziv.Text = cmb_printers.Text;
            cmb_printers.Hide();
        }

        //lista instaliranih printera
        private List<string> InstalledPrinters =>
            new LocalPrintServer().GetPrintQueues(new[]
            {
                EnumeratedPrintQueueTypes.Local,
                EnumeratedPrintQueueTypes.Connections
            }).Select(printer => printer.Name).ToList();

        /// <summary>
        /// Inicijalizacija printera UNUTAR forme
        /// </summary>
        private void InitializePrinter()
        {
            InitServices init = new InitServices();

            // Loads prpar.Printers before it is indexed below.
            init.LoadManualPrinterParams();

            //index 0 racun

            int index;
            // A negative index means nothing is selected yet. Slot 0 is the receipt printer and is
            // selected by default.
            // Setting SelectedIndex on cb_printer raises cb_printer_SelectedIndexChanged, which
            // calls this method again, this time with a valid index.
            if (cb_printer.SelectedIndex < 0) { cb_printer.SelectedIndex = 0; index = 0; } else { index = cb_printer.SelectedIndex; }

            // Because cb_printer lists the items 1 to 7, index runs from 0 to 6.
            pr = prpar.Printers[index];
            if (pr != null)
            {
                tb_naziv.Text = pr.GetNaziv();

                for (int i = 0; i < aDriver.Length; i++)
                {
                    if (aDriver[i] == pr.szDriver)
                    {
                        cb_driver.SelectedIndex = i;
                        break;
                    }
                }

                for (int i = 0; i < aCode.Length; i++)
                {
                    if (aCode[i] == pr.szKodnaStrana)
                    {
                        cb_code.SelectedIndex = i;
                        break;
                    }
                }

                tb_printer_port.Text = pr.szPort;

                // Each stored value must fit its control's range or the assignment throws
                // ArgumentOutOfRangeException. The ranges are num_left 0 to 100, num_cut -1 to
                // 100, num_skip 0 to 10 and both copy counts 0 to 7.
                num_left.Value = pr.iLeftMargin;
                num_cut.Value = pr.iSjekac;
                num_skip.Value = pr.iSkip;
                numCopy1.Value = pr.iCopy1;
                numCopy2.Value = pr.iCopy2;
                cb_raw.Checked = pr.bRaw;
                chkDisableCut1.Checked = pr.bDisableCut1;
                chkDisableCut2.Checked = pr.bDisableCut2;


            }
            else
            {
                tb_naziv.Text = "";
                // With no stored model, the first driver and the first code page are selected.
                cb_driver.SelectedIndex = 0;
                cb_code.SelectedIndex = 0;
                tb_printer_port.Text = "";
                cb_upper.Checked = true;
                cb_raw.Checked = true;
                num_left.Value = 0;
                num_cut.Value = 0;
                num_wait.Value = 4;
                num_skip.Value = 0;
                numCopy1.Value = 0;
                numCopy2.Value = 0;
                chkDisableCut1.Checked = false;
                chkDisableCut2.Checked = false;

            }
        }
        /// <summary>
        /// Promjena indexa combo boxa za odabir printera i ručna inicijalizacija parametara
        /// </summary>

        private void cb_printer_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializePrinter();
            // Only slot 0 has a role label; every other slot shows the error text.
            if (cb_printer.SelectedIndex == 0) { lblPrinter.Text = "RAČUN"; }
            else { lblPrinter.Text = "ERROR NIJE ODREĐEN"; }

            // Active is derived from the name: for example, an empty tb_naziv leaves chkAktivan
            // unchecked after the slot loads.
            if (string.IsNullOrEmpty(tb_naziv.Text)) { chkAktivan.Checked = false; }
            else { chkAktivan.Checked = true; }

        }

        private void SetDfltParams()
        {

            // Fills empty fields with defaults before a PrinterModel is built from them, and
            // forces raw and upper header on.
            if (String.IsNullOrEmpty(cb_driver.Text)) { cb_driver.Text = "Epson TM-T88"; }
            if (String.IsNullOrEmpty(cb_code.Text)) { cb_code.Text = "1250->852"; }
            // Because tb_printer_port is read-only, it is only empty when the loaded slot had no
            // port; "FILE" is then used.
            if (String.IsNullOrEmpty(tb_printer_port.Text)) { tb_printer_port.Text = "FILE"; }
            if (cb_raw.Checked == false) { cb_raw.Checked = true; }
            if (cb_upper.Checked == false) { cb_upper.Checked = true; }

        }
    }
}
