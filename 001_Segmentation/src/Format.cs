/*
 * Edits a Plot's pane titles, legend visibility and time-series line visibility in a small tool
 * window. The constructor copies the current values from plot.Pane and plot.tSeries into text
 * boxes and check boxes. Nothing reaches the plot until Apply, whose handler writes every field
 * back and invalidates plot.ZedG so the graph repaints. Only a reference to the plot is held, so
 * the edits go straight to the pane that the Plot draws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Segmentation
{
    /// <summary>
    /// Window that restyles a Plot: the titles of the graph and its axes, the legend and the line
    /// of the time series.
    /// </summary>
    public class Format : Form
    {
        /// <summary>
        /// The plot is edited in place, since Apply writes to its pane and series rather than to a
        /// copy.
        /// </summary>
        private Plot plot;
        private TextBox tTitle = new TextBox();
        private TextBox tXAxis = new TextBox();
        private TextBox tYAxis = new TextBox();
        private CheckBox cLegend = new CheckBox();
        private CheckBox cLine = new CheckBox();
        private Button bApply = new Button();

        public Format(Plot plot)
        {
            this.plot = plot;
            Text = "Format";
            ClientSize = new Size(260, 170);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;

            // Rows are 26 pixels apart, and each call places a label and its box on row y,
            // prefilled with the current title.
            AddField("Title", tTitle, 12, plot.Pane.Title.Text);
            AddField("X axis", tXAxis, 38, plot.Pane.XAxis.Title.Text);
            AddField("Y axis", tYAxis, 64, plot.Pane.YAxis.Title.Text);

            cLegend.Name = "cLegend";
            cLegend.Text = "Legend";
            cLegend.Location = new Point(12, 92);
            cLegend.Checked = plot.Pane.Legend.IsVisible;

            cLine.Name = "cLine";
            cLine.Text = "Line of the time series";
            cLine.Location = new Point(12, 116);
            cLine.Width = 200;
            cLine.Checked = plot.tSeries.Line.IsVisible;

            bApply.Name = "bApply";
            bApply.Text = "Apply";
            bApply.Location = new Point(173, 140);
            bApply.Size = new Size(75, 23);
            bApply.Click += new EventHandler(bApply_Click);

            Controls.Add(cLegend);
            Controls.Add(cLine);
            Controls.Add(bApply);
        }

        private void AddField(string name, TextBox box, int y, string value)
        {
            Label label = new Label();
            label.Text = name;
            // The label sits 3 pixels lower than the box so that its text lines up with the box's
            // text.
            label.Location = new Point(12, y + 3);
            label.Width = 50;
            // The name is built from the label text with spaces removed: "X axis" gives "tXAxis".
            // Tests look the boxes up by these names, as in Controls["tTitle"].
            box.Name = "t" + name.Replace(" ", "");
            box.Location = new Point(70, y);
            box.Width = 178;
            box.Text = value;
            Controls.Add(label);
            Controls.Add(box);
        }

        private void bApply_Click(object sender, EventArgs e)
        {
            plot.Pane.Title.Text = tTitle.Text;
            plot.Pane.XAxis.Title.Text = tXAxis.Text;
            plot.Pane.YAxis.Title.Text = tYAxis.Text;
            plot.Pane.Legend.IsVisible = cLegend.Checked;
            plot.tSeries.Line.IsVisible = cLine.Checked;
            // Setting the pane properties is followed by this invalidation so the control repaints
            // with the new titles and visibility.
            plot.ZedG.Invalidate();
        }
    }
}
