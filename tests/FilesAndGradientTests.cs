/*
 * Tests project save and load, the numeric image's data and picture files, the free-name saving to
 * disk and the gradient's scaling and colour blending. xUnit makes a new instance for every test,
 * so each test gets its own empty temporary directory from the constructor, and Dispose removes
 * it. The tests that change the current directory rely on Dispose to restore it.
 */
using System;
using System.Drawing;
using System.IO;
using CRFractal;
using Inferno.Utilities;
using LanredorPluginInterface.RCommon;
using LanredorPluginInterface.RNumericImage;
using Xunit;

namespace LanredorTests
{
    public class FilesAndGradientTests : IDisposable
    {
        private readonly string mDirectory;
        private readonly string mStartDirectory;

        public FilesAndGradientTests()
        {
            mStartDirectory = Directory.GetCurrentDirectory();
            // A new Guid in the name keeps runs that happen at the same time from sharing or
            // deleting each other's files.
            mDirectory = Path.Combine(Path.GetTempPath(), "lanredor-" + Guid.NewGuid());
            Directory.CreateDirectory(mDirectory);
        }

        public void Dispose()
        {
            // The start directory is restored before the delete, so no later test is left in a
            // directory that no longer exists.
            Directory.SetCurrentDirectory(mStartDirectory);
            Directory.Delete(mDirectory, true);
        }

        [Fact]
        public void ProjectSaveAndLoadWriteIntoTheSameGridObjects()
        {
            RFractal f = FractalFixture.Create();
            f.InputGrid.Area.Copy(new RArea(-1.5, -0.25, 0.5, 0.75));
            f.InputGrid.Grid.X = 40;
            f.OutputGrid.Grid.Y = 30;
            f.FileName = Path.Combine(mDirectory, "project.rpr");
            f.SaveToFile();

            // The references are taken before the load so the asserts can show that loading fills
            // these same objects instead of replacing them. Anyone holding them then sees the
            // loaded values.
            RArea inputArea = f.InputGrid.Area;
            RVectorInt outputGrid = f.OutputGrid.Grid;
            inputArea.Copy(new RArea(0, 0, 0, 0));
            f.InputGrid.Grid.X = 1;
            outputGrid.Y = 1;
            f.LoadFromFile();

            Assert.Same(inputArea, f.InputGrid.Area);
            Assert.Same(outputGrid, f.OutputGrid.Grid);
            Assert.Equal(new[] { -1.5, -0.25, 0.5, 0.75 }, new[] { inputArea.Left, inputArea.Top, inputArea.Right, inputArea.Bottom });
            Assert.Equal(40, f.InputGrid.Grid.X);
            Assert.Equal(30, outputGrid.Y);
            // The output width was never changed, so it keeps the fixture's 400 through the save
            // and load.
            Assert.Equal(400, f.OutputGrid.Grid.X);
        }

        [Fact]
        public void NumericImageDataRoundTripReplacesSizeAndValues()
        {
            // With width 3, index y * 3 + x puts (0, 0) first and (2, 1) last of the 6 values;
            // uint.MaxValue checks that all 32 bits survive. The file holds 8 bytes of size and
            // then 24 bytes of values.
            RNumericImagePallete saved = new RNumericImagePallete(3, 2);
            saved[0, 0] = 5;
            saved[2, 1] = uint.MaxValue;
            string file = Path.Combine(mDirectory, "image.rni");
            saved.SaveDataToFile(file);

            // The target starts as 10 x 10 filled with 9, so the 0 at (1, 0) proves the values
            // come from the file and not from before.
            RNumericImagePallete loaded = new RNumericImagePallete(10, 10);
            loaded.SetToInitValue(9);
            loaded.LoadDataFromFile(file);

            Assert.Equal(3, loaded.Width);
            Assert.Equal(2, loaded.Height);
            Assert.Equal(5u, loaded[0, 0]);
            Assert.Equal(0u, loaded[1, 0]);
            Assert.Equal(uint.MaxValue, loaded[2, 1]);
        }

        [Fact]
        public void NumericImageLoadOfAWrongFileThrowsAndLeavesSizeAndValues()
        {
            RNumericImagePallete image = new RNumericImagePallete(3, 2);
            image[2, 1] = 7;
            string file = Path.Combine(mDirectory, "wrong.txt");
            File.WriteAllText(file, "hello world\nsecond line\n");

            // The first text bytes are read as width and height, and the read throws on the
            // allocation or the short read. Any exception type is accepted, and the fields are
            // only assigned after every read.
            Assert.ThrowsAny<Exception>(() => image.LoadDataFromFile(file));

            Assert.Equal(3, image.Width);
            Assert.Equal(2, image.Height);
            Assert.Equal(7u, image[2, 1]);
        }

        [Fact]
        public void SaveBitMapPicksTheFormatByTheExtension()
        {
            RNumericImagePallete image = new RNumericImagePallete(4, 3);
            // The upper-case extensions check that SaveBitMap lowers the extension before choosing
            // the format.
            string[] names = { "a.BMP", "a.JPG", "a.GIF" };
            byte[][] magic = { new byte[] { 0x42, 0x4D }, new byte[] { 0xFF, 0xD8 }, new byte[] { 0x47, 0x49 } };
            for (int i = 0; i < names.Length; i++)
            {
                string file = Path.Combine(mDirectory, names[i]);
                image.SaveBitMap(file);
                byte[] head = File.ReadAllBytes(file);
                // Only the first two bytes are compared, with the signature expected for each
                // format.
                Assert.Equal(magic[i], new[] { head[0], head[1] });
            }
        }

        [Fact]
        public void RenderAndCalculateToDiskNeverOverwriteEarlierFiles()
        {
            RFractal f = FractalFixture.CreateSmall();
            // GetFreeFileName looks for relative names, so the current directory decides where the
            // files go.
            Directory.SetCurrentDirectory(mDirectory);
            f.RenderToDisk();
            // The second render finds the first render's names taken and counts on to the next
            // free numbers.
            f.RenderToDisk();
            f.CalculateToDisk();

            // MSet and Buddhabrot Outside are on: two pictures a render, two data files.
            Assert.Equal(4, Directory.GetFiles(mDirectory, "*.bmp").Length);
            string[] data = Directory.GetFiles(mDirectory, "*.rni");
            Assert.Equal(2, data.Length);
            RNumericImagePallete loaded = new RNumericImagePallete();
            loaded.LoadDataFromFile(Path.Combine(mDirectory, "Lanredor0.rni"));
            Assert.Equal(100u, loaded[2, 2]);
            using (Bitmap b = new Bitmap(Path.Combine(mDirectory, "Lanredor0.bmp")))
                Assert.Equal(4, b.Width);
        }

        [Fact]
        public void GradientScalesLinearlyOrLogarithmicallyAndBlendsBetweenMarkers()
        {
            MarkerList gradient = new MarkerList();
            // Linear scaling gives 25 / 100 = 0.25, and a largest value of 0 gives 0 instead of a
            // division by zero.
            Assert.Equal(0.25, gradient.Scale(25, 100), 12);
            Assert.Equal(0.0, gradient.Scale(5, 0), 12);
            gradient.Function = MarkerList.RFunctions.Logaritmic;
            // Logarithmic scaling adds 1 to both values, so 0 maps to 0 and the largest value maps
            // to 1.
            Assert.Equal(Math.Log(26) / Math.Log(101), gradient.Scale(25, 100), 12);

            Assert.Equal(Color.Black.ToArgb(), gradient.GetColor(0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), gradient.GetColor(1).ToArgb());
            gradient.Add(new MarkerList.Marker(0.5, Color.FromArgb(200, 0, 0)));
            // 0.25 lies halfway between black at 0 and the new marker at 0.5, so red is 200 / 2 =
            // 100.
            Assert.Equal(Color.FromArgb(100, 0, 0).ToArgb(), gradient.GetColor(0.25).ToArgb());
            Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), gradient.GetColor(0.5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), gradient.GetColor(2).ToArgb());
        }
    }
}
