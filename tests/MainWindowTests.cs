/*
 * Drives the main window the way a user would, but without a screen: it reads the window's private
 * fields by reflection and calls its event handlers directly. It then checks what those handlers
 * changed in the fractal, the picture panel and the tool bar. Each test builds a fresh window
 * after pointing the current directory at the test output folder, and Dispose releases it. Fields
 * and handlers are found by name, so renaming one in the window breaks these tests at run time
 * rather than at compile time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CRFractal;
using Lanredor;
using LanredorPluginInterface.RCommon;
using Xunit;

namespace LanredorTests
{
    /// <summary>
    /// The main window as the program starts it, driven through its own handlers.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly MainWindow mWindow;

        public MainWindowTests()
        {
            // Set before the window is built, so any relative path it reads or writes resolves in
            // the test output folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            mWindow = new MainWindow();
        }

        public void Dispose()
        {
            mWindow.Dispose();
        }

        private static object Get(object Owner, string Name)
        {
            Type t = Owner.GetType();
            // Asking a derived type for a field does not return private fields that a base class
            // declares, so the loop walks up BaseType. If no class declares the name, t becomes
            // null and the next GetField throws.
            while (t.GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
                t = t.BaseType;
            return t.GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Owner);
        }

        private static void Click(object Owner, string Handler)
        {
            // Only non-public instance methods are searched. The handler gets a null sender and
            // EventArgs.Empty, so this helper suits only handlers that ignore their arguments.
            Owner.GetType().GetMethod(Handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Owner, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void NewOptimizationAddsAnAreaAndSwitchesToOptimizeMode()
        {
            RControlAreaArray areas = (RControlAreaArray)Get(mWindow, "rControlAreaArray1");
            RFractal fractal = (RFractal)Get(mWindow, "mFractal");
            Click(areas, "buttonNew_Click");

            Assert.Equal(2, fractal.Optimization.GetMaxIndex());
            Assert.Equal(1, fractal.Optimization.Active);
            RControlImageGridPanel panel = (RControlImageGridPanel)Get(mWindow, "rControlImageGridPanel1");
            Assert.Equal(RPictureBoxAreaPanel.RControlMode.Optimization, panel.rPictureBoxArea1.Mode);
            Assert.Equal("Input Area", ((ToolBarButton)Get(mWindow, "toolBarOptimize")).Text);
        }

        [Fact]
        public void SetFormulaHandsTheNewOptimizationArrayToTheTabAndThePicture()
        {
            RFractal fractal = (RFractal)Get(mWindow, "mFractal");
            ComboBox formulas = (ComboBox)Get(mWindow, "comboBoxFormula");
            formulas.SelectedItem = "Sum";
            Click(mWindow, "buttonSetFormula_Click");

            Assert.IsType<RFractalFormulaSum>(fractal.GetFormula());
            Assert.Same(fractal.GetFormula(), ((PropertyGrid)Get(mWindow, "propertyGridFormula")).SelectedObject);
            RControlImageGridPanel panel = (RControlImageGridPanel)Get(mWindow, "rControlImageGridPanel1");
            // Assert.Same checks identity, so the picture and the area list must hold the new
            // Optimization object itself, not an older array.
            Assert.Same(fractal.Optimization, Get(panel.rPictureBoxArea1, "mOptimizations"));
            Assert.Same(fractal.Optimization, Get(Get(mWindow, "rControlAreaArray1"), "mArray"));

            // The array the picture draws into is the one the new formula skips.
            fractal.Optimization.GetActive().Copy(new RArea(-2, -1, 2, 1));
            fractal.Calculate();
            Assert.Equal(100u, fractal.Mandelbrot[0, 0]);
        }

        [Fact]
        public void GradientEditorChangesTheShownGradientAndAsksForARedraw()
        {
            RFractal fractal = (RFractal)Get(mWindow, "mFractal");
            ToolBar toolBar = (ToolBar)Get(mWindow, "toolBar1");
            // This handler reads the clicked button from its arguments, so it is invoked with a
            // real ToolBarButtonClickEventArgs instead of through Click.
            mWindow.GetType().GetMethod("toolBar1_ButtonClick_1", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(mWindow, new object[] { toolBar, new ToolBarButtonClickEventArgs(toolBar.Buttons[3]) });
            RControlColorGradient editor = (RControlColorGradient)Get(mWindow, "mFormGradientInferno");
            bool redraw = false;
            // The lambda keeps the last bool raised. It is reset before the second step, so each
            // assertion sees only that step's event.
            editor.UpdatePalette += r => redraw = r;

            Click(editor, "buttonAdd_Click");
            Assert.True(redraw);
            // The editor works on fractal.Mandelbrot.Gradient itself, so the marker it adds shows
            // up in the fractal's gradient.
            Assert.Equal(3, fractal.Mandelbrot.Gradient.Count);

            redraw = false;
            ((ComboBox)Get(editor, "comboBoxFunction")).SelectedItem = "Logaritmic";
            Assert.True(redraw);
            Assert.Equal(Inferno.Utilities.MarkerList.RFunctions.Logaritmic, fractal.Mandelbrot.Gradient.Function);
            editor.Dispose();
        }
    }
}
