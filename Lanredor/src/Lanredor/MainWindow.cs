/*
 * Main window that owns one RFractal and connects its grids, numeric images, optimization array
 * and calculation settings to the controls built in InitializeComponent. The constructor builds
 * the controls, hooks the optimization event, creates the fractal and binds the editors and
 * pictures to the fractal's objects. MainWindow_Activated pushes the grid areas, editor links and
 * progress control to the pictures and fractal again each time the window is activated. The
 * toolbar switches the Mandelbrot picture between input-area and optimization mode and opens
 * gradient editors, the Calculate button runs the fractal and redraws the pictures, and the File
 * menu saves and loads projects through the fractal's FileName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using LanredorPluginInterface;
using CRFractal;

namespace Lanredor
{
    public class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Captured once in the constructor, so the help path built from it in menuItemHelp_Click
        /// stays tied to the start directory even if the process's current directory changes later.
        /// </summary>
        public static string StartDirectory;

        /// <summary>
        /// Container for non-control components; mainMenu1 is created with it and is disposed with
        /// it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The single fractal that every handler reads from; it is created in the constructor after
        /// the controls exist and is never replaced.
        /// </summary>
        RFractal mFractal;

        public MainWindow()
        {

            StartDirectory = System.IO.Directory.GetCurrentDirectory();

            // InitializeComponent must run first, because MyEvents subscribes to
            // rControlAreaArray1 and the calls below use controls that are still null until it
            // creates them.
            InitializeComponent();
            MyEvents();

            // The fractal is created only after the controls exist, because the next calls both
            // fill controls from it and pass its objects to them.
            mFractal = new RFractal();           
            mFractal.FillComboBox(comboBoxFormula);
            InitFractalWindows();
            // The Mandelbrot tab shows the Mandelbrot image, and the Colorings tab starts with the
            // Buddhabrot Outside image.
            rControlImageGridPanel1.SetNumericImage(mFractal.Mandelbrot);
            rControlImageColorings.SetNumericImage(mFractal.BuddhabrotOut);
            rControlAreaArray1.SetArray(mFractal.Optimization);

            // The picture panel gets mFractal.Optimization as well, the same object given to the
            // Optimization tab editor just above.
            rControlImageGridPanel1.SetOptimization(mFractal.Optimization);
            // Replaces the null Fractal that InitializeComponent assigns to this control.
            rControlFractalImages1.Fractal = mFractal;
            // Setting Text selects the matching item and fires
            // comboBoxSelectDisplayMethod_SelectedIndexChanged, which reassigns the Colorings image.
            comboBoxSelectDisplayMethod.Text = "Buddhabrot Outside";
        }

        void FillDllList()
        { 
        }

        /// <summary>
        /// The components container is disposed only when disposing is true; base.Dispose handles
        /// the form and its child controls.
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

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.MenuItem menuDonate;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.MenuItem menuSave;
        private System.Windows.Forms.MenuItem menuExit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel paneAll;
        private System.Windows.Forms.Panel Properties;
        private System.Windows.Forms.TabControl tabFractalProperties;
        private System.Windows.Forms.TabPage tabPageGrids;
        private System.Windows.Forms.TabControl tabGrids;
        private System.Windows.Forms.TabPage tabPageGridChoiceInput;
        private RControlGridArea rControlGridAreaIn;
        private System.Windows.Forms.TabPage tabPageGridChoiceOutput;
        private RControlGridArea rControlGridAreaOut;
        private System.Windows.Forms.TabPage tabPageFormula;
        private System.Windows.Forms.Panel panelFormulaInfo;
        private System.Windows.Forms.PropertyGrid propertyGridFormula;
        private System.Windows.Forms.Panel PanelFormulaButtons;
        private System.Windows.Forms.Panel PanelFormulaProperties;
        private System.Windows.Forms.Label labelFormula;
        private System.Windows.Forms.TabPage tabPageCalculations;
        private System.Windows.Forms.Panel panelCalculationsButtons;
        private System.Windows.Forms.Button ButtonCalculateFormula;
        private System.Windows.Forms.Panel Images;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuSaveAs;
        private System.Windows.Forms.MenuItem menuOpen;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton Seperator1;
        private System.Windows.Forms.ToolBarButton toolBarButtonGradient;
        private System.Windows.Forms.ToolBarButton toolBarSeparator1;
        private System.Windows.Forms.ToolBarButton toolBarOptimize;
        private LanredorPluginInterface.RProgress rProgressCalculation;
        private System.Windows.Forms.Button ButtonRenderToDisk;
        private System.Windows.Forms.SaveFileDialog saveFileImage;
        private System.Windows.Forms.TabPage tabImages;
        private RControlFractalImages rControlFractalImages1;
        private System.Windows.Forms.Button buttonCalculateToDisk;
        private System.Windows.Forms.ComboBox comboBoxFormula;
        private System.Windows.Forms.Button buttonSetFormula;
        private System.Windows.Forms.TabControl tabControlImages;
        private System.Windows.Forms.TabPage tabImageMandelBrot;
        private RControlImageGridPanel rControlImageGridPanel1;
        private System.Windows.Forms.TabPage tabPageColorings;
        private System.Windows.Forms.Panel panelImage;
        /// <summary>
        /// Picture on the Colorings tab; comboBoxSelectDisplayMethod_SelectedIndexChanged changes
        /// which numeric image it shows.
        /// </summary>
        RControlImageGridPanel rControlImageColorings;
        private System.Windows.Forms.MenuItem menuHelp;
        private System.Windows.Forms.MenuItem menuAbout;
        private System.Windows.Forms.MenuItem menuItemHelp;
        private System.Windows.Forms.PropertyGrid propertyGridCalculations;
        private System.Windows.Forms.Panel panelCalculationsGrid;
        private System.Windows.Forms.TabPage tabPageOptimization;
        private RControlAreaArray rControlAreaArray1;
        private System.Windows.Forms.Panel panelSelection;
        private System.Windows.Forms.Label labelDisplayMethod;
        private System.Windows.Forms.ComboBox comboBoxSelectDisplayMethod;
        /// <summary>
        /// Holds the gradient editor opened most recently; GradientClick creates a new one on each
        /// click.
        /// </summary>
        private RControlColorGradient mFormGradientInferno;

        /// <summary>
        /// Zusammenfassung für die Verwendung des Designers erforderlich - Methode.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.panelTop = new System.Windows.Forms.Panel();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.Seperator1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarOptimize = new System.Windows.Forms.ToolBarButton();
            this.toolBarSeparator1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonGradient = new System.Windows.Forms.ToolBarButton();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.paneAll = new System.Windows.Forms.Panel();
            this.Properties = new System.Windows.Forms.Panel();
            this.tabFractalProperties = new System.Windows.Forms.TabControl();
            this.tabPageCalculations = new System.Windows.Forms.TabPage();
            this.propertyGridCalculations = new System.Windows.Forms.PropertyGrid();
            this.panelCalculationsButtons = new System.Windows.Forms.Panel();
            this.buttonCalculateToDisk = new System.Windows.Forms.Button();
            this.ButtonRenderToDisk = new System.Windows.Forms.Button();
            this.rProgressCalculation = new LanredorPluginInterface.RProgress();
            this.ButtonCalculateFormula = new System.Windows.Forms.Button();
            this.panelCalculationsGrid = new System.Windows.Forms.Panel();
            this.tabPageFormula = new System.Windows.Forms.TabPage();
            this.panelFormulaInfo = new System.Windows.Forms.Panel();
            this.propertyGridFormula = new System.Windows.Forms.PropertyGrid();
            this.PanelFormulaButtons = new System.Windows.Forms.Panel();
            this.buttonSetFormula = new System.Windows.Forms.Button();
            this.comboBoxFormula = new System.Windows.Forms.ComboBox();
            this.PanelFormulaProperties = new System.Windows.Forms.Panel();
            this.labelFormula = new System.Windows.Forms.Label();
            this.tabPageGrids = new System.Windows.Forms.TabPage();
            this.tabGrids = new System.Windows.Forms.TabControl();
            this.tabPageGridChoiceInput = new System.Windows.Forms.TabPage();
            this.rControlGridAreaIn = new RControlGridArea();
            this.tabPageGridChoiceOutput = new System.Windows.Forms.TabPage();
            this.rControlGridAreaOut = new RControlGridArea();
            this.tabImages = new System.Windows.Forms.TabPage();
            this.rControlFractalImages1 = new RControlFractalImages();
            this.tabPageOptimization = new System.Windows.Forms.TabPage();
            this.rControlAreaArray1 = new RControlAreaArray();
            this.Images = new System.Windows.Forms.Panel();
            this.tabControlImages = new System.Windows.Forms.TabControl();
            this.tabImageMandelBrot = new System.Windows.Forms.TabPage();
            this.rControlImageGridPanel1 = new RControlImageGridPanel();
            this.tabPageColorings = new System.Windows.Forms.TabPage();
            this.panelImage = new System.Windows.Forms.Panel();
            this.panelSelection = new System.Windows.Forms.Panel();
            this.labelDisplayMethod = new System.Windows.Forms.Label();
            this.comboBoxSelectDisplayMethod = new System.Windows.Forms.ComboBox();
            this.rControlImageColorings = new RControlImageGridPanel();
            this.menuDonate = new System.Windows.Forms.MenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuSave = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuSaveAs = new System.Windows.Forms.MenuItem();
            this.menuOpen = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.saveFileImage = new System.Windows.Forms.SaveFileDialog();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.paneAll.SuspendLayout();
            this.Properties.SuspendLayout();
            this.tabFractalProperties.SuspendLayout();
            this.tabPageCalculations.SuspendLayout();
            this.panelCalculationsButtons.SuspendLayout();
            this.tabPageFormula.SuspendLayout();
            this.panelFormulaInfo.SuspendLayout();
            this.PanelFormulaButtons.SuspendLayout();
            this.PanelFormulaProperties.SuspendLayout();
            this.tabPageGrids.SuspendLayout();
            this.tabGrids.SuspendLayout();
            this.tabPageGridChoiceInput.SuspendLayout();
            this.tabPageGridChoiceOutput.SuspendLayout();
            this.tabImages.SuspendLayout();
            this.tabPageOptimization.SuspendLayout();
            this.Images.SuspendLayout();
            this.tabControlImages.SuspendLayout();
            this.tabImageMandelBrot.SuspendLayout();
            this.tabPageColorings.SuspendLayout();
            this.panelImage.SuspendLayout();
            this.panelSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.toolBar1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1020, 56);
            this.panelTop.TabIndex = 0;
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.Seperator1,
            this.toolBarOptimize,
            this.toolBarSeparator1,
            this.toolBarButtonGradient});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(1020, 42);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick_1);
            // 
            // Seperator1
            // 
            this.Seperator1.Name = "Seperator1";
            this.Seperator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarOptimize
            // 
            this.toolBarOptimize.Name = "toolBarOptimize";
            this.toolBarOptimize.Text = "Optimize";
            // 
            // toolBarSeparator1
            // 
            this.toolBarSeparator1.Name = "toolBarSeparator1";
            this.toolBarSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonGradient
            // 
            this.toolBarButtonGradient.Name = "toolBarButtonGradient";
            this.toolBarButtonGradient.Text = "Gradient";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.statusBar1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 659);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1020, 24);
            this.panelBottom.TabIndex = 1;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 2);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(1020, 22);
            this.statusBar1.TabIndex = 0;
            this.statusBar1.Text = "statusBar1";
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.paneAll);
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMiddle.Location = new System.Drawing.Point(0, 56);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(1020, 603);
            this.panelMiddle.TabIndex = 2;
            // 
            // paneAll
            // 
            this.paneAll.Controls.Add(this.Properties);
            this.paneAll.Controls.Add(this.Images);
            this.paneAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneAll.Location = new System.Drawing.Point(0, 0);
            this.paneAll.Name = "paneAll";
            this.paneAll.Size = new System.Drawing.Size(1020, 603);
            this.paneAll.TabIndex = 2;
            this.paneAll.Paint += new System.Windows.Forms.PaintEventHandler(this.paneAll_Paint);
            // 
            // Properties
            // 
            this.Properties.AllowDrop = true;
            this.Properties.Controls.Add(this.tabFractalProperties);
            this.Properties.Dock = System.Windows.Forms.DockStyle.Right;
            this.Properties.Location = new System.Drawing.Point(765, 0);
            this.Properties.Name = "Properties";
            this.Properties.Size = new System.Drawing.Size(255, 603);
            this.Properties.TabIndex = 3;
            // 
            // tabFractalProperties
            // 
            this.tabFractalProperties.Controls.Add(this.tabPageCalculations);
            this.tabFractalProperties.Controls.Add(this.tabPageFormula);
            this.tabFractalProperties.Controls.Add(this.tabPageGrids);
            this.tabFractalProperties.Controls.Add(this.tabImages);
            this.tabFractalProperties.Controls.Add(this.tabPageOptimization);
            this.tabFractalProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFractalProperties.Location = new System.Drawing.Point(0, 0);
            this.tabFractalProperties.Multiline = true;
            this.tabFractalProperties.Name = "tabFractalProperties";
            this.tabFractalProperties.SelectedIndex = 0;
            this.tabFractalProperties.Size = new System.Drawing.Size(255, 603);
            this.tabFractalProperties.TabIndex = 0;
            // 
            // tabPageCalculations
            // 
            this.tabPageCalculations.Controls.Add(this.propertyGridCalculations);
            this.tabPageCalculations.Controls.Add(this.panelCalculationsButtons);
            this.tabPageCalculations.Controls.Add(this.panelCalculationsGrid);
            this.tabPageCalculations.Location = new System.Drawing.Point(4, 40);
            this.tabPageCalculations.Name = "tabPageCalculations";
            this.tabPageCalculations.Size = new System.Drawing.Size(247, 559);
            this.tabPageCalculations.TabIndex = 2;
            this.tabPageCalculations.Text = "Calculations";
            this.tabPageCalculations.Visible = false;
            // 
            // propertyGridCalculations
            // 
            this.propertyGridCalculations.AccessibleDescription = "";
            this.propertyGridCalculations.HelpVisible = false;
            this.propertyGridCalculations.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGridCalculations.Location = new System.Drawing.Point(1, 3);
            this.propertyGridCalculations.Name = "propertyGridCalculations";
            this.propertyGridCalculations.Size = new System.Drawing.Size(236, 321);
            this.propertyGridCalculations.TabIndex = 0;
            this.propertyGridCalculations.ToolbarVisible = false;
            this.propertyGridCalculations.Click += new System.EventHandler(this.propertyGridCalculations_Click);
            // 
            // panelCalculationsButtons
            // 
            this.panelCalculationsButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCalculationsButtons.Controls.Add(this.buttonCalculateToDisk);
            this.panelCalculationsButtons.Controls.Add(this.ButtonRenderToDisk);
            this.panelCalculationsButtons.Controls.Add(this.rProgressCalculation);
            this.panelCalculationsButtons.Controls.Add(this.ButtonCalculateFormula);
            this.panelCalculationsButtons.Location = new System.Drawing.Point(0, 357);
            this.panelCalculationsButtons.Name = "panelCalculationsButtons";
            this.panelCalculationsButtons.Size = new System.Drawing.Size(236, 238);
            this.panelCalculationsButtons.TabIndex = 1;
            // 
            // buttonCalculateToDisk
            // 
            this.buttonCalculateToDisk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCalculateToDisk.Location = new System.Drawing.Point(35, 114);
            this.buttonCalculateToDisk.Name = "buttonCalculateToDisk";
            this.buttonCalculateToDisk.Size = new System.Drawing.Size(152, 32);
            this.buttonCalculateToDisk.TabIndex = 3;
            this.buttonCalculateToDisk.Text = "Calculate to Disk";
            this.buttonCalculateToDisk.Click += new System.EventHandler(this.buttonCalculateToDisk_Click);
            // 
            // ButtonRenderToDisk
            // 
            this.ButtonRenderToDisk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ButtonRenderToDisk.Location = new System.Drawing.Point(35, 76);
            this.ButtonRenderToDisk.Name = "ButtonRenderToDisk";
            this.ButtonRenderToDisk.Size = new System.Drawing.Size(152, 32);
            this.ButtonRenderToDisk.TabIndex = 2;
            this.ButtonRenderToDisk.Text = "Render to Disk";
            this.ButtonRenderToDisk.Click += new System.EventHandler(this.ButtonRenderToDisk_Click);
            // 
            // rProgressCalculation
            // 
            this.rProgressCalculation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rProgressCalculation.Location = new System.Drawing.Point(0, 185);
            this.rProgressCalculation.Name = "rProgressCalculation";
            this.rProgressCalculation.Size = new System.Drawing.Size(236, 53);
            this.rProgressCalculation.TabIndex = 1;
            // 
            // ButtonCalculateFormula
            // 
            this.ButtonCalculateFormula.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ButtonCalculateFormula.Location = new System.Drawing.Point(35, 38);
            this.ButtonCalculateFormula.Name = "ButtonCalculateFormula";
            this.ButtonCalculateFormula.Size = new System.Drawing.Size(152, 32);
            this.ButtonCalculateFormula.TabIndex = 0;
            this.ButtonCalculateFormula.Text = "Calculate";
            this.ButtonCalculateFormula.Click += new System.EventHandler(this.ButtonCalculateFormula_Click);
            // 
            // panelCalculationsGrid
            // 
            this.panelCalculationsGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCalculationsGrid.Location = new System.Drawing.Point(0, 0);
            this.panelCalculationsGrid.Name = "panelCalculationsGrid";
            this.panelCalculationsGrid.Size = new System.Drawing.Size(247, 208);
            this.panelCalculationsGrid.TabIndex = 0;
            // 
            // tabPageFormula
            // 
            this.tabPageFormula.Controls.Add(this.panelFormulaInfo);
            this.tabPageFormula.Controls.Add(this.PanelFormulaButtons);
            this.tabPageFormula.Controls.Add(this.PanelFormulaProperties);
            this.tabPageFormula.Location = new System.Drawing.Point(4, 40);
            this.tabPageFormula.Name = "tabPageFormula";
            this.tabPageFormula.Size = new System.Drawing.Size(247, 559);
            this.tabPageFormula.TabIndex = 1;
            this.tabPageFormula.Text = "Formula";
            this.tabPageFormula.Visible = false;
            // 
            // panelFormulaInfo
            // 
            this.panelFormulaInfo.Controls.Add(this.propertyGridFormula);
            this.panelFormulaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFormulaInfo.Location = new System.Drawing.Point(0, 144);
            this.panelFormulaInfo.Name = "panelFormulaInfo";
            this.panelFormulaInfo.Size = new System.Drawing.Size(247, 315);
            this.panelFormulaInfo.TabIndex = 2;
            // 
            // propertyGridFormula
            // 
            this.propertyGridFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridFormula.HelpVisible = false;
            this.propertyGridFormula.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGridFormula.Location = new System.Drawing.Point(0, 0);
            this.propertyGridFormula.Name = "propertyGridFormula";
            this.propertyGridFormula.Size = new System.Drawing.Size(247, 315);
            this.propertyGridFormula.TabIndex = 0;
            this.propertyGridFormula.ToolbarVisible = false;
            // 
            // PanelFormulaButtons
            // 
            this.PanelFormulaButtons.Controls.Add(this.buttonSetFormula);
            this.PanelFormulaButtons.Controls.Add(this.comboBoxFormula);
            this.PanelFormulaButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFormulaButtons.Location = new System.Drawing.Point(0, 459);
            this.PanelFormulaButtons.Name = "PanelFormulaButtons";
            this.PanelFormulaButtons.Size = new System.Drawing.Size(247, 100);
            this.PanelFormulaButtons.TabIndex = 1;
            // 
            // buttonSetFormula
            // 
            this.buttonSetFormula.Location = new System.Drawing.Point(46, 63);
            this.buttonSetFormula.Name = "buttonSetFormula";
            this.buttonSetFormula.Size = new System.Drawing.Size(137, 27);
            this.buttonSetFormula.TabIndex = 3;
            this.buttonSetFormula.Text = "Set Formula";
            this.buttonSetFormula.UseVisualStyleBackColor = true;
            this.buttonSetFormula.Click += new System.EventHandler(this.buttonSetFormula_Click);
            // 
            // comboBoxFormula
            // 
            this.comboBoxFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormula.FormattingEnabled = true;
            this.comboBoxFormula.Location = new System.Drawing.Point(7, 36);
            this.comboBoxFormula.Name = "comboBoxFormula";
            this.comboBoxFormula.Size = new System.Drawing.Size(228, 21);
            this.comboBoxFormula.TabIndex = 0;
            this.comboBoxFormula.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormula_SelectedIndexChanged);
            // 
            // PanelFormulaProperties
            // 
            this.PanelFormulaProperties.Controls.Add(this.labelFormula);
            this.PanelFormulaProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelFormulaProperties.Location = new System.Drawing.Point(0, 0);
            this.PanelFormulaProperties.Name = "PanelFormulaProperties";
            this.PanelFormulaProperties.Size = new System.Drawing.Size(247, 144);
            this.PanelFormulaProperties.TabIndex = 0;
            // 
            // labelFormula
            // 
            this.labelFormula.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelFormula.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFormula.Location = new System.Drawing.Point(0, 0);
            this.labelFormula.Name = "labelFormula";
            this.labelFormula.Size = new System.Drawing.Size(247, 136);
            this.labelFormula.TabIndex = 0;
            this.labelFormula.Text = "labelDisplayMethod";
            this.labelFormula.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageGrids
            // 
            this.tabPageGrids.Controls.Add(this.tabGrids);
            this.tabPageGrids.Location = new System.Drawing.Point(4, 40);
            this.tabPageGrids.Name = "tabPageGrids";
            this.tabPageGrids.Size = new System.Drawing.Size(247, 559);
            this.tabPageGrids.TabIndex = 0;
            this.tabPageGrids.Text = "Grids";
            // 
            // tabGrids
            // 
            this.tabGrids.Controls.Add(this.tabPageGridChoiceInput);
            this.tabGrids.Controls.Add(this.tabPageGridChoiceOutput);
            this.tabGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGrids.Location = new System.Drawing.Point(0, 0);
            this.tabGrids.Name = "tabGrids";
            this.tabGrids.SelectedIndex = 0;
            this.tabGrids.Size = new System.Drawing.Size(247, 559);
            this.tabGrids.TabIndex = 0;
            // 
            // tabPageGridChoiceInput
            // 
            this.tabPageGridChoiceInput.Controls.Add(this.rControlGridAreaIn);
            this.tabPageGridChoiceInput.Location = new System.Drawing.Point(4, 22);
            this.tabPageGridChoiceInput.Name = "tabPageGridChoiceInput";
            this.tabPageGridChoiceInput.Size = new System.Drawing.Size(236, 572);
            this.tabPageGridChoiceInput.TabIndex = 0;
            this.tabPageGridChoiceInput.Text = "Input";
            // 
            // rControlGridAreaIn
            // 
            this.rControlGridAreaIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rControlGridAreaIn.GridArea = null;
            this.rControlGridAreaIn.Location = new System.Drawing.Point(0, 0);
            this.rControlGridAreaIn.Name = "rControlGridAreaIn";
            this.rControlGridAreaIn.Size = new System.Drawing.Size(236, 572);
            this.rControlGridAreaIn.TabIndex = 0;
            // 
            // tabPageGridChoiceOutput
            // 
            this.tabPageGridChoiceOutput.Controls.Add(this.rControlGridAreaOut);
            this.tabPageGridChoiceOutput.Location = new System.Drawing.Point(4, 22);
            this.tabPageGridChoiceOutput.Name = "tabPageGridChoiceOutput";
            this.tabPageGridChoiceOutput.Size = new System.Drawing.Size(236, 554);
            this.tabPageGridChoiceOutput.TabIndex = 1;
            this.tabPageGridChoiceOutput.Text = "Output";
            this.tabPageGridChoiceOutput.Visible = false;
            // 
            // rControlGridAreaOut
            // 
            this.rControlGridAreaOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rControlGridAreaOut.GridArea = null;
            this.rControlGridAreaOut.Location = new System.Drawing.Point(0, 0);
            this.rControlGridAreaOut.Name = "rControlGridAreaOut";
            this.rControlGridAreaOut.Size = new System.Drawing.Size(236, 554);
            this.rControlGridAreaOut.TabIndex = 0;
            // 
            // tabImages
            // 
            this.tabImages.Controls.Add(this.rControlFractalImages1);
            this.tabImages.Location = new System.Drawing.Point(4, 40);
            this.tabImages.Name = "tabImages";
            this.tabImages.Padding = new System.Windows.Forms.Padding(3);
            this.tabImages.Size = new System.Drawing.Size(247, 559);
            this.tabImages.TabIndex = 3;
            this.tabImages.Text = "Images";
            this.tabImages.UseVisualStyleBackColor = true;
            // 
            // rControlFractalImages1
            // 
            this.rControlFractalImages1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rControlFractalImages1.Fractal = null;
            this.rControlFractalImages1.Location = new System.Drawing.Point(3, 3);
            this.rControlFractalImages1.Name = "rControlFractalImages1";
            this.rControlFractalImages1.Size = new System.Drawing.Size(241, 553);
            this.rControlFractalImages1.TabIndex = 0;
            this.rControlFractalImages1.Load += new System.EventHandler(this.rControlFractalImages1_Load);
            // 
            // tabPageOptimization
            // 
            this.tabPageOptimization.Controls.Add(this.rControlAreaArray1);
            this.tabPageOptimization.Location = new System.Drawing.Point(4, 40);
            this.tabPageOptimization.Name = "tabPageOptimization";
            this.tabPageOptimization.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOptimization.Size = new System.Drawing.Size(247, 559);
            this.tabPageOptimization.TabIndex = 4;
            this.tabPageOptimization.Text = "Optimization";
            this.tabPageOptimization.UseVisualStyleBackColor = true;
            // 
            // rControlAreaArray1
            // 
            this.rControlAreaArray1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rControlAreaArray1.Location = new System.Drawing.Point(3, 3);
            this.rControlAreaArray1.Name = "rControlAreaArray1";
            this.rControlAreaArray1.Size = new System.Drawing.Size(241, 553);
            this.rControlAreaArray1.TabIndex = 1;
            // 
            // Images
            // 
            this.Images.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Images.Controls.Add(this.tabControlImages);
            this.Images.Dock = System.Windows.Forms.DockStyle.Left;
            this.Images.Location = new System.Drawing.Point(0, 0);
            this.Images.Name = "Images";
            this.Images.Size = new System.Drawing.Size(1020, 603);
            this.Images.TabIndex = 2;
            // 
            // tabControlImages
            // 
            this.tabControlImages.Controls.Add(this.tabImageMandelBrot);
            this.tabControlImages.Controls.Add(this.tabPageColorings);
            this.tabControlImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlImages.Location = new System.Drawing.Point(0, 0);
            this.tabControlImages.Name = "tabControlImages";
            this.tabControlImages.SelectedIndex = 0;
            this.tabControlImages.Size = new System.Drawing.Size(1018, 601);
            this.tabControlImages.TabIndex = 0;
            this.tabControlImages.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlImages_Selected);
            this.tabControlImages.SelectedIndexChanged += new System.EventHandler(this.tabControlImages_SelectedIndexChanged);
            // 
            // tabImageMandelBrot
            // 
            this.tabImageMandelBrot.Controls.Add(this.rControlImageGridPanel1);
            this.tabImageMandelBrot.Location = new System.Drawing.Point(4, 22);
            this.tabImageMandelBrot.Name = "tabImageMandelBrot";
            this.tabImageMandelBrot.Size = new System.Drawing.Size(1010, 575);
            this.tabImageMandelBrot.TabIndex = 0;
            this.tabImageMandelBrot.Text = "MandelbBrot";
            // 
            // rControlImageGridPanel1
            // 
            this.rControlImageGridPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rControlImageGridPanel1.Location = new System.Drawing.Point(0, 0);
            this.rControlImageGridPanel1.Name = "rControlImageGridPanel1";
            this.rControlImageGridPanel1.Size = new System.Drawing.Size(1010, 575);
            this.rControlImageGridPanel1.TabIndex = 0;
            // 
            // tabPageColorings
            // 
            this.tabPageColorings.Controls.Add(this.panelImage);
            this.tabPageColorings.Location = new System.Drawing.Point(4, 22);
            this.tabPageColorings.Name = "tabPageColorings";
            this.tabPageColorings.Size = new System.Drawing.Size(1010, 575);
            this.tabPageColorings.TabIndex = 1;
            this.tabPageColorings.Text = "Colorings";
            this.tabPageColorings.Visible = false;
            this.tabPageColorings.Click += new System.EventHandler(this.tabPageColorings_Click);
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.panelSelection);
            this.panelImage.Controls.Add(this.rControlImageColorings);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelImage.Location = new System.Drawing.Point(0, 0);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(757, 575);
            this.panelImage.TabIndex = 0;
            // 
            // panelSelection
            // 
            this.panelSelection.Controls.Add(this.labelDisplayMethod);
            this.panelSelection.Controls.Add(this.comboBoxSelectDisplayMethod);
            this.panelSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelection.Location = new System.Drawing.Point(0, 0);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new System.Drawing.Size(757, 56);
            this.panelSelection.TabIndex = 2;
            // 
            // labelDisplayMethod
            // 
            this.labelDisplayMethod.AutoSize = true;
            this.labelDisplayMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDisplayMethod.Location = new System.Drawing.Point(78, 14);
            this.labelDisplayMethod.Name = "labelDisplayMethod";
            this.labelDisplayMethod.Size = new System.Drawing.Size(102, 16);
            this.labelDisplayMethod.TabIndex = 1;
            this.labelDisplayMethod.Text = "Display Method";
            // 
            // comboBoxSelectDisplayMethod
            // 
            this.comboBoxSelectDisplayMethod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSelectDisplayMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectDisplayMethod.FormattingEnabled = true;
            this.comboBoxSelectDisplayMethod.Items.AddRange(new object[] {
            "Buddhabrot Inside",
            "Buddhabrot Outside",
            "Calculation-Path Inside",
            "Calculation-Path Outside",
            "Time-Spent Inside",
            "Time-Spent Outside"});
            this.comboBoxSelectDisplayMethod.Location = new System.Drawing.Point(197, 13);
            this.comboBoxSelectDisplayMethod.Name = "comboBoxSelectDisplayMethod";
            this.comboBoxSelectDisplayMethod.Size = new System.Drawing.Size(296, 21);
            this.comboBoxSelectDisplayMethod.TabIndex = 0;
            this.comboBoxSelectDisplayMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectDisplayMethod_SelectedIndexChanged);
            // 
            // rControlImageColorings
            // 
            this.rControlImageColorings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rControlImageColorings.Location = new System.Drawing.Point(0, 0);
            this.rControlImageColorings.Name = "rControlImageColorings";
            this.rControlImageColorings.Size = new System.Drawing.Size(757, 575);
            this.rControlImageColorings.TabIndex = 1;
            // 
            // menuDonate
            // 
            this.menuDonate.Index = 4;
            this.menuDonate.Text = "Donate";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            // 
            // menuSave
            // 
            this.menuSave.Index = 0;
            this.menuSave.Text = "Save";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuExit
            // 
            this.menuExit.Index = 3;
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuHelp});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSave,
            this.menuSaveAs,
            this.menuOpen,
            this.menuExit,
            this.menuDonate});
            this.menuFile.Text = "File";
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Index = 1;
            this.menuSaveAs.Text = "Save As";
            this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.Index = 2;
            this.menuOpen.Text = "Open";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 1;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHelp,
            this.menuAbout});
            this.menuHelp.Text = "Help";
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Index = 0;
            this.menuItemHelp.Text = "Help";
            this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Index = 1;
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // MainWindow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1020, 683);
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "MainWindow";
            this.Text = "LanreDor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.MainWindow_SizeChanged);
            this.Activated += new System.EventHandler(this.MainWindow_Activated);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelMiddle.ResumeLayout(false);
            this.paneAll.ResumeLayout(false);
            this.Properties.ResumeLayout(false);
            this.tabFractalProperties.ResumeLayout(false);
            this.tabPageCalculations.ResumeLayout(false);
            this.panelCalculationsButtons.ResumeLayout(false);
            this.tabPageFormula.ResumeLayout(false);
            this.panelFormulaInfo.ResumeLayout(false);
            this.PanelFormulaButtons.ResumeLayout(false);
            this.PanelFormulaProperties.ResumeLayout(false);
            this.tabPageGrids.ResumeLayout(false);
            this.tabGrids.ResumeLayout(false);
            this.tabPageGridChoiceInput.ResumeLayout(false);
            this.tabPageGridChoiceOutput.ResumeLayout(false);
            this.tabImages.ResumeLayout(false);
            this.tabPageOptimization.ResumeLayout(false);
            this.Images.ResumeLayout(false);
            this.tabControlImages.ResumeLayout(false);
            this.tabImageMandelBrot.ResumeLayout(false);
            this.tabPageColorings.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.panelSelection.ResumeLayout(false);
            this.panelSelection.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Adds the only event subscription that is not made in InitializeComponent: when the
        /// optimization editor raises NewOptimization, the picture switches to optimization mode.
        /// </summary>
        private void MyEvents()
        {

            rControlAreaArray1.NewOptimization += new NewOptimizationEventHandler(SetToOptimizations);
        }

        void SetToOptimizations()
        {
            // Passes the same text that the toolbar button shows while input-area mode is active,
            // so this acts like clicking Optimize.
            ResolveArea("Optimize");
        }

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the main window closes; STAThread on Main is required
			// for Windows Forms and its dialogs.
			Application.Run(new MainWindow());
		}

        /// <summary>
        /// Runs on every activation, including the return from a dialog or a gradient window. It
        /// gives the Mandelbrot picture the input grid area and links it to the input grid editor
        /// and the optimization editor. The Colorings picture gets only the output grid area and
        /// output editor, and the formula label is read again from the current formula.
        /// </summary>
        private void MainWindow_Activated(object sender, System.EventArgs e)
        {
            rControlImageGridPanel1.rPictureBoxArea1.SetSelectedArea(mFractal.InputGrid.GetArea());
            rControlImageGridPanel1.rPictureBoxArea1.SetProperty(rControlGridAreaIn);
            rControlImageGridPanel1.rPictureBoxArea1.SetArrayProperty(rControlAreaArray1);


            rControlImageColorings.rPictureBoxArea1.SetSelectedArea(mFractal.OutputGrid.GetArea());
            rControlImageColorings.rPictureBoxArea1.SetProperty(rControlGridAreaOut);
            // The fractal receives the progress control on each activation, before any Calculate
            // button click can happen.
            mFractal.SetProgress(rProgressCalculation);

            labelFormula.Text = mFractal.GetFormula().GetFormulaString();            
        }

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Saves to the fractal's current FileName, the one set by Open or Save As. Any exception
        /// is caught and reported in a message box instead of propagating.
        /// </summary>
        private void menuSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                mFractal.SaveToFile();
                MessageBox.Show("File saved to :" + mFractal.FileName);
            }
            catch
            {
                MessageBox.Show("Could not save File");
            }
        }

        public void FileDialogsInit()
        {
        }



        private void menuOpen_Click(object sender, System.EventArgs e)
        {
            // Filter entries are description|pattern pairs, and FilterIndex counts from 1, so
            // index 1 preselects the project pattern.
            openFileDialog1.Filter =
                "Lanredor Project(*.rpr)|*.rpr|All(*.*)|*.*";
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // FileName is set before LoadFromFile, because the fractal loads from the file
                    // name it holds.
                    mFractal.FileName = openFileDialog1.FileName;

                    mFractal.LoadFromFile();
                    // Only redraws the editors that are already bound; it does not rebind them the
                    // way InitFractalWindows does.
                    RefreshFractalWindows();
                }
                catch
                {
                    MessageBox.Show("Could not open file");
                }
            }
        }

        /// <summary>
        /// Binds each editor to the object the fractal holds at this moment. RefreshFractalWindows
        /// only repaints these bindings and does not change them.
        /// </summary>
        public void InitFractalWindows()
        {
            rControlGridAreaIn.GridArea = mFractal.InputGrid;
            rControlGridAreaOut.GridArea = mFractal.OutputGrid;

            propertyGridCalculations.SelectedObject = mFractal.mCalculationInfo;
            propertyGridFormula.SelectedObject = mFractal.GetFormula();
        }

        /// <summary>
        /// Makes the bound editors show values changed inside the fractal, for example after
        /// loading a file, and reads the formula text again.
        /// </summary>
        public void RefreshFractalWindows()
        {
            rControlGridAreaIn.TotalRefresh();
            rControlGridAreaOut.TotalRefresh();
            propertyGridCalculations.Refresh();
            propertyGridFormula.Refresh();

            labelFormula.Text = mFractal.GetFormula().GetFormulaString();
            labelFormula.Refresh();
        }

        private void rControlImageGridPanel1_Click(object sender, System.EventArgs e)
        {
            RefreshFractalWindows();
        }

        private void rControlImageGridPanel1_Load(object sender, System.EventArgs e)
        {
        }

        private void tabImageMandelBrot_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// First puts the picture into input-area mode, the same steps as ResolveArea with "Input
        /// Area", so the calculation uses the input grid area and the toolbar button again reads
        /// Optimize.
        /// </summary>
        private void ButtonCalculateFormula_Click(object sender, System.EventArgs e)
        {
            statusBar1.Text = "Input area mode";
            rControlImageGridPanel1.SetMode(RPictureBoxAreaPanel.RControlMode.InputArea);
            rControlImageGridPanel1.rPictureBoxArea1.SetSelectedArea(mFractal.InputGrid.GetArea());
            toolBarOptimize.Text = "Optimize";

            mFractal.Calculate();
            // Called after Calculate, so the picture's displayed area becomes the area that was
            // just calculated.
            rControlImageGridPanel1.rPictureBoxArea1.ChangeAreaToSelectedArea();
             //calculate Mset
            if(mFractal.mCalculationInfo.MSet)
            {
                // The Mandelbrot picture is redrawn only when the MSet flag requested that image.
                rControlImageGridPanel1.SetNumericImage(mFractal.Mandelbrot);
                rControlImageGridPanel1.rPictureBoxArea1.DrawSelected(true);
            }
            // The Colorings picture is given the BuddhabrotOut image and is drawn only when the
            // BuddhabrotOutside flag is set.
            rControlImageColorings.SetNumericImage(mFractal.BuddhabrotOut);
            if (mFractal.mCalculationInfo.BuddhabrotOutside)
                rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {

        }

        /// <summary>
        /// The text argument is the toolbar button's current label, which names the mode to switch
        /// to. Starting from "Optimize": a click enters optimization mode and relabels the button
        /// "Input Area", and the next click returns to input-area mode and restores "Optimize". Any
        /// other text does nothing.
        /// </summary>
        void ResolveArea(String text)
        {
            if (text == "Optimize")
            {
                statusBar1.Text = "Optimize mode";
                toolBarOptimize.Text = "Input Area";
                rControlImageGridPanel1.SetMode(RPictureBoxAreaPanel.RControlMode.Optimization);
                // The selected area in optimization mode is the active entry of the fractal's
                // optimization array.
                rControlImageGridPanel1.SetSelectedArea(mFractal.Optimization.GetActive());
            }
            else
                if (text == "Input Area")
                {
                    statusBar1.Text = "Input area mode";
                    rControlImageGridPanel1.SetMode(RPictureBoxAreaPanel.RControlMode.InputArea);
                    rControlImageGridPanel1.rPictureBoxArea1.SetSelectedArea(mFractal.InputGrid.GetArea());
                    toolBarOptimize.Text = "Optimize";
                }
        }

        private void toolBar1_ButtonClick_1(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {

            // Dispatches on the clicked button's position in toolBar1.Buttons, which
            // InitializeComponent fills as separator, Optimize, separator, Gradient; reordering
            // those buttons changes which case runs.
            switch (toolBar1.Buttons.IndexOf(e.Button))
            {
                case 0:
                    //seperator

                    break;
                case 1:
                    // Passes the button's own label, which ResolveArea uses to decide the
                    // direction of the toggle.
                    ResolveArea(toolBarOptimize.Text);
                    break;
                case 2:
                    //seperator

                    break;
                case 3:
                    GradientClick();
                    break;

            }
        }
        /// <summary>
        /// Redraws both pictures with DrawSelected(true).
        /// </summary>
        void NewGradient()
        {
            rControlImageGridPanel1.rPictureBoxArea1.DrawSelected(true);
            rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
        }
        /// <summary>
        /// Opens a gradient editor for the image on the selected image tab. Tab 0 edits the
        /// Mandelbrot gradient. Tab 1 first loads the BuddhabrotOut gradient and then replaces it
        /// with the gradient of the image named in the display combo.
        /// </summary>
        void GradientClick()
        {
            mFormGradientInferno = new RControlColorGradient();
            switch (tabControlImages.SelectedIndex)
            {
                case (0):

                    mFormGradientInferno.SetMarkers(mFractal.Mandelbrot.Gradient);

                    break;
                case (1):
                    mFormGradientInferno.SetMarkers(mFractal.BuddhabrotOut.Gradient);

                    // These strings must match the combo's item texts exactly, as in
                    // comboBoxSelectDisplayMethod_SelectedIndexChanged; a changed item text silently falls
                    // back to the Buddhabrot Outside gradient.
                    if (comboBoxSelectDisplayMethod.Text == "Buddhabrot Outside")
                    {
                        mFormGradientInferno.SetMarkers(mFractal.BuddhabrotOut.Gradient);
                    }
                    if (comboBoxSelectDisplayMethod.Text == "Buddhabrot Inside")
                    {
                        mFormGradientInferno.SetMarkers(mFractal.BuddhabrotIn.Gradient);
                    }
                    if (comboBoxSelectDisplayMethod.Text == "Calculation-Path Outside")
                    {
                        mFormGradientInferno.SetMarkers(mFractal.CalculationPathOut.Gradient);
                    }
                    if (comboBoxSelectDisplayMethod.Text == "Calculation-Path Inside")
                    {
                        mFormGradientInferno.SetMarkers(mFractal.CalculationPathIn.Gradient);
                    }
                    if (comboBoxSelectDisplayMethod.Text == "Time-Spent Outside")
                    {
                        mFormGradientInferno.SetMarkers(mFractal.TimeSpentOut.Gradient);
                    }
                    if (comboBoxSelectDisplayMethod.Text == "Time-Spent Inside")
                    {
                        mFormGradientInferno.SetMarkers(mFractal.TimeSpentIn.Gradient);
                    }

                    break;
            }
            // The editor is connected to both pictures, so any palette change redraws both,
            // whichever image's gradient is being edited.
            mFormGradientInferno.UpdatePalette += new UpdatePaletteEventHandler(rControlImageColorings.rPictureBoxArea1.DrawSelected);
            mFormGradientInferno.UpdatePalette += new UpdatePaletteEventHandler(rControlImageGridPanel1.rPictureBoxArea1.DrawSelected);
            // Show is modeless, so each click can leave another editor open next to the main
            // window.
            mFormGradientInferno.Show();
        }

        private void menuExit_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Do you wish to save the project once more", " ? ", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
            }

            Close();


        }

        private void rControlAreaArray1_Load(object sender, System.EventArgs e)
        {

        }

        
        /// <summary>
        /// Redraws the picture on the newly selected tab; only indexes 0 and 1 exist.
        /// </summary>
        private void tabControlImages_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (tabControlImages.SelectedIndex)
            {
                case 0:
                    rControlImageGridPanel1.rPictureBoxArea1.DrawSelected(true);
                    break;
                case 1:
                    rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
                    break;
            }
        }

        /// <summary>
        /// The whole render to disk is delegated to the fractal.
        /// </summary>
        private void ButtonRenderToDisk_Click(object sender, System.EventArgs e)
        {
            mFractal.RenderToDisk();
        }

        private void buttonCalculateToDisk_Click(object sender, System.EventArgs e)
        {
           // The whole calculation to disk is delegated to the fractal.
           mFractal.CalculateToDisk();
        }

        private void rControlFractalImages1_Load(object sender, System.EventArgs e)
        {

        }

        private void propertyGridCalculations_Click(object sender, System.EventArgs e)
        {

        }

        private void buttonSetFormula_Click(object sender, System.EventArgs e)
        {
            // The combo's text is one of the names that FillComboBox put into it in the
            // constructor.
            mFractal.SetFormula(comboBoxFormula.Text);
            // The property grid is rebound to whatever GetFormula returns now. The formula label
            // is refreshed later by MainWindow_Activated or RefreshFractalWindows, not here.
            propertyGridFormula.SelectedObject = mFractal.GetFormula();
            // The new formula comes with a fresh optimization array, which the Optimization tab
            // and the picture must show and edit.
            rControlAreaArray1.SetArray(mFractal.Optimization);
            rControlImageGridPanel1.SetOptimization(mFractal.Optimization);
        }
 

        private void tabControlImages_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            
        }

        private void rCIGPBuddhaBrot_Load(object sender, System.EventArgs e)
        {

        }

        private void tabPageColorings_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Maps each display-method item text to one of six numeric images and gives it to the
        /// Colorings picture. The picture is drawn only when the matching calculation flag is set.
        /// For example, choosing "Time-Spent Inside" with TimeSpentInside false assigns TimeSpentIn
        /// without calling DrawSelected. A text that matches no branch changes nothing.
        /// </summary>
        private void comboBoxSelectDisplayMethod_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxSelectDisplayMethod.Text == "Buddhabrot Outside")
            {
                rControlImageColorings.SetNumericImage(mFractal.BuddhabrotOut);
                if (mFractal.mCalculationInfo.BuddhabrotOutside)
                    rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
            }
            if (comboBoxSelectDisplayMethod.Text == "Buddhabrot Inside")
            {
                rControlImageColorings.SetNumericImage(mFractal.BuddhabrotIn);
                if (mFractal.mCalculationInfo.BuddhabrotInside)
                    rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
            }
            if (comboBoxSelectDisplayMethod.Text == "Calculation-Path Outside")
            {
                rControlImageColorings.SetNumericImage(mFractal.CalculationPathOut);
                if (mFractal.mCalculationInfo.CalculationPathOutside)
                    rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
            }
            if (comboBoxSelectDisplayMethod.Text == "Calculation-Path Inside")
            {
                rControlImageColorings.SetNumericImage(mFractal.CalculationPathIn);
                if (mFractal.mCalculationInfo.CalculationPathInside)
                    rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
            }
            if (comboBoxSelectDisplayMethod.Text == "Time-Spent Outside")
            {
                rControlImageColorings.SetNumericImage(mFractal.TimeSpentOut);
                if (mFractal.mCalculationInfo.TimeSpentOutside)
                    rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
            }
            if (comboBoxSelectDisplayMethod.Text == "Time-Spent Inside")
            {
                rControlImageColorings.SetNumericImage(mFractal.TimeSpentIn);
                if (mFractal.mCalculationInfo.TimeSpentInside)
                    rControlImageColorings.rPictureBoxArea1.DrawSelected(true);
            }
        }

        private void comboBoxFormula_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void menuAbout_Click(object sender, System.EventArgs e)
        {
            // Opens the About dialog without blocking, so the main window stays usable.
            new AboutDialog().Show();
        }

        private void menuItemHelp_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process p1 = new System.Diagnostics.Process();
            // The path is the Help folder under StartDirectory, not under the current directory at
            // the time of the click.
            p1.StartInfo.FileName = StartDirectory + "\\Help\\Lanredor.chm";
            p1.Start();
        }

        private void menuSaveAs_Click(object sender, System.EventArgs e)
        {
            // Same project filter as Open, with index 1 preselecting it.
            saveFileDialog1.Filter =
                "Lanredor Project(*.rpr)|*.rpr|All(*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // FileName is set before saving, so this save and every later Save go to the
                    // chosen path.
                    mFractal.FileName = saveFileDialog1.FileName;
                    mFractal.SaveToFile();
                }
                catch
                {
                    MessageBox.Show("Could not sae File");
                }
            }
            
        }

        private void paneAll_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sizes the image area to fill the space left of the right-docked Properties panel: with a
        /// form width of 1020 and a Properties width of 255, both panelImage and tabControlImages
        /// become 765 wide.
        /// </summary>
        private void MainWindow_SizeChanged(object sender, System.EventArgs e)
        {
            panelImage.Width = this.Width - this.Properties.Width;
              tabControlImages.Width = this.Width - this.Properties.Width;
        }
    }

}
