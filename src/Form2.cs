/*
 * Collects a new outage in a fixed-size dialog: start and end date, a location, a reason and the
 * affected text. The input controls are public, and cb_lokacia is a pick-only drop-down list that
 * gets no items here. OK sets OKpressed and closes only when both date boxes parse; otherwise a
 * message appears and the dialog stays open. Zrusit closes without setting the flag, so after
 * ShowDialog returns the caller tells the two outcomes apart by OKpressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PZS_proj
{
	/// <summary>
	/// Pridaj poruchu: the dialog for a new outage.
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set to true only by a successful OK; nothing in this class sets it back to false.
        /// </summary>
        public bool OKpressed;
        public System.Windows.Forms.TextBox tb_od;
        public System.Windows.Forms.TextBox tb_do;
        public System.Windows.Forms.ComboBox cb_lokacia;
        public System.Windows.Forms.TextBox tb_dovod;
        public System.Windows.Forms.TextBox tb_ovplyvnuje;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnZrusit;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public Form2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_od = new System.Windows.Forms.TextBox();
            this.tb_do = new System.Windows.Forms.TextBox();
            this.cb_lokacia = new System.Windows.Forms.ComboBox();
            this.tb_dovod = new System.Windows.Forms.TextBox();
            this.tb_ovplyvnuje = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnZrusit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.Text = "Platnost od";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.Text = "Platnost do";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.Text = "Lokacia";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.Text = "Dovod";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.Text = "Ovplyvnuje";
            // 
            // tb_od
            // 
            this.tb_od.Location = new System.Drawing.Point(104, 8);
            this.tb_od.Name = "tb_od";
            this.tb_od.Size = new System.Drawing.Size(272, 20);
            this.tb_od.TabIndex = 0;
            // 
            // tb_do
            // 
            this.tb_do.Location = new System.Drawing.Point(104, 40);
            this.tb_do.Name = "tb_do";
            this.tb_do.Size = new System.Drawing.Size(272, 20);
            this.tb_do.TabIndex = 1;
            // 
            // cb_lokacia
            // 
            this.cb_lokacia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_lokacia.Location = new System.Drawing.Point(104, 72);
            this.cb_lokacia.Name = "cb_lokacia";
            this.cb_lokacia.Size = new System.Drawing.Size(272, 21);
            this.cb_lokacia.TabIndex = 2;
            // 
            // tb_dovod
            // 
            this.tb_dovod.Location = new System.Drawing.Point(104, 104);
            this.tb_dovod.Name = "tb_dovod";
            this.tb_dovod.Size = new System.Drawing.Size(272, 20);
            this.tb_dovod.TabIndex = 3;
            // 
            // tb_ovplyvnuje
            // 
            this.tb_ovplyvnuje.Location = new System.Drawing.Point(104, 136);
            this.tb_ovplyvnuje.Name = "tb_ovplyvnuje";
            this.tb_ovplyvnuje.Size = new System.Drawing.Size(272, 20);
            this.tb_ovplyvnuje.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 168);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnZrusit
            // 
            this.btnZrusit.Location = new System.Drawing.Point(200, 168);
            this.btnZrusit.Name = "btnZrusit";
            this.btnZrusit.Size = new System.Drawing.Size(80, 23);
            this.btnZrusit.TabIndex = 6;
            this.btnZrusit.Text = "Zrusit";
            this.btnZrusit.Click += new System.EventHandler(this.btnZrusit_Click);
            // 
            // Form2
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnZrusit;
            this.ClientSize = new System.Drawing.Size(384, 199);
            this.Controls.Add(this.btnZrusit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tb_ovplyvnuje);
            this.Controls.Add(this.tb_dovod);
            this.Controls.Add(this.cb_lokacia);
            this.Controls.Add(this.tb_do);
            this.Controls.Add(this.tb_od);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pridaj poruchu";
            this.ResumeLayout(false);
        }
        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Form1 reads both dates back with DateTime.Parse; the dialog stays open until it can.
            DateTime lDatum;
            // Parsing uses the current culture and the parsed value is discarded. If tb_od fails,
            // tb_do is not checked. Text such as "zajtra" fails here.
            if(!DateTime.TryParse(tb_od.Text, out lDatum) || !DateTime.TryParse(tb_do.Text, out lDatum))
            {
                MessageBox.Show(this, "Prosim vpiste platny datum!", this.Text);
                return;
            }
            // The flag is set before Close, so it is already true when the caller's ShowDialog
            // returns.
            OKpressed = true;
            this.Close();
        }

        private void btnZrusit_Click(object sender, System.EventArgs e)
        {
            // Also reached through Escape, because this button is the CancelButton. OKpressed
            // keeps whatever value it already had.
            this.Close();
        }
	}
}
