using System;
using System.Drawing;
using System.Windows.Forms;

namespace Segmentation
{
    /// <summary>
    /// Small window that shows the progress of a running search. Cancel sets Method.cancel, so
    /// the search stops at its next check.
    /// </summary>
    public class Progress : Form
    {
        private ProgressBar bar = new ProgressBar();
        private Button bCancel = new Button();

        public Progress(int max)
        {
            Text = "Progress";
            ClientSize = new Size(300, 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Cancel is the only way out while the search runs.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            bar.Location = new Point(12, 12);
            bar.Size = new Size(276, 20);
            bar.Maximum = max;

            bCancel.Location = new Point(213, 40);
            bCancel.Size = new Size(75, 23);
            bCancel.Name = "bCancel";
            bCancel.Text = "Cancel";
            bCancel.Click += new EventHandler(bCancel_Click);

            Controls.Add(bar);
            Controls.Add(bCancel);
            Show();
        }

        /// <summary>
        /// Moves the bar one step, and stops it at the end.
        /// </summary>
        public void update()
        {
            if (bar.Value < bar.Maximum)
                bar.Value++;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Method.cancel = true;
        }
    }
}
