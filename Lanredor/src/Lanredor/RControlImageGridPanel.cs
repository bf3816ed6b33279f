/*
 * Shows a numeric image in an RPictureBoxAreaPanel centred over the control. A bottom bar holds a
 * checkbox that toggles optimisation display and a button that redraws. Callers hand in the image,
 * selected area, mode and optimisation array, and each is forwarded to the inner panel.
 * SetNumericImage resizes and centres the panel before passing the image on and redrawing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanredor
{
	public class RControlImageGridPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.CheckBox checkBoxChangeArea;
		private System.Windows.Forms.CheckBox checkBoxShowOptimizations;
		private System.Windows.Forms.Button buttonRefresh;
		
		public RPictureBoxAreaPanel rPictureBoxArea1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public RControlImageGridPanel()
		{

			// InitializeComponent creates the real panel, so nothing may use rPictureBoxArea1
			// before that call.
			rPictureBoxArea1 = null;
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.checkBoxShowOptimizations = new System.Windows.Forms.CheckBox();
			this.checkBoxChangeArea = new System.Windows.Forms.CheckBox();
			this.rPictureBoxArea1 = new Lanredor.RPictureBoxAreaPanel(this.components);
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.buttonRefresh);
			this.panelBottom.Controls.Add(this.checkBoxShowOptimizations);
			this.panelBottom.Controls.Add(this.checkBoxChangeArea);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 336);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(408, 32);
			this.panelBottom.TabIndex = 1;
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Location = new System.Drawing.Point(346, 6);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(60, 25);
			this.buttonRefresh.TabIndex = 2;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// checkBoxShowOptimizations
			// 
			this.checkBoxShowOptimizations.Location = new System.Drawing.Point(216, 8);
			this.checkBoxShowOptimizations.Name = "checkBoxShowOptimizations";
			this.checkBoxShowOptimizations.Size = new System.Drawing.Size(136, 16);
			this.checkBoxShowOptimizations.TabIndex = 1;
			this.checkBoxShowOptimizations.Text = "Show optimization";
			this.checkBoxShowOptimizations.CheckedChanged += new System.EventHandler(this.checkBoxShowOptimizations_CheckedChanged);
			// 
			// checkBoxChangeArea
			// 
			this.checkBoxChangeArea.Location = new System.Drawing.Point(32, 8);
			this.checkBoxChangeArea.Name = "checkBoxChangeArea";
			this.checkBoxChangeArea.Size = new System.Drawing.Size(144, 16);
			this.checkBoxChangeArea.TabIndex = 0;
			this.checkBoxChangeArea.Text = "Change area";
			this.checkBoxChangeArea.CheckedChanged += new System.EventHandler(this.checkBoxChangeArea_CheckedChanged);
			// 
			// rPictureBoxArea1
			// 
			this.rPictureBoxArea1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.rPictureBoxArea1.HoldGridProportions = false;
			this.rPictureBoxArea1.Location = new System.Drawing.Point(115, 128);
			this.rPictureBoxArea1.Mode = Lanredor.RPictureBoxAreaPanel.RControlMode.InputArea;
			this.rPictureBoxArea1.Name = "rPictureBoxArea1";
			this.rPictureBoxArea1.ShowOptimization = false;
			this.rPictureBoxArea1.Size = new System.Drawing.Size(200, 100);
			this.rPictureBoxArea1.TabIndex = 2;
			// 
			// RControlImageGridPanel
			// 
			this.Controls.Add(this.rPictureBoxArea1);
			this.Controls.Add(this.panelBottom);
			this.Name = "RControlImageGridPanel";
			this.Size = new System.Drawing.Size(408, 368);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private void SetImage()
		{
			// Centres against the whole control, bottom bar included: at the designer size
			// 408x368, a 200x100 image gets Left 104 and Top 134. An image larger than the control
			// gives negative offsets.
			int x = (this.Width - rPictureBoxArea1.Width)/2;
			int y = (this.Height - rPictureBoxArea1.Height)/2;
			
			rPictureBoxArea1.Top = y;
			rPictureBoxArea1.Left = x;
			
		}
		private void rPictureBoxArea1_Click(object sender, System.EventArgs e)
		{
		
		}

		public void SetNumericImage(LanredorPluginInterface.RNumericImage.RNumericImageAbstract nImage)
		{
			// The panel is sized to the image first so SetImage centres it by the new dimensions.
			rPictureBoxArea1.Width = nImage.Width;
			rPictureBoxArea1.Height = nImage.Height;
				
			SetImage();
			rPictureBoxArea1.SetNumericImage(nImage);
				
			RefreshImage();
		}


		private void checkBoxChangeArea_CheckedChanged(object sender, System.EventArgs e)
		{
	
		}

		public void SetSelectedArea(LanredorPluginInterface.RCommon.RArea nArea)
		{
			rPictureBoxArea1.SetSelectedArea(nArea);
		}

		public void SetMode(RPictureBoxAreaPanel.RControlMode nMode)
		{
			rPictureBoxArea1.Mode = nMode;
		}

		public void SetOptimization(LanredorPluginInterface.RCommon.RAreaOptimizationArray nOptimization)
		{
			rPictureBoxArea1.SetOptimizationArray(nOptimization);
		
		}

		private void checkBoxShowOptimizations_CheckedChanged(object sender, System.EventArgs e)
		{
			rPictureBoxArea1.ShowOptimization = checkBoxShowOptimizations.Checked;
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			rPictureBoxArea1.DrawSelected(true);
		}

		/// <summary>
		/// Does the same redraw as the Refresh button, DrawSelected(true), for callers outside the
		/// control.
		/// </summary>
		public void RefreshImage()
		{
			rPictureBoxArea1.DrawSelected(true);
		}

		private void rPictureBoxArea1_Click_1(object sender, System.EventArgs e)
		{
		}
	}
}
