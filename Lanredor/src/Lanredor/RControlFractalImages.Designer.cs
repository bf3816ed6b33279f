namespace Lanredor
{
    partial class RControlFractalImages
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
            this.panelImageMiddle = new System.Windows.Forms.Panel();
            this.buttonSaveBitmap = new System.Windows.Forms.Button();
            this.buttonSaveNumericImage = new System.Windows.Forms.Button();
            this.buttonLoadNumericImage = new System.Windows.Forms.Button();
            this.panelImagesBottom = new System.Windows.Forms.Panel();
            this.panelImagesTop = new System.Windows.Forms.Panel();
            this.labelDisplayMethod = new System.Windows.Forms.Label();
            this.comboBoxSelectDisplayMethod = new System.Windows.Forms.ComboBox();
            this.saveFileNumericImage = new System.Windows.Forms.SaveFileDialog();
            this.saveFileImage = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panelImageMiddle.SuspendLayout();
            this.panelImagesTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelImageMiddle
            // 
            this.panelImageMiddle.Controls.Add(this.buttonSaveBitmap);
            this.panelImageMiddle.Controls.Add(this.buttonSaveNumericImage);
            this.panelImageMiddle.Controls.Add(this.buttonLoadNumericImage);
            this.panelImageMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImageMiddle.Location = new System.Drawing.Point(0, 145);
            this.panelImageMiddle.Name = "panelImageMiddle";
            this.panelImageMiddle.Size = new System.Drawing.Size(228, 135);
            this.panelImageMiddle.TabIndex = 5;
            // 
            // buttonSaveBitmap
            // 
            this.buttonSaveBitmap.Location = new System.Drawing.Point(11, 87);
            this.buttonSaveBitmap.Name = "buttonSaveBitmap";
            this.buttonSaveBitmap.Size = new System.Drawing.Size(204, 28);
            this.buttonSaveBitmap.TabIndex = 2;
            this.buttonSaveBitmap.Text = "Save Image";
            this.buttonSaveBitmap.UseVisualStyleBackColor = true;
            this.buttonSaveBitmap.Click += new System.EventHandler(this.buttonSaveBitmap_Click);
            // 
            // buttonSaveNumericImage
            // 
            this.buttonSaveNumericImage.Location = new System.Drawing.Point(11, 53);
            this.buttonSaveNumericImage.Name = "buttonSaveNumericImage";
            this.buttonSaveNumericImage.Size = new System.Drawing.Size(204, 28);
            this.buttonSaveNumericImage.TabIndex = 1;
            this.buttonSaveNumericImage.Text = "Save Numeric Image";
            this.buttonSaveNumericImage.UseVisualStyleBackColor = true;
            this.buttonSaveNumericImage.Click += new System.EventHandler(this.buttonSaveNumericImage_Click);
            // 
            // buttonLoadNumericImage
            // 
            this.buttonLoadNumericImage.Location = new System.Drawing.Point(11, 17);
            this.buttonLoadNumericImage.Name = "buttonLoadNumericImage";
            this.buttonLoadNumericImage.Size = new System.Drawing.Size(204, 28);
            this.buttonLoadNumericImage.TabIndex = 0;
            this.buttonLoadNumericImage.Text = "Load Numeric Image";
            this.buttonLoadNumericImage.UseVisualStyleBackColor = true;
            this.buttonLoadNumericImage.Click += new System.EventHandler(this.buttonLoadNumericImage_Click);
            // 
            // panelImagesBottom
            // 
            this.panelImagesBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelImagesBottom.Location = new System.Drawing.Point(0, 280);
            this.panelImagesBottom.Name = "panelImagesBottom";
            this.panelImagesBottom.Size = new System.Drawing.Size(228, 94);
            this.panelImagesBottom.TabIndex = 4;
            // 
            // panelImagesTop
            // 
            this.panelImagesTop.Controls.Add(this.labelDisplayMethod);
            this.panelImagesTop.Controls.Add(this.comboBoxSelectDisplayMethod);
            this.panelImagesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImagesTop.Location = new System.Drawing.Point(0, 0);
            this.panelImagesTop.Name = "panelImagesTop";
            this.panelImagesTop.Size = new System.Drawing.Size(228, 145);
            this.panelImagesTop.TabIndex = 3;
            // 
            // labelDisplayMethod
            // 
            this.labelDisplayMethod.AutoSize = true;
            this.labelDisplayMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDisplayMethod.Location = new System.Drawing.Point(26, 15);
            this.labelDisplayMethod.Name = "labelDisplayMethod";
            this.labelDisplayMethod.Size = new System.Drawing.Size(102, 16);
            this.labelDisplayMethod.TabIndex = 3;
            this.labelDisplayMethod.Text = "Display Method";
            // 
            // comboBoxSelectDisplayMethod
            // 
            this.comboBoxSelectDisplayMethod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxSelectDisplayMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectDisplayMethod.FormattingEnabled = true;
            this.comboBoxSelectDisplayMethod.Items.AddRange(new object[] {
            "Mandelbrot",
            "Buddhabrot Inside",
            "Buddhabrot Outside",
            "Calculation-Path Inside",
            "Calculation-Path Outside",
            "Time-Spent Inside",
            "Time-Spent Outside"});
            this.comboBoxSelectDisplayMethod.Location = new System.Drawing.Point(11, 76);
            this.comboBoxSelectDisplayMethod.Name = "comboBoxSelectDisplayMethod";
            this.comboBoxSelectDisplayMethod.Size = new System.Drawing.Size(204, 21);
            this.comboBoxSelectDisplayMethod.TabIndex = 2;
            this.comboBoxSelectDisplayMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectDisplayMethod_SelectedIndexChanged);
            // 
            // saveFileNumericImage
            // 
            this.saveFileNumericImage.DefaultExt = "nim";
            // 
            // saveFileImage
            // 
            this.saveFileImage.DefaultExt = "jpg";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // RControlFractalImages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelImageMiddle);
            this.Controls.Add(this.panelImagesBottom);
            this.Controls.Add(this.panelImagesTop);
            this.Name = "RControlFractalImages";
            this.Size = new System.Drawing.Size(228, 374);
            this.panelImageMiddle.ResumeLayout(false);
            this.panelImagesTop.ResumeLayout(false);
            this.panelImagesTop.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelImageMiddle;
        private System.Windows.Forms.Button buttonSaveBitmap;
        private System.Windows.Forms.Button buttonSaveNumericImage;
        private System.Windows.Forms.Button buttonLoadNumericImage;
        private System.Windows.Forms.Panel panelImagesBottom;
        private System.Windows.Forms.Panel panelImagesTop;
        private System.Windows.Forms.SaveFileDialog saveFileNumericImage;
        private System.Windows.Forms.SaveFileDialog saveFileImage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label labelDisplayMethod;
        private System.Windows.Forms.ComboBox comboBoxSelectDisplayMethod;
    }
}
