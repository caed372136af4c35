using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PZS_proj
{
	/// <summary>
	/// Statistika: shows the most used fix.
	/// </summary>
	public class FormStat : System.Windows.Forms.Form
	{
        public System.Windows.Forms.RichTextBox vystup;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public FormStat()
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
            this.vystup = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // vystup
            // 
            this.vystup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vystup.Location = new System.Drawing.Point(0, 0);
            this.vystup.Multiline = true;
            this.vystup.Name = "vystup";
            this.vystup.ReadOnly = true;
            this.vystup.Size = new System.Drawing.Size(440, 240);
            this.vystup.TabIndex = 0;
            this.vystup.Text = "";
            // 
            // FormStat
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 240);
            this.Controls.Add(this.vystup);
            this.Name = "FormStat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Statistika";
            this.ResumeLayout(false);
        }
        #endregion
	}
}
