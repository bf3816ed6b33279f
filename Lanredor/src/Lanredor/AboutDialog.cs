/*
 * A fixed-size About box centred on its parent; OK or Enter closes it with DialogResult OK.
 */
using System.Windows.Forms;

namespace Lanredor
{
	/// <summary>
	/// Help > About: the program's name and an OK button.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Button buttonOk;

		public AboutDialog()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelName.Location = new System.Drawing.Point(12, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(260, 40);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Lanredor - fractal explorer";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(104, 64);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 25);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.ClientSize = new System.Drawing.Size(284, 101);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Lanredor";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Close also ends a modeless showing, where the button's DialogResult alone would not.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
