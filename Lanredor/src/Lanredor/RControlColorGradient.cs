/*
 * Tool window over the MarkerList handed to SetMarkers: the list box shows the markers, the
 * property grid edits the selected one, and the top panel paints the whole gradient one column per
 * pixel. SetMarkers must come before Add or Remove, which use the list without a null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Inferno.Utilities;

namespace Lanredor
{
	/// <summary>
	/// Edits a gradient in place: each marker's colour and position, adding and removing a
	/// marker, and the Function. Every change raises UpdatePalette(true).
	/// </summary>
	public class RControlColorGradient : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelPreview;
		private System.Windows.Forms.ListBox listBoxMarkers;
		private System.Windows.Forms.PropertyGrid propertyGridMarker;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Label labelFunction;
		private System.Windows.Forms.ComboBox comboBoxFunction;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;

		private MarkerList mMarkers;

		/// <summary>
		/// Raised after every change, so the pictures redraw in the new colours.
		/// </summary>
		public event UpdatePaletteEventHandler UpdatePalette;

		public RControlColorGradient()
		{
			InitializeComponent();
			// The combo holds the enum names as strings, and its handler parses the chosen name
			// back with Enum.Parse, so the items must match the enum.
			comboBoxFunction.Items.AddRange(Enum.GetNames(typeof(MarkerList.RFunctions)));
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.panelPreview = new System.Windows.Forms.Panel();
			this.listBoxMarkers = new System.Windows.Forms.ListBox();
			this.propertyGridMarker = new System.Windows.Forms.PropertyGrid();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.labelFunction = new System.Windows.Forms.Label();
			this.comboBoxFunction = new System.Windows.Forms.ComboBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPreview
			// 
			this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelPreview.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPreview.Location = new System.Drawing.Point(0, 0);
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Size = new System.Drawing.Size(300, 32);
			this.panelPreview.TabIndex = 0;
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
			// 
			// listBoxMarkers
			// 
			this.listBoxMarkers.Dock = System.Windows.Forms.DockStyle.Left;
			this.listBoxMarkers.Location = new System.Drawing.Point(0, 32);
			this.listBoxMarkers.Name = "listBoxMarkers";
			this.listBoxMarkers.Size = new System.Drawing.Size(120, 188);
			this.listBoxMarkers.TabIndex = 1;
			this.listBoxMarkers.SelectedIndexChanged += new System.EventHandler(this.listBoxMarkers_SelectedIndexChanged);
			// 
			// propertyGridMarker
			// 
			this.propertyGridMarker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridMarker.HelpVisible = false;
			this.propertyGridMarker.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridMarker.Location = new System.Drawing.Point(120, 32);
			this.propertyGridMarker.Name = "propertyGridMarker";
			this.propertyGridMarker.Size = new System.Drawing.Size(180, 188);
			this.propertyGridMarker.TabIndex = 2;
			this.propertyGridMarker.ToolbarVisible = false;
			this.propertyGridMarker.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridMarker_PropertyValueChanged);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.labelFunction);
			this.panelButtons.Controls.Add(this.comboBoxFunction);
			this.panelButtons.Controls.Add(this.buttonAdd);
			this.panelButtons.Controls.Add(this.buttonRemove);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 220);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(300, 70);
			this.panelButtons.TabIndex = 3;
			// 
			// labelFunction
			// 
			this.labelFunction.Location = new System.Drawing.Point(8, 10);
			this.labelFunction.Name = "labelFunction";
			this.labelFunction.Size = new System.Drawing.Size(60, 16);
			this.labelFunction.TabIndex = 0;
			this.labelFunction.Text = "Function";
			// 
			// comboBoxFunction
			// 
			this.comboBoxFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFunction.Location = new System.Drawing.Point(72, 7);
			this.comboBoxFunction.Name = "comboBoxFunction";
			this.comboBoxFunction.Size = new System.Drawing.Size(150, 21);
			this.comboBoxFunction.TabIndex = 1;
			this.comboBoxFunction.SelectedIndexChanged += new System.EventHandler(this.comboBoxFunction_SelectedIndexChanged);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(8, 38);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(100, 25);
			this.buttonAdd.TabIndex = 2;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(122, 38);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(100, 25);
			this.buttonRemove.TabIndex = 3;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// RControlColorGradient
			// 
			this.ClientSize = new System.Drawing.Size(300, 290);
			this.Controls.Add(this.propertyGridMarker);
			this.Controls.Add(this.listBoxMarkers);
			this.Controls.Add(this.panelPreview);
			this.Controls.Add(this.panelButtons);
			this.Name = "RControlColorGradient";
			this.Text = "Gradient";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public void SetMarkers(MarkerList nMarkers)
		{
			mMarkers = nMarkers;
			// This is set after mMarkers, so the SelectedIndexChanged it fires finds the same
			// Function and raises no UpdatePalette.
			comboBoxFunction.SelectedItem = mMarkers.Function.ToString();
			FillList(0);
		}

		private void FillList(int Selected)
		{
			listBoxMarkers.Items.Clear();
			foreach (MarkerList.Marker m in mMarkers)
				listBoxMarkers.Items.Add(m);
			// Math.Min keeps the selection in range after a removal: removing the last of three
			// markers passes 2, and index 1 is selected. An empty list gives -1, which means no
			// selection.
			listBoxMarkers.SelectedIndex = Math.Min(Selected, mMarkers.Count - 1);
			propertyGridMarker.SelectedObject = listBoxMarkers.SelectedItem;
			panelPreview.Invalidate();
		}

		private void Changed()
		{
			panelPreview.Invalidate();
			if (UpdatePalette != null)
				UpdatePalette(true);
		}

		private void listBoxMarkers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			propertyGridMarker.SelectedObject = listBoxMarkers.SelectedItem;
		}

		private void propertyGridMarker_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// The list is rebuilt because each item's text comes from Marker.ToString and has to
			// show the position and colour just edited.
			FillList(listBoxMarkers.SelectedIndex);
			Changed();
		}

		private void comboBoxFunction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			MarkerList.RFunctions l_Function = (MarkerList.RFunctions)Enum.Parse(typeof(MarkerList.RFunctions), (string)comboBoxFunction.SelectedItem);
			if (mMarkers == null || mMarkers.Function == l_Function)
				return;
			mMarkers.Function = l_Function;
			Changed();
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			mMarkers.Add(new MarkerList.Marker(0.5, Color.Gray));
			FillList(mMarkers.Count - 1);
			Changed();
		}

		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			int l_Index = listBoxMarkers.SelectedIndex;
			if (l_Index < 0)
				return;
			mMarkers.RemoveAt(l_Index);
			FillList(l_Index);
			Changed();
		}

		private void panelPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (mMarkers == null)
				return;
			int l_Width = panelPreview.ClientSize.Width;
			for (int x = 0; x < l_Width; x++)
			{
				// Column x maps to x/(width-1), so at width 300 column 0 is 0.0 and column 299 is
				// 1.0. Math.Max keeps a width of 1 from dividing by zero.
				using (Pen p = new Pen(mMarkers.GetColor((double)x / Math.Max(1, l_Width - 1))))
					e.Graphics.DrawLine(p, x, 0, x, panelPreview.ClientSize.Height);
			}
		}
	}
}
