/*
 * Lets the operator pick an employee from the passed list, shown in file order as number and name,
 * with the first row preselected. List rows and zamestnanci rows share indices, so OK maps the
 * selected row back to that employee's first field, parses it leniently into oper_id and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PZS_proj
{
	/// <summary>
	/// Chooses the operator from the employee list.
	/// </summary>
	public class SelOper : System.Windows.Forms.Form
	{
        /// <summary>
        /// 0 until OK is clicked, and also 0 when the chosen staff number does not parse.
        /// </summary>
        public int oper_id;
        private KBS.TZoznamZamestnancov zoznam;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public SelOper(KBS.TZoznamZamestnancov zoznam_zamestnancov)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            zoznam = zoznam_zamestnancov;
            foreach(string[] lZam in zoznam.zamestnanci)
                listBox1.Items.Add(lZam[0]+" - "+lZam[1]);
            // Preselecting keeps SelectedIndex from being -1 when OK is pressed on a non-empty
            // list.
            if(listBox1.Items.Count>0)
                listBox1.SelectedIndex = 0;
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(8, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(272, 160);
            this.listBox1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SelOper
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(288, 207);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelOper";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vyber operatora";
            this.ResumeLayout(false);
        }
        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex indexes zamestnanci directly, which works because the rows were added
            // in that same order.
            oper_id = zoznam.StrToInt(zoznam.zamestnanci[listBox1.SelectedIndex][0]);
            this.Close();
        }
	}
}
