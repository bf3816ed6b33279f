/*
 * Drives a fractal calculation: it takes a formula object from a plugin holder, owns the input and
 * output grid areas and seven numeric images, and hands them to the formula before each run. The
 * shared calculation-info flags decide which images InitNumericImages rebuilds and passes on, so
 * Calculate, RenderToDisk and CalculateToDisk all rebuild first and then run the formula. The
 * Mandelbrot image is laid on the input grid and the six other images on the output grid. The disk
 * variants save the fresh Mandelbrot and Buddhabrot images, then put the previous image objects
 * back in the fields. Save and load write and read the two grid areas in a fixed order.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace CRFractal
{
	/// <summary>
	/// Centralize all actions related to compute all the fractal set and drawing the entire thing
	/// </summary>
	public class RFractal
	{
		/// <summary>
		/// Grid area of the plane the formula iterates over; the Mandelbrot image is bound to its
		/// grid.
		/// </summary>
		private LanredorPluginInterface.RCommon.RGridArea mInputGridArea;		
		/// <summary>
		/// Grid area that the Buddhabrot, calculation-path and time-spent images are laid on.
		/// </summary>
		private LanredorPluginInterface.RCommon.RGridArea mOutputGridArea;
		private LanredorPluginInterface.RCommon.RAreaOptimizationArray mOptimization;
		private LanredorPluginInterface.RFractalFormulaAbstract mFormula;
		private LanredorPluginInterface.RNumericImage.RNumericImageAbstract mMandelBrot;
		private LanredorPluginInterface.RNumericImage.RNumericImageAbstract mBuddhabrotIn;
		private LanredorPluginInterface.RNumericImage.RNumericImageAbstract mBuddhabrotOut;
		private LanredorPluginInterface.RNumericImage.RNumericImageAbstract mCalculationPathIn;
		private LanredorPluginInterface.RNumericImage.RNumericImageAbstract mCalculationPathOut;
		private LanredorPluginInterface.RNumericImage.RNumericImageAbstract mTimeSpentIn;
		private LanredorPluginInterface.RNumericImage.RNumericImageAbstract mTimeSpentOut;

		/// <summary>
		/// Flags object shared with the formula; SetFormula hands this same object to each new
		/// formula, so the chosen outputs carry over when the formula is switched.
		/// </summary>
		public LanredorPluginInterface.RCalculationInfo mCalculationInfo;

		private Lanredor.LanredorPluginHolder mPluginHolder;

		/// <summary>
		/// Wrapped by FileName and used by the parameterless SaveToFile and LoadFromFile.
		/// </summary>
		public string mFileName;

		#region Formulas
		/// <summary>
		/// Adds names for indices 0 to MaxIndex-1 in order, so a combo box index matches the plugin
		/// holder index; with MaxIndex 0 the box ends up empty.
		/// </summary>
		public void FillComboBox ( ComboBox nComboBox ) {
			nComboBox.Items.Clear ();
			for ( int a=0;a<this.mPluginHolder.MaxIndex;a++)
				nComboBox.Items.Add ( this.mPluginHolder.GetName ( a ) );		
		}

		/// <summary>
		/// Order matters here: SetFormula must run before any mFormula call below, and the images
		/// must exist before they are handed to the formula.
		/// </summary>
		public RFractal()
		{
			this.mInputGridArea			= new LanredorPluginInterface.RCommon.RGridArea();
			this.mOutputGridArea		= new LanredorPluginInterface.RCommon.RGridArea();
			this.mCalculationInfo		= new LanredorPluginInterface.RCalculationInfo();

			// Plugins
			this.mPluginHolder			= new Lanredor.LanredorPluginHolder ( 50 );
			// The default formula is whatever name the holder reports at index 0 after both the
			// directory load and the two built-in additions.
			this.mPluginHolder.LoadPluginsFromDirectory ( Lanredor.MainWindow.StartDirectory );
			this.mPluginHolder.AddPlugin ( new Lanredor.LanredorPlugin ( "ZPowerEx", new RFractalFormulaPluginInfo ( "ZPowerEx", typeof ( RFractalFormulaPowerEx ) ) ) );
			this.mPluginHolder.AddPlugin ( new Lanredor.LanredorPlugin ( "Sum", new RFractalFormulaPluginInfo ( "Sum", typeof ( RFractalFormulaSum ) ) ) );
			this.SetFormula ( this.mPluginHolder.GetName ( 0 ) );

			// Starting size only; InitNumericImages later builds each enabled image again from its
			// grid.
			int l_Height					= 200;
			int l_Width						= 320;

			// Numeric Images: Mandelbrot
			this.mMandelBrot				= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( l_Width, l_Height );
			
			// Numeric Images: Buddhabrot
			this.mBuddhabrotOut			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( l_Width, l_Height );
			this.mBuddhabrotIn			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( l_Width, l_Height );

			this.mCalculationPathOut	= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( l_Width, l_Height );
			this.mCalculationPathIn		= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( l_Width, l_Height );
			
			this.mTimeSpentOut		= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( l_Width, l_Height );
			this.mTimeSpentIn			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( l_Width, l_Height );

			// Binds each image to its area's grid: Mandelbrot to input, the rest to output.
			this.mMandelBrot.SetGrid ( this.mInputGridArea.Grid );

			this.mBuddhabrotOut.SetGrid ( this.mOutputGridArea.Grid );
			this.mBuddhabrotIn.SetGrid ( this.mOutputGridArea.Grid );

			this.mCalculationPathOut.SetGrid ( this.mOutputGridArea.Grid );
			this.mCalculationPathIn.SetGrid ( this.mOutputGridArea.Grid );

			this.mTimeSpentOut.SetGrid ( this.mOutputGridArea.Grid );
			this.mTimeSpentIn.SetGrid ( this.mOutputGridArea.Grid );
			

			// The formula is given its starting images here. Output images reach it only through
			// InitNumericImages, and only when their kind is enabled.
			this.mFormula.SetMandelbrot ( this.mMandelBrot );
			this.mFormula.SetGridArea ( this.mInputGridArea );
			this.mFormula.SetCalculationInfo ( this.mCalculationInfo );

			// Replaces the array SetFormula created a few lines earlier, so the formula ends up
			// holding this second one.
			this.mOptimization			= new LanredorPluginInterface.RCommon.RAreaOptimizationArray( 150 );	// Default Optimizaion Disctance
			this.mFormula.SetOptimization ( this.mOptimization );
		}

		/// <summary>
		/// Assigns into the existing grid-area object and re-sends it to the formula; Calculate
		/// re-sends it again through InitNumericImages.
		/// </summary>
		public void SetInputArea ( LanredorPluginInterface.RCommon.RArea nArea ) {
			this.mInputGridArea.Area		= nArea;
			this.mFormula.SetGridArea ( this.mInputGridArea );
		}

		/// <summary>
		/// The output area is not passed to the formula here. Output images get it in
		/// InitNumericImages, and only when they are enabled.
		/// </summary>
		public void SetOutputArea ( LanredorPluginInterface.RCommon.RArea nArea ) {
			this.mOutputGridArea.Area		= nArea;
		}

		/// <summary>
		/// Gives the new formula the shared calculation info and a new optimization array only; the
		/// grid area and Mandelbrot image reach it at the next InitNumericImages (the image only
		/// when MSet is on), and SetProgress must be called again.
		/// </summary>
		public void SetFormula ( string FormulaType ) {
			this.mFormula						= this.mPluginHolder.GetFormula ( FormulaType );
			this.mFormula.SetCalculationInfo ( this.mCalculationInfo );
			this.mOptimization					= new LanredorPluginInterface.RCommon.RAreaOptimizationArray( 150 );	// Default Optimizaion Disctance
			this.mFormula.SetOptimization ( this.mOptimization );
		}

		/// <summary>
		/// Goes to the current formula only, so call it after any SetFormula.
		/// </summary>
		public void SetProgress ( LanredorPluginInterface.RProgress nProgress ) {
			this.mFormula.SetProgress ( nProgress );
		}

		#endregion

		#region Buddhabrot
		/// <summary>
		/// For each enabled kind, builds a fresh image on the current grid that keeps the previous
		/// image's gradient, resets its values and hands it to the formula; disabled kinds keep
		/// their old objects and are not passed on. The input grid area is re-sent in every case.
		/// </summary>
		protected void InitNumericImages () {
			if ( this.mCalculationInfo.MSet ) {
				this.mMandelBrot				= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( this.mInputGridArea.Grid, this.mMandelBrot.GetGradient () );
				// Start value for the Mandelbrot image; the output images start at 0.
				this.mMandelBrot.SetToInitValue ( 23 );
				this.mFormula.SetMandelbrot ( this.mMandelBrot );
			}
			this.mFormula.SetGridArea ( this.mInputGridArea );

			// Buddhabrot-Inside
			if ( this.mCalculationInfo.BuddhabrotInside ) {
				this.mBuddhabrotIn			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( this.mOutputGridArea.Grid, this.mBuddhabrotIn.GetGradient () );
				this.mBuddhabrotIn.SetToInitValue ( 0 );
				// Each output kind re-sends the same output grid area, so it reaches the formula
				// whenever at least one of them is enabled.
				this.mFormula.SetBuddhaGridArea ( this.mOutputGridArea );
				this.mFormula.SetBuddhabrotIn ( this.mBuddhabrotIn );
			}

			// Buddhabrot-Outside
			if ( this.mCalculationInfo.BuddhabrotOutside ) {
				this.mBuddhabrotOut			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( this.mOutputGridArea.Grid, this.mBuddhabrotOut.GetGradient () );
				this.mBuddhabrotOut.SetToInitValue ( 0 );
				this.mFormula.SetBuddhaGridArea ( this.mOutputGridArea );
				this.mFormula.SetBuddhabrotOut ( this.mBuddhabrotOut );
			}

			// Calculation Path - Inside
			if ( this.mCalculationInfo.CalculationPathInside ) {
				this.mCalculationPathIn			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( this.mOutputGridArea.Grid, this.mCalculationPathIn.GetGradient () );
				this.mCalculationPathIn.SetToInitValue ( 0 );
				this.mFormula.SetBuddhaGridArea ( this.mOutputGridArea );
				this.mFormula.SetCalculationPathIn ( this.mCalculationPathIn );
				// Function is set on each run: logarithmic for path-inside and both time-spent
				// images, linear for path-outside, replacing whatever function the carried-over
				// gradient had.
				this.mCalculationPathIn.Gradient.Function	= Inferno.Utilities.MarkerList.RFunctions.Logaritmic;
			}

			// Calculation Path - Outside
			if ( this.mCalculationInfo.CalculationPathOutside) {
				this.mCalculationPathOut			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( this.mOutputGridArea.Grid, this.mCalculationPathOut.GetGradient () );
				this.mCalculationPathOut.SetToInitValue ( 0 );
				this.mFormula.SetBuddhaGridArea ( this.mOutputGridArea );
				this.mFormula.SetCalculationPathOut ( this.mCalculationPathOut );
				this.mCalculationPathOut.Gradient.Function	= Inferno.Utilities.MarkerList.RFunctions.Linear;
			}

			// Time Spend - Inside
			if ( this.mCalculationInfo.TimeSpentInside) {
				this.mTimeSpentIn			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( this.mOutputGridArea.Grid, this.mTimeSpentIn.GetGradient () );
				this.mTimeSpentIn.SetToInitValue ( 0 );
				this.mFormula.SetBuddhaGridArea ( this.mOutputGridArea );
				this.mFormula.SetTimeSpentIn ( this.mTimeSpentIn );
				this.mTimeSpentIn.Gradient.Function	= Inferno.Utilities.MarkerList.RFunctions.Logaritmic;
			}

			// Time Spend - Outside
			if ( this.mCalculationInfo.TimeSpentOutside) {
				this.mTimeSpentOut			= new LanredorPluginInterface.RNumericImage.RNumericImagePallete( this.mOutputGridArea.Grid, this.mTimeSpentOut.GetGradient () );
				this.mTimeSpentOut.SetToInitValue ( 0 );
				this.mFormula.SetBuddhaGridArea ( this.mOutputGridArea );
				this.mFormula.SetTimeSpentOut ( this.mTimeSpentOut );
				this.mTimeSpentOut.Gradient.Function	= Inferno.Utilities.MarkerList.RFunctions.Logaritmic;
			}

		}		
		#endregion

		#region Save & Load
		public string FileName {
			get {
				return this.mFileName;
			}
			set {
				this.mFileName = value;
			}
		}

		/// <summary>
		/// Writes the input grid area and then the output one, labelled Input and Output;
		/// LoadFromFile reads them back in that same order, so the two methods must change
		/// together.
		/// </summary>
		public void SaveToFile ( string nFileName ) {
			System.IO.StreamWriter l_File	= new StreamWriter ( nFileName );

			this.mInputGridArea.SaveToFile		( l_File  , "Input");
			this.mOutputGridArea.SaveToFile		( l_File , "Output" );
			
			l_File.Close ();
		}

		/// <summary>
		/// Uses mFileName, so FileName must be set first.
		/// </summary>
		public void SaveToFile () {
			this.SaveToFile ( this.mFileName );
		}

		public void LoadFromFile ( string nFileName ) {
			// Reads input before output to match the write order; the using block closes the
			// reader even when a read throws.
			using ( System.IO.StreamReader l_File	= new StreamReader ( nFileName ) ) {
				this.mInputGridArea.LoadFromFile	( l_File );
				this.mOutputGridArea.LoadFromFile	( l_File );
			}
		}

		public void LoadFromFile () {
			this.LoadFromFile ( this.mFileName );
		}
		#endregion

		#region Properties				
		/// <summary>
		/// Replacing the object leaves images bound in the constructor on the old grid; Calculate
		/// re-sends the new one to the formula and rebuilds enabled images from it.
		/// </summary>
		public LanredorPluginInterface.RCommon.RGridArea InputGrid {
			get {
				return this.mInputGridArea;
			}
			set {
				this.mInputGridArea = value;
			}
		}
		
		/// <summary>
		/// Same as InputGrid but for the output images; the new object reaches the formula only
		/// when some output kind is enabled.
		/// </summary>
		internal LanredorPluginInterface.RCommon.RGridArea OutputGrid {
			get {
				return this.mOutputGridArea;
			}
			set {
				this.mOutputGridArea = value;
			}
		}

		/// <summary>
		/// Returns the current formula object, which changes on each SetFormula call.
		/// </summary>
		public LanredorPluginInterface.RFractalFormulaAbstract GetFormula () {
			return this.mFormula;
		}

		public LanredorPluginInterface.RNumericImage.RNumericImageAbstract Mandelbrot {
			get {
				return this.mMandelBrot;
			}
			set {
				this.mMandelBrot = value;
			}
		}

		public LanredorPluginInterface.RNumericImage.RNumericImageAbstract BuddhabrotOut {
			get {
				return this.mBuddhabrotOut;
			}
			set {
				this.mBuddhabrotOut = value;
			}
		}

		public LanredorPluginInterface.RNumericImage.RNumericImageAbstract BuddhabrotIn {
			get {
				return this.mBuddhabrotIn;
			}
			set {
				this.mBuddhabrotIn = value;
			}
		}

		public LanredorPluginInterface.RNumericImage.RNumericImageAbstract CalculationPathOut {
			get {
				return this.mCalculationPathOut;
			}
			set {
				this.mCalculationPathOut = value;
			}
		}

		public LanredorPluginInterface.RNumericImage.RNumericImageAbstract CalculationPathIn {
			get {
				return this.mCalculationPathIn;
			}
			set {
				this.mCalculationPathIn = value;
			}
		}

		public LanredorPluginInterface.RNumericImage.RNumericImageAbstract TimeSpentOut {
			get {
				return this.mTimeSpentOut;
			}
			set {
				this.mTimeSpentOut = value;
			}
		}

		public LanredorPluginInterface.RNumericImage.RNumericImageAbstract TimeSpentIn {
			get {
				return this.mTimeSpentIn;
			}
			set {
				this.mTimeSpentIn = value;
			}
		}

		#endregion

		#region Methods				
		/// <summary>
		/// InitNumericImages must run first so the formula works on freshly reset images laid on
		/// the current grids, not on the previous run's images.
		/// </summary>
		public void Calculate () {
			this.InitNumericImages();
			this.mFormula.Calculate ();

		}

		/// <summary>
		/// Calculates into fresh images, saves the Mandelbrot and Buddhabrot ones as bitmaps, then
		/// puts the previous objects back so the properties return what they did before. The
		/// formula keeps the fresh images, and enabled path and time-spent images are replaced and
		/// not restored.
		/// </summary>
		public void RenderToDisk () {
			// Store the NumericImages in the current Memory
			LanredorPluginInterface.RNumericImage.RNumericImageAbstract l_MandelBrot	= null;
			// Only kinds enabled now are remembered; the flags are read again after the run to
			// choose which to save and restore.
			LanredorPluginInterface.RNumericImage.RNumericImageAbstract l_BuddhaIn		= null;
			LanredorPluginInterface.RNumericImage.RNumericImageAbstract l_BuddhaOut		= null;
			if ( this.mCalculationInfo.MSet )
				l_MandelBrot				= this.mMandelBrot;
			if ( this.mCalculationInfo.BuddhabrotInside )
				l_BuddhaIn					= this.mBuddhabrotIn;
			if ( this.mCalculationInfo.BuddhabrotOutside )
				l_BuddhaOut					= this.mBuddhabrotOut;
			
			this.InitNumericImages();
			this.mFormula.Calculate ();

			// Save the current Number
			if ( this.mCalculationInfo.MSet) {
				// Saves the fresh image first, then restores the kept one.
				this.mMandelBrot.SaveBitMap ();
				this.mMandelBrot				= l_MandelBrot;
			}
			if ( this.mCalculationInfo.BuddhabrotInside) {
				this.mBuddhabrotIn.SaveBitMap ();
				this.mBuddhabrotIn				= l_BuddhaIn;
			}
			if ( this.mCalculationInfo.BuddhabrotOutside) {
				this.mBuddhabrotOut.SaveBitMap ();
				this.mBuddhabrotOut				= l_BuddhaOut;
			}
		}

		/// <summary>
		/// Same sequence as RenderToDisk, but each image is written with SaveDataToFile instead of
		/// as a bitmap.
		/// </summary>
		public void CalculateToDisk () {
			// Store the NumericImages in the current Memory
			LanredorPluginInterface.RNumericImage.RNumericImageAbstract l_MandelBrot	= null;
			LanredorPluginInterface.RNumericImage.RNumericImageAbstract l_BuddhaIn		= null;
			LanredorPluginInterface.RNumericImage.RNumericImageAbstract l_BuddhaOut		= null;

			if ( this.mCalculationInfo.MSet )
				l_MandelBrot				= this.mMandelBrot;
			if ( this.mCalculationInfo.BuddhabrotInside )
				l_BuddhaIn		= this.mBuddhabrotIn;
			if ( this.mCalculationInfo.BuddhabrotOutside )
				l_BuddhaOut		= this.mBuddhabrotOut;

			this.InitNumericImages();
			this.mFormula.Calculate ();

			// Save the current Number
			if ( this.mCalculationInfo.MSet) {
				this.mMandelBrot.SaveDataToFile ();
				this.mMandelBrot				= l_MandelBrot;
			}
			if ( this.mCalculationInfo.BuddhabrotInside) {
				this.mBuddhabrotIn.SaveDataToFile ();
				this.mBuddhabrotIn				= l_BuddhaIn;
			}
			if ( this.mCalculationInfo.BuddhabrotOutside) {
				this.mBuddhabrotOut.SaveDataToFile ();
				this.mBuddhabrotOut				= l_BuddhaOut;
			}
		}
		#endregion

		#region Engine Properties
		/// <summary>
		/// Read-only; SetFormula replaces the array, so a reference taken before a formula switch
		/// no longer matches the formula's.
		/// </summary>
		public LanredorPluginInterface.RCommon.RAreaOptimizationArray Optimization {
			get {
				return this.mOptimization;
			}
		}
		#endregion
	}
}
