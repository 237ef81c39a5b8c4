using System;
namespace Tprngqr
{
    partial class GLOBAL_PARAMS
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tb_qr_url = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.num_qr_size = new System.Windows.Forms.NumericUpDown();
            this.btn_spremi = new System.Windows.Forms.Button();
            this.btn_odustani = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_qr_size)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "QR address:";
            // 
            // tb_qr_url
            // 
            this.tb_qr_url.Location = new System.Drawing.Point(110, 15);
            this.tb_qr_url.Name = "tb_qr_url";
            this.tb_qr_url.Size = new System.Drawing.Size(255, 20);
            this.tb_qr_url.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "QR size (mm):";
            // 
            // num_qr_size
            // 
            this.num_qr_size.Location = new System.Drawing.Point(110, 47);
            this.num_qr_size.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.num_qr_size.Name = "num_qr_size";
            this.num_qr_size.Size = new System.Drawing.Size(51, 20);
            this.num_qr_size.TabIndex = 3;
            this.num_qr_size.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // btn_spremi
            // 
            this.btn_spremi.Location = new System.Drawing.Point(135, 85);
            this.btn_spremi.Name = "btn_spremi";
            this.btn_spremi.Size = new System.Drawing.Size(110, 23);
            this.btn_spremi.TabIndex = 4;
            this.btn_spremi.Text = "Spremi";
            this.btn_spremi.UseVisualStyleBackColor = true;
            this.btn_spremi.Click += new System.EventHandler(this.btn_spremi_Click);
            // 
            // btn_odustani
            // 
            this.btn_odustani.Location = new System.Drawing.Point(255, 85);
            this.btn_odustani.Name = "btn_odustani";
            this.btn_odustani.Size = new System.Drawing.Size(110, 23);
            this.btn_odustani.TabIndex = 5;
            this.btn_odustani.Text = "Odustani";
            this.btn_odustani.UseVisualStyleBackColor = true;
            this.btn_odustani.Click += new System.EventHandler(this.btn_odustani_Click);
            // 
            // GLOBAL_PARAMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 120);
            this.Controls.Add(this.btn_odustani);
            this.Controls.Add(this.btn_spremi);
            this.Controls.Add(this.num_qr_size);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_qr_url);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GLOBAL_PARAMS";
            this.Text = "Global Params";
            this.Load += new System.EventHandler(this.GLOBAL_PARAMS_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_qr_size)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_qr_url;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown num_qr_size;
        private System.Windows.Forms.Button btn_spremi;
        private System.Windows.Forms.Button btn_odustani;
    }
}
