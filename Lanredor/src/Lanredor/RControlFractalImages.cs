/*
 * Handles the buttons of the fractal images panel. The display method chosen in the combo box
 * selects one of the seven numeric images held by the assigned fractal. That image can be loaded
 * from or saved to a numeric image file, or written out as a bitmap. Fractal must be set before
 * any button is used, because each handler reaches the images through it. Loading and bitmap
 * saving report failure in a message box, while numeric saving skips quietly when no image
 * matches.
 */
using System;
using System.Windows.Forms;
using LanredorPluginInterface.RNumericImage;

namespace Lanredor
{
    public partial class RControlFractalImages : UserControl
    {
        /// <summary>
        /// The values follow the order of the combo box items in the designer, so each value equals
        /// its item's index.
        /// </summary>
        public enum RFractalType
        {
            Mandelbrot = 0,
            BuddhabrotIn = 1,
            BuddhabrotOut = 2,
            CalculationPathIn = 3,
            CalculationPathOut = 4,
            TimeSpentIn = 5,
            TimeSpentOut = 6
        }

        private CRFractal.RFractal mFractal;
        private RFractalType mActiveFractalImage;

        public RControlFractalImages()
        {
            InitializeComponent();
            mActiveFractalImage = RFractalType.Mandelbrot;
        }

        public CRFractal.RFractal Fractal
        {
            get { return mFractal; }
            set { mFractal = value; }
        }

        private void buttonLoadNumericImage_Click(object sender, EventArgs e)
        {
            // FilterIndex is 1-based, so 1 preselects the .rni entry.
            openFileDialog1.Filter = "Lanredor Numeric Image(*.rni)|*.rni|All(*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A null image and any load failure both end in the message.
                    GetActiveNumericImage().LoadDataFromFile(openFileDialog1.FileName);
                }
                catch
                {
                    MessageBox.Show("Could not load numeric image");
                }
            }
        }

        /// <summary>
        /// Compares the combo box text exactly against the designer's item strings. An item renamed
        /// there but not here makes this return null.
        /// </summary>
        private RNumericImageAbstract GetActiveNumericImage()
        {
            string method = comboBoxSelectDisplayMethod.Text;
            if (method == "Mandelbrot")
                return mFractal.Mandelbrot;
            if (method == "Buddhabrot Outside")
                return mFractal.BuddhabrotOut;
            if (method == "Buddhabrot Inside")
                return mFractal.BuddhabrotIn;
            if (method == "Calculation-Path Outside")
                return mFractal.CalculationPathOut;
            if (method == "Calculation-Path Inside")
                return mFractal.CalculationPathIn;
            if (method == "Time-Spent Outside")
                return mFractal.TimeSpentOut;
            if (method == "Time-Spent Inside")
                return mFractal.TimeSpentIn;
            return null;
        }

        private void buttonSaveNumericImage_Click(object sender, EventArgs e)
        {
            saveFileNumericImage.Filter = "Lanredor Numeric Image(*.rni)|*.rni|All(*.*)|*.*";
            saveFileNumericImage.FilterIndex = 1;
            // The chosen method name becomes the suggested file name.
            saveFileNumericImage.FileName = comboBoxSelectDisplayMethod.Text;
            if (saveFileNumericImage.ShowDialog() == DialogResult.OK)
            {
                RNumericImageAbstract image = GetActiveNumericImage();
                // A null image is skipped with no message, unlike the load and bitmap handlers.
                if (image != null)
                    image.SaveDataToFile(saveFileNumericImage.FileName);
            }
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void buttonSaveBitmap_Click(object sender, EventArgs e)
        {
            // FilterIndex 1 preselects Bmp, but only the file name is passed to SaveBitMap.
            saveFileImage.Filter = "Bmp|*.BMP|Jpg|*.JPG|Gif|*.GIF";
            saveFileImage.FilterIndex = 1;
            saveFileImage.FileName = comboBoxSelectDisplayMethod.Text;
            if (saveFileImage.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A null image and any save failure both end in the message.
                    GetActiveNumericImage().SaveBitMap(saveFileImage.FileName);
                }
                catch
                {
                    MessageBox.Show("Could not save image");
                }
            }
        }

        private void comboBoxSelectDisplayMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
