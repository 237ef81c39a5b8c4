using System;
using System.Windows.Forms;

namespace Tprngqr
{
    /// <summary>
    /// Globalni parametri ispisa: the QR code's address and printed side, which no printer slot holds.
    /// </summary>
    public partial class GLOBAL_PARAMS : Form
    {
        public GLOBAL_PARAMS()
        {
            InitializeComponent();
        }

        private void GLOBAL_PARAMS_Load(object sender, EventArgs e)
        {
            tb_qr_url.Text = prpar.szQrUrl;
            num_qr_size.Value = prpar.iQrSize;
        }

        private void btn_spremi_Click(object sender, EventArgs e)
        {
            prpar.szQrUrl = tb_qr_url.Text;
            prpar.iQrSize = (int)num_qr_size.Value;

            InitServices.SaveSettings();
            this.Close();
        }

        private void btn_odustani_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
