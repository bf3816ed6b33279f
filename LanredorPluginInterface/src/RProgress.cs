using System.Windows.Forms;

namespace LanredorPluginInterface
{
    /// <summary>
    /// A progress bar that the formula moves on while it calculates.
    /// </summary>
    public class RProgress : UserControl
    {
        private ProgressBar progressBar1;

        public RProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(236, 53);
            this.progressBar1.TabIndex = 0;
            // 
            // RProgress
            // 
            this.Controls.Add(this.progressBar1);
            this.Name = "RProgress";
            this.Size = new System.Drawing.Size(236, 53);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows Done of Total and repaints at once, since the calculation holds the UI thread.
        /// </summary>
        public void SetProgress(int Done, int Total)
        {
            progressBar1.Maximum = Total;
            progressBar1.Value = Done;
            progressBar1.Refresh();
        }
    }
}
