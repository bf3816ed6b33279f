namespace Lanredor
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using LanredorPluginInterface.RCommon;
	using LanredorPluginInterface.RNumericImage;

	/// <summary>
	/// Zusammenfassung für RPictureBoxArea.
	/// </summary>
	public class RPictureBoxArea : PictureBox
	{
		/// <summary>
		/// The ControlMode of the RPictureBoxArea. The Mode determines if the
		/// Area is selected or is an optimization-area. 
		/// </summary>
		public enum RControlMode
		{
			Optimization,
			InputArea
		}

		/// <summary>
		/// The ControlState of the RPictureBoxArea. The State determines if the
		/// Area is selected correctly.
		/// </summary>
		public enum RControlState
		{
			None = 0,
			FirstPoint = 1,
			SecondPoint = 2
		}

		// Handle on the current Area
		private RArea mArea;

		// Handle on the current Area-Drawing Picture (User Mouse Input)
		private RArea mAreaSelected;

		// For setting the GridProperties
		private RControlGridArea mProperty;

		// For setting the ArrayProperties
		private RControlAreaArray mPropertyArray;

		// Current state of the area selection.
		private RControlState mState;

		// Current Mode of the Control
		private RControlMode mMode;

		// A reference to the displayed NumericImage
		public RNumericImageAbstract mImage;

		// Whether to show optimizations or not. Normal false.
		private bool mShowOptimization;

		// Whether to all optimization point or only the visible one.
		private bool mHoldGridProportions;

		// this is a state variable for not clear the input mask.
		private bool newState;

		// Optimizations for Drawing
		protected RAreaOptimizationArray mOptimizations;

		public void SetProperty (RControlGridArea nProperty)
		{
			mProperty = nProperty;
		}

		public void SetArrayProperty (RControlAreaArray nPropertyArray)
		{
			mPropertyArray = nPropertyArray;
		}

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RPictureBoxArea()
		{
			// Erforderlich für die Windows.Forms-Klassenstruktur.
			InitializeComponent();
			mArea = new RArea(-2.0, -1.0, 2.0, 1.0);
			mAreaSelected = new RArea(-2.0, -1.0, 2.0, 1.0);
			mImage = new RNumericImagePallete();		
			mState = RControlState.None; 
			newState = false;
			mMode = RControlMode.InputArea; 
		}

		/// <summary>
		/// Cycles None -&gt; FirstPoint -&gt; SecondPoint -&gt; None; 3 is the number of
		/// RControlState values.
		/// </summary>
		private void NextState()
		{
			// get next state.
			mState = (RControlState) (((int)mState + 1)%3);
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
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// RPictureBoxArea
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.MouseLeave += new System.EventHandler(this.RPictureBoxArea_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RPictureBoxArea_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RPictureBoxArea_MouseMove);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.RPictureBoxArea_Paint);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RPictureBoxArea_MouseUp);

			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		private void PropertyRefresh()
		{
			switch (mMode)
			{
				case RControlMode.Optimization:
					if (mPropertyArray != null) mPropertyArray.TotalRefresh();
					break;
				case RControlMode.InputArea:
					if (mProperty != null) mProperty.TotalRefresh();
					break;
			}


		}

		// This function doesnt work with pictureboxes. This is because of the
		// pictures which are moved to the right bottom corner when reduced.
		private RVector PictureToArea (RVector nVector)
		{
			// Maps a control pixel to area coordinates. With a 400 px wide control over the area
			// -2..2, the factor is 4/400 = 0.01, so pixel x 100 becomes 100*0.01 - 2 = -1.0.
			double factorWidth = mArea.Width/this.Width;
			double factorHeight = mArea.Height/this.Height;

			return new RVector(
				nVector.X*factorWidth + mArea.Left,
				nVector.Y*factorHeight + mArea.Top);
		}

		// this functions areas.
		private RVector AreaToPicture (RVector nVector)
		{
			// Inverse of PictureToArea. With the same numbers the factor is 400/4 = 100, so x -1.0
			// becomes (-1.0 + 2)*100 = 100 px.
			double factorWidth = this.Width/mArea.Width;
			double factorHeight = this.Height/mArea.Height;

			return new RVector(
				(nVector.X-mArea.Left)*factorWidth,
				(nVector.Y-mArea.Top)*factorHeight);
		}
		
		public void DrawArea (RArea nArea, Color mColor, bool Clear)
		{
			// Draws straight onto the control surface, so the next repaint loses it. The Paint
			// handler therefore redraws the selection. With Clear set, the image is redrawn first,
			// which erases earlier rectangles.
			Graphics g = this.CreateGraphics();
			Pen p = new Pen(mColor);
			
			if (Clear && mImage != null) mImage.DrawImage(g);			
			// Pixel coordinates are truncated to int here.
			if (nArea != null) g.DrawRectangle(p, (int)nArea.Left, (int)nArea.Top, (int)nArea.Width, (int)nArea.Height);
			p.Dispose();
			g.Dispose();
			
		}

		public void DrawSelected (bool force)
		{
			// The selection in pixel coordinates.
			RArea pictureArea = GetPictureCoord();

			// Paint passes force so the selection stays visible when no drag is running.
			if ((mState != RControlState.None) || force) 
			{
				// draw area only.                
				DrawArea(pictureArea, Color.Aqua, true);

				// Draw 4 small squares.                
				if (pictureArea != null)
				{
					Graphics g = this.CreateGraphics();
					Brush b = new SolidBrush(Color.Aqua);
					// 8x8 handles centred on each corner, hence the -4 offset.
					g.FillRectangle(b, (int)pictureArea.Left - 4, (int)pictureArea.Top - 4, 8, 8);
					g.FillRectangle(b, (int)pictureArea.Right - 4, (int)pictureArea.Top - 4, 8, 8);
					g.FillRectangle(b, (int)pictureArea.Left - 4, (int)pictureArea.Bottom - 4, 8, 8);
					g.FillRectangle(b, (int)pictureArea.Right - 4, (int)pictureArea.Bottom - 4, 8, 8);				
					b.Dispose();
					g.Dispose();
				}
			}

			// Drawn after DrawArea has cleared and redrawn the image, so the optimization frames
			// stay on top.
			if (mShowOptimization) DrawOptimizations();			
		}


		// Draws all current RArea-Optimizations Bevor Optimization they are only 1
		// Area. But you have an usefull visual representation.
		private void DrawOptimizations ()
		{
			// mOptimizations must be set through SetOptimizationArray before ShowOptimization is
			// turned on.
			int maxIndex = mOptimizations.GetMaxIndex();

			RArea tmpArea;
			for (int i=0;i<maxIndex;i++)
			{
				tmpArea = GetPictureCoord(mOptimizations[i]);
				// In Optimization mode the active entry is the one being dragged, and it is
				// already drawn in aqua as the selection.
				if (i == mOptimizations.Active) 
				{
					if (mMode != RControlMode.Optimization) DrawArea (tmpArea, Color.Gold, false);
				}
				else
					DrawArea (tmpArea, Color.Gold, false);
			}
		}

		public void ConvertAreaToPicture ()
		{
		}

		public RArea GetPictureCoord (RArea nArea)
		{
			if (nArea == null) return null;
			return new RArea(AreaToPicture(nArea.GetTopLeft()),	AreaToPicture(nArea.GetBottomRight()));
		}

		private RArea GetPictureCoord ()
		{			
			return GetPictureCoord(mAreaSelected);
		}

		private void RPictureBoxArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{			
			if (mState == RControlState.SecondPoint)
			{
				if (mMode == RControlMode.Optimization)
				{
					// In Optimization mode the drag edits the active optimization area itself.
					mAreaSelected = mOptimizations.GetActive();
				}
				if (mAreaSelected != null) mAreaSelected.SetBottomRight(PictureToArea(new RVector(e.X, e.Y)));
				DrawSelected(false);
			}			

		}

		private void RPictureBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{			
			// jump to next state after mouse has been relased. But not if we come from outside
			if (!newState)
			{
				// A press from None advances twice and then also sets the bottom-right corner.
				// Both corners start at the click point, and MouseMove stretches that zero-size
				// area.
				NextState();

				// ok we are going to the first point. this means we have deleted our area
				if (mState == RControlState.FirstPoint)
				{
					if (mMode == RControlMode.Optimization)
					{
						mAreaSelected = mOptimizations.GetActive();
					}
					if (mAreaSelected != null) mAreaSelected.SetTopLeft(PictureToArea(new RVector(e.X, e.Y)));
					
					// ok here comes a little reason: Sometimes a bug occures the first point will be set
					// but also the second one. I have no explanation. But this works.
					NextState();
				}
			}
			
			// only for action.
			if (mState == RControlState.SecondPoint)
			{
				if (mMode == RControlMode.Optimization)
				{
					mAreaSelected = mOptimizations.GetActive();
				}
				if (mAreaSelected != null) mAreaSelected.SetBottomRight(PictureToArea(new RVector(e.X, e.Y)));
			}
				
			DrawSelected(false);
			// Blocks further state changes until MouseUp or MouseLeave resets the flag.
			newState = true;
		}

		public void SetSelectedArea(RArea nArea)
		{
			if (nArea == null) 
			{
				MessageBox.Show("The Area is null", "Error", MessageBoxButtons.OK);
			}
			// A null area is still stored. Drawing and the mouse handlers skip a null selection.
			mAreaSelected = nArea;
		}
		
		public void SetNumericImage (RNumericImageAbstract nImage)
		{
			mImage = nImage;
		}

		public void ChangeAreaToSelectedArea()
		{
			// In Optimization mode the displayed region is left unchanged.
			if (mMode == RControlMode.InputArea) mArea.Copy(mAreaSelected);
		}

		public RControlMode Mode
		{
			get { return (mMode); }
			set 
			{ 
				// Changing the mode abandons any selection in progress.
				mState = RControlState.None;
				mMode = value; 
			}
		}

		public void SetOptimizationArray (RAreaOptimizationArray nOptimizations)
		{
			mOptimizations = nOptimizations;
		}

		public bool ShowOptimization
		{
			get { return (mShowOptimization); }
			set { mShowOptimization = value; }
		}

		public bool HoldGridProportions
		{
			get { return (mHoldGridProportions); }
			set { mHoldGridProportions = value; }
		}

		private void RPictureBoxArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			newState = false;
			// Ends the drag; the next press starts a new rectangle.
			mState = RControlState.None;
		}

		private void RPictureBoxArea_MouseLeave(object sender, System.EventArgs e)
		{
			// Ends the drag so it does not resume when the mouse re-enters the control.
			mState = RControlState.None;
			newState = false;
		}

		private void RPictureBoxArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Restores the image and the selection, which were drawn outside the paint cycle.
			DrawSelected(true);
		}

	}
}
