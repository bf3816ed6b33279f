/*
 * A user control that fills itself with a docked panel holding a PropertyGrid, through which an
 * RGridArea is shown and edited. Setting GridArea stores the object and hands it to the grid as
 * its selected object, while TotalRefresh repaints both the control and the grid.
 */
namespace Lanredor
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using LanredorPluginInterface.RCommon;

	/// <summary>
	/// Zusammenfassung für RControlGridArea.
	/// </summary>
	public class RControlGridArea : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelPropertyHolder;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		
		
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// holds all grid information.
		protected RGridArea mGridArea;

		public RControlGridArea()
		{
			// Erforderlich für die Windows.Forms-Klassenstruktur.
			InitializeComponent();
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelPropertyHolder = new System.Windows.Forms.Panel();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.panelPropertyHolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPropertyHolder
			// 
			this.panelPropertyHolder.Controls.Add(this.propertyGrid1);
			this.panelPropertyHolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPropertyHolder.Location = new System.Drawing.Point(0, 0);
			this.panelPropertyHolder.Name = "panelPropertyHolder";
			this.panelPropertyHolder.Size = new System.Drawing.Size(240, 360);
			this.panelPropertyHolder.TabIndex = 0;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(240, 360);
			this.propertyGrid1.TabIndex = 0;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// RControlGridArea
			// 
			this.Controls.Add(this.panelPropertyHolder);
			this.Name = "RControlGridArea";
			this.Size = new System.Drawing.Size(240, 360);
			this.panelPropertyHolder.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public RGridArea GridArea
		{
			get { return (mGridArea); }
			set 
			{
				mGridArea = value;
				// Passing null leaves the grid empty, and any other object is listed with its
				// public properties for editing.
				propertyGrid1.SelectedObject = mGridArea; 
			}
		}

		public void TotalRefresh ()
		{
			this.Refresh();
			if (propertyGrid1 != null) propertyGrid1.Refresh();
		}

	}
}
