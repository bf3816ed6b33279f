using System;
using System.Windows.Forms;
using LanredorPluginInterface.RCommon;

namespace Lanredor
{
	/// <summary>
	/// Lists the areas of an optimization array. The selected area is the Active one and its
	/// values are edited in the property grid; New adds an area for the user to draw.
	/// </summary>
	public class RControlAreaArray : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListBox listBoxAreas;
		private System.Windows.Forms.PropertyGrid propertyGridArea;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button buttonNew;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private RAreaOptimizationArray mArray;

		/// <summary>
		/// Raised after New has added an area and made it Active.
		/// </summary>
		public event NewOptimizationEventHandler NewOptimization;

		public RControlAreaArray()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listBoxAreas = new System.Windows.Forms.ListBox();
			this.propertyGridArea = new System.Windows.Forms.PropertyGrid();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonNew = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBoxAreas
			// 
			this.listBoxAreas.Dock = System.Windows.Forms.DockStyle.Top;
			this.listBoxAreas.Location = new System.Drawing.Point(0, 0);
			this.listBoxAreas.Name = "listBoxAreas";
			this.listBoxAreas.Size = new System.Drawing.Size(240, 160);
			this.listBoxAreas.TabIndex = 0;
			this.listBoxAreas.SelectedIndexChanged += new System.EventHandler(this.listBoxAreas_SelectedIndexChanged);
			// 
			// propertyGridArea
			// 
			this.propertyGridArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridArea.HelpVisible = false;
			this.propertyGridArea.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridArea.Location = new System.Drawing.Point(0, 160);
			this.propertyGridArea.Name = "propertyGridArea";
			this.propertyGridArea.Size = new System.Drawing.Size(240, 160);
			this.propertyGridArea.TabIndex = 1;
			this.propertyGridArea.ToolbarVisible = false;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonNew);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 320);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(240, 40);
			this.panelButtons.TabIndex = 2;
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(46, 6);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(137, 27);
			this.buttonNew.TabIndex = 0;
			this.buttonNew.Text = "New";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// RControlAreaArray
			// 
			this.Controls.Add(this.propertyGridArea);
			this.Controls.Add(this.listBoxAreas);
			this.Controls.Add(this.panelButtons);
			this.Name = "RControlAreaArray";
			this.Size = new System.Drawing.Size(240, 360);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public void SetArray(RAreaOptimizationArray nArray)
		{
			mArray = nArray;
			TotalRefresh();
		}

		/// <summary>
		/// Re-reads the list of areas and the values of the active one.
		/// </summary>
		public void TotalRefresh()
		{
			listBoxAreas.Items.Clear();
			for (int i = 0; i < mArray.GetMaxIndex(); i++)
				listBoxAreas.Items.Add("Area " + i);
			listBoxAreas.SelectedIndex = mArray.Active;
			propertyGridArea.SelectedObject = mArray.GetActive();
			propertyGridArea.Refresh();
		}

		private void listBoxAreas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listBoxAreas.SelectedIndex < 0)
				return;
			mArray.Active = listBoxAreas.SelectedIndex;
			propertyGridArea.SelectedObject = mArray.GetActive();
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			mArray.NewArea();
			TotalRefresh();
			if (NewOptimization != null)
				NewOptimization();
		}
	}
}
