using System.ComponentModel;

namespace Segmentation {
    partial class Main {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.bExecute = new System.Windows.Forms.Button();
            this.RegressionType = new System.Windows.Forms.ComboBox();
            this.Algorithm = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TestType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FormatForOutput = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.bPlot = new System.Windows.Forms.Button();
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.bOpen = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.SignificanceLevel = new System.Windows.Forms.ComboBox();
            this.textBoxEpsilon = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bSave = new System.Windows.Forms.Button();
            this.bLoad = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bExecute
            // 
            this.bExecute.Location = new System.Drawing.Point(108, 279);
            this.bExecute.Name = "bExecute";
            this.bExecute.Size = new System.Drawing.Size(90, 23);
            this.bExecute.TabIndex = 1;
            this.bExecute.Text = "Execute";
            this.bExecute.UseVisualStyleBackColor = true;
            this.bExecute.Click += new System.EventHandler(this.bExecute_Click);
            // 
            // RegressionType
            // 
            this.RegressionType.BackColor = System.Drawing.SystemColors.Window;
            this.RegressionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RegressionType.Location = new System.Drawing.Point(108, 201);
            this.RegressionType.Name = "RegressionType";
            this.RegressionType.Size = new System.Drawing.Size(90, 21);
            this.RegressionType.TabIndex = 10;
            this.RegressionType.SelectedIndexChanged += new System.EventHandler(this.RegressionType_SelectedIndexChanged);
            // 
            // Algorithm
            // 
            this.Algorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Algorithm.FormattingEnabled = true;
            this.Algorithm.Location = new System.Drawing.Point(12, 201);
            this.Algorithm.Name = "Algorithm";
            this.Algorithm.Size = new System.Drawing.Size(90, 21);
            this.Algorithm.TabIndex = 11;
            this.Algorithm.SelectedIndexChanged += new System.EventHandler(this.Algorithm_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(111, 185);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Regression";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Algorithm";
            // 
            // TestType
            // 
            this.TestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TestType.FormattingEnabled = true;
            this.TestType.Location = new System.Drawing.Point(12, 241);
            this.TestType.Name = "TestType";
            this.TestType.Size = new System.Drawing.Size(90, 21);
            this.TestType.TabIndex = 14;
            this.TestType.SelectedIndexChanged += new System.EventHandler(this.TestType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 226);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Test";
            // 
            // FormatForOutput
            // 
            this.FormatForOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormatForOutput.FormattingEnabled = true;
            this.FormatForOutput.Location = new System.Drawing.Point(12, 279);
            this.FormatForOutput.Name = "FormatForOutput";
            this.FormatForOutput.Size = new System.Drawing.Size(90, 21);
            this.FormatForOutput.TabIndex = 16;
            this.FormatForOutput.SelectedIndexChanged += new System.EventHandler(this.FormatForOutput_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 265);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Style for output";
            // 
            // bPlot
            // 
            this.bPlot.Location = new System.Drawing.Point(207, 279);
            this.bPlot.Name = "bPlot";
            this.bPlot.Size = new System.Drawing.Size(90, 23);
            this.bPlot.TabIndex = 26;
            this.bPlot.Text = "Plot";
            this.bPlot.UseVisualStyleBackColor = true;
            this.bPlot.Click += new System.EventHandler(this.bPlot_Click);
            // 
            // rtb
            // 
            this.rtb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.rtb.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.rtb.ForeColor = System.Drawing.Color.White;
            this.rtb.Location = new System.Drawing.Point(0, 0);
            this.rtb.Name = "rtb";
            this.rtb.ReadOnly = true;
            this.rtb.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtb.Size = new System.Drawing.Size(309, 182);
            this.rtb.TabIndex = 31;
            this.rtb.Tag = "";
            this.rtb.Text = "";
            this.rtb.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rtb_MouseDoubleClick);
            // 
            // bOpen
            // 
            this.bOpen.Location = new System.Drawing.Point(207, 241);
            this.bOpen.Name = "bOpen";
            this.bOpen.Size = new System.Drawing.Size(90, 23);
            this.bOpen.TabIndex = 32;
            this.bOpen.Text = "Open";
            this.bOpen.UseVisualStyleBackColor = true;
            this.bOpen.Click += new System.EventHandler(this.bOpen_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(111, 225);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 36;
            this.label5.Text = "Significance level";
            // 
            // SignificanceLevel
            // 
            this.SignificanceLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SignificanceLevel.FormattingEnabled = true;
            this.SignificanceLevel.Location = new System.Drawing.Point(108, 241);
            this.SignificanceLevel.Name = "SignificanceLevel";
            this.SignificanceLevel.Size = new System.Drawing.Size(90, 21);
            this.SignificanceLevel.TabIndex = 37;
            this.SignificanceLevel.SelectedIndexChanged += new System.EventHandler(this.SignificanceLevel_SelectedIndexChanged);
            // 
            // textBoxEpsilon
            // 
            this.textBoxEpsilon.Location = new System.Drawing.Point(209, 202);
            this.textBoxEpsilon.Name = "textBoxEpsilon";
            this.textBoxEpsilon.Size = new System.Drawing.Size(88, 20);
            this.textBoxEpsilon.TabIndex = 38;
            this.textBoxEpsilon.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(212, 185);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "Error threshold ";
            // 
            // bSave
            // 
            this.bSave.Location = new System.Drawing.Point(108, 319);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(90, 23);
            this.bSave.TabIndex = 40;
            this.bSave.Text = "Save";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // bLoad
            // 
            this.bLoad.Location = new System.Drawing.Point(12, 317);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(90, 23);
            this.bLoad.TabIndex = 41;
            this.bLoad.Text = "Load";
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(207, 319);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(90, 23);
            this.bClose.TabIndex = 42;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 349);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bLoad);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxEpsilon);
            this.Controls.Add(this.SignificanceLevel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.bOpen);
            this.Controls.Add(this.rtb);
            this.Controls.Add(this.bPlot);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.FormatForOutput);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TestType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Algorithm);
            this.Controls.Add(this.RegressionType);
            this.Controls.Add(this.bExecute);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button bExecute;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox TestType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox FormatForOutput;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bPlot;
        public System.Windows.Forms.ComboBox Algorithm;
        private System.Windows.Forms.ComboBox RegressionType;
        private System.Windows.Forms.RichTextBox rtb;
        private System.Windows.Forms.Button bOpen;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox SignificanceLevel;
        private System.Windows.Forms.TextBox textBoxEpsilon;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button bSave;
        private System.Windows.Forms.Button bLoad;
        private System.Windows.Forms.Button bClose;
    }
}
