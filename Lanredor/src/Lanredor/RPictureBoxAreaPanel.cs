/*
 * Shows a numeric image on a panel and lets the user drag a rectangle over it with the mouse.
 * mArea is the plane region the panel displays, and PictureToArea and AreaToPicture map between
 * panel pixels and that region. In InputArea mode the drag edits mAreaSelected; in Optimization
 * mode each mouse event first fetches the active area of the optimization array and edits that. A
 * press sets the top-left corner, and moves and further presses update the bottom-right corner.
 * Release or leaving the panel ends the drag, and release also refreshes the property grid that
 * belongs to the current mode.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using LanredorPluginInterface.RCommon;
using LanredorPluginInterface.RNumericImage;

namespace Lanredor
{
    public class RPictureBoxAreaPanel : Panel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseLeave += new System.EventHandler(this.RPictureBoxArea_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RPictureBoxArea_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RPictureBoxArea_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RPictureBoxArea_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RPictureBoxArea_Paint);
            this.ResumeLayout(false);
        }

        public RPictureBoxAreaPanel()
        {
            InitializeComponent();
            // The view and the selection both start at (-2,-1) to (2,1), and a new panel is in
            // InputArea mode with no drag under way.
            mArea = new RArea(-2.0, -1.0, 2.0, 1.0);
            mAreaSelected = new RArea(-2.0, -1.0, 2.0, 1.0);
            mImage = new RNumericImagePallete();
            mState = RControlState.None;
            newState = false;
            mMode = RControlMode.InputArea;
        }

        public RPictureBoxAreaPanel(System.ComponentModel.IContainer container):
        base()
        {
            mArea = new RArea(-2.0, -1.0, 2.0, 1.0);
            mAreaSelected = new RArea(-2.0, -1.0, 2.0, 1.0);
            mImage = new RNumericImagePallete();
            mState = RControlState.None;
            newState = false;
            mMode = RControlMode.InputArea;
            // Sets the same defaults as the plain constructor, then registers with the container
            // before the mouse and paint handlers are attached.
            container.Add(this);
            InitializeComponent();
        }
        /// <summary>
        /// PropertyRefresh updates this grid after a drag in InputArea mode, and mPropertyArray in
        /// Optimization mode; if the relevant one is null, nothing is refreshed.
        /// </summary>
        private RControlGridArea mProperty;
        private RControlAreaArray mPropertyArray;
        public void SetProperty(RControlGridArea nProperty)
        {
            mProperty = nProperty;
        }
        public void SetArrayProperty(RControlAreaArray nPropertyArray)
        {
            mPropertyArray = nPropertyArray;
        }
        RArea mArea;
        RArea mAreaSelected;
        public enum RControlState
        {
            None = 0,
            FirstPoint = 1,
            SecondPoint = 2
        }
        public enum RControlMode
        {
            Optimization = 0,
            InputArea = 1
        }
        RControlState mState;
        RControlMode mMode;

        private void NextState()
        {
            // Cycles None → FirstPoint → SecondPoint → None; the modulo wraps SecondPoint back to
            // None.
            mState = (RControlState)(((int)mState + 1) % 3);
        }

        private void PropertyRefresh()
        {
            switch (mMode)
            {
                case RControlMode.Optimization:
                    if (mPropertyArray != null)
                        mPropertyArray.TotalRefresh();
                    break;
                case RControlMode.InputArea:
                    if (mProperty != null)
                        mProperty.TotalRefresh();
                    break;
            }
        }

        private RVector PictureToArea(RVector nVector)
        {
            // With mArea 4 units wide, Left −2 and a panel 400 pixels wide, XRatio is 0.01, so
            // pixel x 100 maps to 100·0.01 − 2 = −1.
            double XRatio = mArea.Width / this.Width;
            double YRatio = mArea.Height / this.Height;
            return new RVector(nVector.X * XRatio + mArea.Left, nVector.Y * YRatio + mArea.Top);
        }

        private RVector AreaToPicture(RVector nVector)
        {
            // The inverse of PictureToArea: in the same example the plane x −1 maps back to pixel
            // 100.
            double XRatio = this.Width / mArea.Width;
            double YRatio = this.Height / mArea.Height;
            return new RVector((nVector.X - mArea.Left) * XRatio, (nVector.Y - mArea.Top) * YRatio);
        }

        public void DrawArea(RArea nArea, Color mColor, bool Clear)
        {
            // A new Graphics is created and disposed on each call, so drawing goes straight to the
            // screen outside the Paint cycle.
            Graphics g = this.CreateGraphics();
            Pen myPen = new Pen(mColor);
            // Repainting the image first erases any rectangle drawn earlier; with Clear false, the
            // outline is drawn over what is already shown.
            if (Clear && mImage != null)
            {
                mImage.DrawImage(g);
            }
            // Coordinates are truncated to whole pixels.
            if (nArea != null)
                g.DrawRectangle(myPen, (int)nArea.Left, (int)nArea.Top,
                    (int)nArea.Width, (int)nArea.Height);
            myPen.Dispose();
            g.Dispose();
        }

        public void DrawSelected(bool force)
        {
            RArea pictureArea = GetPictureCoord();
            // Outside a drag, the selection is drawn only on a forced call, such as from Paint.
            if (mState != RControlState.None || force)
            {
                DrawArea(pictureArea, Color.Aqua, true);
                if (pictureArea != null)
                {
                    Graphics g = this.CreateGraphics();
                    Brush b = new SolidBrush(Color.Aqua);
                    // Draws an 8×8 handle centred on each of the four corners.
                    g.FillRectangle(b, (int)pictureArea.Left - 4, (int)pictureArea.Top - 4, 8, 8);
                    g.FillRectangle(b, (int)pictureArea.Right - 4, (int)pictureArea.Top - 4, 8, 8);
                    g.FillRectangle(b, (int)pictureArea.Left - 4, (int)pictureArea.Bottom - 4, 8, 8);
                    g.FillRectangle(b, (int)pictureArea.Right - 4, (int)pictureArea.Bottom - 4, 8, 8);
                    b.Dispose();
                    g.Dispose();
                }
            }
            // The optimization outlines are drawn without clearing, so they appear on top of the
            // selection.
            if (mShowOptimization)
                DrawOptimizations();

        }
        private void DrawOptimizations()
        {
            int num = mOptimizations.GetMaxIndex();
            RArea pictureArea;
            // GetMaxIndex is an exclusive bound, so entries 0 to num − 1 are drawn.
            for (int k = 0; k < num; k++)
            {
                pictureArea = GetPictureCoord(mOptimizations[k]);
                // In Optimization mode the active entry gets no gold outline; in InputArea mode it
                // is drawn like the rest.
                if (k == mOptimizations.Active)
                {
                    if (mMode!= RControlMode.Optimization)
                    DrawArea(pictureArea, Color.Gold, false);
                }
                else
                    DrawArea(pictureArea, Color.Gold, false);

            }    
        }
        public void ConvertAreaToPicture()
        {
            
        }
        public RArea GetPictureCoord(RArea nArea)
        {
            // Null passes through, so callers test the result rather than the input.
            if (nArea == null)
                return null;
            return new RArea(AreaToPicture(nArea.GetTopLeft()), AreaToPicture(nArea.GetBottomRight()));
        }
        private RArea GetPictureCoord()
        {
            return GetPictureCoord(mAreaSelected);
        }

        private void RPictureBoxArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (mState == RControlState.SecondPoint)
            {
                if(mMode== RControlMode.Optimization)
                    {
                        // The active area is fetched on every move, so the edit always goes to
                        // whichever entry is active at that moment.
                        mAreaSelected = mOptimizations.GetActive();
                    } 
                if (mAreaSelected != null)
                    mAreaSelected.SetBottomRight(PictureToArea(new RVector(e.X, e.Y)));
                DrawSelected(false);
            }
        }

        private void RPictureBoxArea_MouseDown(object sender, MouseEventArgs e)
        {
            // newState is false only for the first press of a drag; later presses while it is true
            // only move the bottom-right corner.
            if (!newState)
            {
                // From None this steps to FirstPoint, sets the top-left, then steps to
                // SecondPoint; the block below then sets the bottom-right to the same point, so
                // the rectangle starts with zero size.
                NextState();
                if (mState == RControlState.FirstPoint)
                {
                    if(mMode== RControlMode.Optimization)
                        {
                            mAreaSelected = mOptimizations.GetActive();
                        }
                    if (mAreaSelected != null)
                        mAreaSelected.SetTopLeft(PictureToArea(new RVector(e.X, e.Y)));
                    NextState();
                }
            }
            if (mState == RControlState.SecondPoint)
            {
                if(mMode== RControlMode.Optimization)
                    {
                        mAreaSelected = mOptimizations.GetActive();
                    }
               if (mAreaSelected != null)
                    mAreaSelected.SetBottomRight(PictureToArea(new RVector(e.X, e.Y)));
            }
            DrawSelected(false);
            // Stops a new top-left corner from being set until MouseUp or MouseLeave clears the
            // flag.
            newState = true;
        }

        public void SetSelectedArea(RArea nArea)
        {
            // A null area is reported but still stored; the null checks in the mouse handlers and
            // in GetPictureCoord then skip editing and drawing it.
            if (nArea == null)
            {
                MessageBox.Show("The Area is null", "Error", MessageBoxButtons.OK);
            }
            mAreaSelected = nArea;
        }

        public void SetNumericImage(RNumericImageAbstract nImage)
        {
            mImage = nImage;
        }

        public void ChangeAreaToSelectedArea()
        {
            // Only in InputArea mode does the displayed area take over the selection; in
            // Optimization mode the view stays as it is.
            if (mMode == RControlMode.InputArea)
                mArea.Copy(mAreaSelected);
        }
        public RControlMode Mode
        {
            get { return mMode; }
            // Switching mode drops any drag in progress, so it cannot carry on in the other mode.
            set { mState = RControlState.None; mMode = value; }
        }
        protected RAreaOptimizationArray mOptimizations;
        public void SetOptimizationArray(RAreaOptimizationArray nOptimizations)
        {
            mOptimizations = nOptimizations;
        }
        public RNumericImageAbstract mImage;
        private bool mShowOptimization;
        public bool ShowOptimization
        {
            get { return mShowOptimization; }
            set { mShowOptimization = value; }
        }

        private bool mHoldGridProportions;
        public bool HoldGridProportions
        {
            get { return mHoldGridProportions; }
            set { mHoldGridProportions = value; }
        }
        
         
        /// <summary>
        /// True from a press until release or until the pointer leaves the panel.
        /// </summary>
        private bool newState;


        /// <summary>
        /// Ends the drag and lets the next press start a new selection. The property grids then
        /// show the area that the drag has set.
        /// </summary>
        private void RPictureBoxArea_MouseUp(object sender, MouseEventArgs e)
        {
            newState = false;
            mState = RControlState.None; 
            PropertyRefresh();
        }

        private void RPictureBoxArea_MouseLeave(object sender, EventArgs e)
        {
            // Ends the drag like MouseUp does, but without refreshing the property grids.
            mState = RControlState.None;
            newState = false;
        }

        private void RPictureBoxArea_Paint(object sender, PaintEventArgs e)
        {
            // The call is forced so the selection is redrawn even when no drag is running.
            DrawSelected(true);
        }
     }
}
