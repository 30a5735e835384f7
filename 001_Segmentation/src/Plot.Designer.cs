namespace Segmentation
{
    partial class Plot
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlotControlPanel = new System.Windows.Forms.Panel();
            this.Extract = new System.Windows.Forms.Button();
            this.Dominants = new System.Windows.Forms.Button();
            this.CostValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bFormat = new System.Windows.Forms.Button();
            this.Stamped = new System.Windows.Forms.Button();
            this.UnStamp = new System.Windows.Forms.Button();
            this.Stamp = new System.Windows.Forms.Button();
            this.OrderUpDown = new System.Windows.Forms.NumericUpDown();
            this.CloseMe = new System.Windows.Forms.Button();
            this.PlotControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // PlotControlPanel
            // 
            this.PlotControlPanel.Controls.Add(this.Extract);
            this.PlotControlPanel.Controls.Add(this.Dominants);
            this.PlotControlPanel.Controls.Add(this.CostValue);
            this.PlotControlPanel.Controls.Add(this.label1);
            this.PlotControlPanel.Controls.Add(this.bFormat);
            this.PlotControlPanel.Controls.Add(this.Stamped);
            this.PlotControlPanel.Controls.Add(this.UnStamp);
            this.PlotControlPanel.Controls.Add(this.Stamp);
            this.PlotControlPanel.Controls.Add(this.OrderUpDown);
            this.PlotControlPanel.Controls.Add(this.CloseMe);
            this.PlotControlPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.PlotControlPanel.Location = new System.Drawing.Point(644, 0);
            this.PlotControlPanel.Name = "PlotControlPanel";
            this.PlotControlPanel.Size = new System.Drawing.Size(100, 378);
            this.PlotControlPanel.TabIndex = 4;
            // 
            // Extract
            // 
            this.Extract.Location = new System.Drawing.Point(12, 249);
            this.Extract.Name = "Extract";
            this.Extract.Size = new System.Drawing.Size(75, 23);
            this.Extract.TabIndex = 20;
            this.Extract.Text = "Extract";
            this.Extract.UseVisualStyleBackColor = true;
            this.Extract.Click += new System.EventHandler(this.Extract_Click);
            // 
            // Dominants
            // 
            this.Dominants.Location = new System.Drawing.Point(12, 102);
            this.Dominants.Name = "Dominants";
            this.Dominants.Size = new System.Drawing.Size(75, 23);
            this.Dominants.TabIndex = 17;
            this.Dominants.Text = "Dominants";
            this.Dominants.UseVisualStyleBackColor = true;
            this.Dominants.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dominants_MouseDown);
            this.Dominants.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Dominants_MouseUp);
            // 
            // CostValue
            // 
            this.CostValue.AutoSize = true;
            this.CostValue.Location = new System.Drawing.Point(3, 22);
            this.CostValue.Name = "CostValue";
            this.CostValue.Size = new System.Drawing.Size(27, 13);
            this.CostValue.TabIndex = 15;
            this.CostValue.Text = "cost";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Total cost";
            // 
            // bFormat
            // 
            this.bFormat.Location = new System.Drawing.Point(12, 278);
            this.bFormat.Name = "bFormat";
            this.bFormat.Size = new System.Drawing.Size(75, 23);
            this.bFormat.TabIndex = 12;
            this.bFormat.Text = "Format";
            this.bFormat.UseVisualStyleBackColor = true;
            this.bFormat.Click += new System.EventHandler(this.bFormat_Click);
            // 
            // Stamped
            // 
            this.Stamped.Location = new System.Drawing.Point(12, 203);
            this.Stamped.Name = "Stamped";
            this.Stamped.Size = new System.Drawing.Size(75, 23);
            this.Stamped.TabIndex = 11;
            this.Stamped.Text = "Stamped";
            this.Stamped.UseVisualStyleBackColor = true;
            this.Stamped.Click += new System.EventHandler(this.Stamped_Click);
            // 
            // UnStamp
            // 
            this.UnStamp.Location = new System.Drawing.Point(12, 174);
            this.UnStamp.Name = "UnStamp";
            this.UnStamp.Size = new System.Drawing.Size(75, 23);
            this.UnStamp.TabIndex = 10;
            this.UnStamp.Text = "UnStamp";
            this.UnStamp.UseVisualStyleBackColor = true;
            this.UnStamp.Click += new System.EventHandler(this.UnStamp_Click);
            // 
            // Stamp
            // 
            this.Stamp.Location = new System.Drawing.Point(12, 145);
            this.Stamp.Name = "Stamp";
            this.Stamp.Size = new System.Drawing.Size(75, 23);
            this.Stamp.TabIndex = 9;
            this.Stamp.Tag = "";
            this.Stamp.Text = "Stamp";
            this.Stamp.UseVisualStyleBackColor = true;
            this.Stamp.Click += new System.EventHandler(this.Stamp_Click);
            // 
            // OrderUpDown
            // 
            this.OrderUpDown.Location = new System.Drawing.Point(12, 38);
            this.OrderUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.OrderUpDown.Name = "OrderUpDown";
            this.OrderUpDown.Size = new System.Drawing.Size(75, 20);
            this.OrderUpDown.TabIndex = 6;
            this.OrderUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.OrderUpDown.ValueChanged += new System.EventHandler(this.OrderUpDown_ValueChanged);
            // 
            // CloseMe
            // 
            this.CloseMe.Location = new System.Drawing.Point(12, 343);
            this.CloseMe.Name = "CloseMe";
            this.CloseMe.Size = new System.Drawing.Size(75, 23);
            this.CloseMe.TabIndex = 4;
            this.CloseMe.Text = "Close";
            this.CloseMe.UseVisualStyleBackColor = true;
            this.CloseMe.Click += new System.EventHandler(this.CloseMe_Click);
            // 
            // Plot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 378);
            this.Controls.Add(this.PlotControlPanel);
            this.DoubleBuffered = true;
            this.Name = "Plot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Plot_Load);
            this.Resize += new System.EventHandler(this.Plot_Resize);
            this.PlotControlPanel.ResumeLayout(false);
            this.PlotControlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PlotControlPanel;
        private System.Windows.Forms.Button CloseMe;
        public System.Windows.Forms.NumericUpDown OrderUpDown;
        private System.Windows.Forms.Button Stamp;
        private System.Windows.Forms.Button UnStamp;
        private System.Windows.Forms.Button Stamped;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label CostValue;
        private System.Windows.Forms.Button Dominants;
        private System.Windows.Forms.Button bFormat;
        private System.Windows.Forms.Button Extract;
    }
}
