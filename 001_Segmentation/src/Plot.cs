/*
 * Shows a time series in a ZedGraph chart and, when a segmentation method is given, lays over it
 * the piecewise-linear fit of the order picked in OrderUpDown. Each constructor stores its inputs
 * and calls plot(), which builds the pane, fills ppL[0] with the data and ppL[1] with segment
 * endpoints, and shows the form. A change of order redraws the fit through UpdateSegments, which
 * reads breakpoints from method.b and per-segment coefficients from segment.RegCoeff. Buttons add
 * temporary breakpoint markers, keep a blue copy of a fit at curve index 2, copy fitted values to
 * the clipboard or open a format window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace Segmentation
{
    public partial class Plot : Form
    {
        private Source source;
        private Segment segment;
        private Method method;
        private Test test;
        /// <summary>
        /// Curve for the fitted segments, bound to ppL[1]; only created when a method with maxOrder
        /// of at least 1 is given.
        /// </summary>
        private LineItem Segments;
        public LineItem tSeries;
        /// <summary>
        /// n_dcp holds the curve count before Dominants adds its markers, so that MouseUp can
        /// remove exactly those markers.
        /// </summary>
        private int n_dcp, RegType;
        private string info;
        public ZedGraphControl ZedG = new ZedGraphControl();
        public GraphPane Pane = new GraphPane();
        /// <summary>
        /// Index 0 holds the data points and index 1 the segment endpoints; UpdateSegments refills
        /// index 1 in place.
        /// </summary>
        private List<PointPairList> ppL = new List<PointPairList>();
        private int m_SegOrder;
        /// <summary>
        /// A single Format window is kept and reused until it is disposed.
        /// </summary>
        private Format frmt;

        /// <summary>
        /// With only a source there is no method, so plot() shows the bare series and disables the
        /// segment controls.
        /// </summary>
        public Plot(Source source)
        {
            InitializeComponent();
            this.source = source;
            info = source.info;
            plot();
        }

        public Plot(Method method)
        {
            InitializeComponent();
            this.method = method;
            segment = method.segment;
            RegType = segment.RegType;
            info = method.info;
            source = segment.source;
            plot();
        }

        /// <summary>
        /// The test supplies the summary text and the order preselected in OrderUpDown.
        /// </summary>
        public Plot(Method method, Test test)
        {
            InitializeComponent();
            this.method = method;
            segment = method.segment;
            RegType = segment.RegType;
            source = segment.source;
            this.test = test;
            info = test.info;
            plot();
        }

        public void plot()
        {
            // Setting Parent adds the chart control to this form.
            ZedG.Parent = this;

            Pane = ZedG.GraphPane;
             Pane.Chart.Fill = new Fill(System.Drawing.Color.White,
                           System.Drawing.Color.White, 0.0f);
            MakeUpPane(Pane);

            ppL.Add(new PointPairList());
            ppL[0].Clear();
            double x = 0;

            foreach (double yIn in source.data)
            {
                ppL[0].Add(x, yIn);
                x++;
            }
            // The value at x = 0 is dropped, so the series is drawn from x = 1, the same start the
            // segments use.
            ppL[0].RemoveAt(0);            

            tSeries = Pane.AddCurve(source.FileName, ppL[0], Color.Gray, SymbolType.XCross);
            tSeries.Line.Width = 1.5F;

            if( method == null || method.maxOrder<1) 
            {
                Text = "Time series";
                OrderUpDown.Enabled = false; label1.Enabled = false;
                CostValue.Enabled = false; Dominants.Enabled = false;
                Stamp.Enabled = false; UnStamp.Enabled = false;
                Stamped.Enabled = false; Extract.Enabled = false;
            }
            else
            {
                Text = "Time series and Segments";
                ppL.Add(new PointPairList());
                Segments = Pane.AddCurve(degree(0), ppL[1], Color.Black, SymbolType.XCross);
                // Reversing puts Segments at index 0 and tSeries at 1, so a stamped copy added
                // later always lands at index 2, where Stamp and UnStamp look for it.
                Pane.CurveList.Reverse();
                Segments.Line.Width = 2F;
                OrderUpDown.Minimum = 1;
                // Setting Value below raises ValueChanged when it differs from the current 1,
                // which draws the chosen order.
                OrderUpDown.Maximum = method.maxOrder;
                if (test == null)
                {
                    OrderUpDown.Value = 1;
                }
                else 
                {
                    OrderUpDown.Value = test.Order;
                }
                // The designer already sets Value to 1, and setting an unchanged value raises no
                // ValueChanged, so the handler is called to draw order 1.
                if (OrderUpDown.Value == 1) OrderUpDown_ValueChanged(OrderUpDown, EventArgs.Empty);
            }
            Show();
        }

        private void Plot_Load(object sender, EventArgs e)
        {
            // Sizes the chart once before the first Resize event.
            Plot_Resize(sender, e);
            ZedG.IsShowPointValues = true;
            ZedG.PointValueEvent += new ZedGraphControl.PointValueHandler(MyPointValueHandler);
            ZedG.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
            ZedG.ZoomEvent += new ZedGraphControl.ZoomEventHandler(MyZoomEvent);
        }

        // A custom menu item is added to the context menu in the ContextMenuBuilder event
        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip,
                           Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = "Summary";
            item.Tag = "Summary";
            item.Text = "Summary";
            item.Click += new System.EventHandler(ShowInfo);
            menuStrip.Items.Add(item);
        }

        // Show source info on selected menu item
        private void ShowInfo(object sender, EventArgs args)
        {
            MessageBox.Show(info, "Summary", MessageBoxButtons.OK);
        }

        // Tool-tip text for the point under the mouse: the curve's label and the point's x and y
        private string MyPointValueHandler(ZedGraphControl control, GraphPane pane, CurveItem curve, int iPt)
        {
            return curve.Label.Text + ": " + curve[iPt].X + ", " + curve[iPt].Y;
        }

        // Handle Zoom event 
        private void MyZoomEvent(ZedGraphControl control, ZoomState oldState, ZoomState newState)
        {
        }

        /// <summary>
        /// The chart fills the area left of the docked control panel: its width is the panel's X
        /// position and its height the panel's height.
        /// </summary>
        private void Plot_Resize(object sender, EventArgs e)
        {
            ZedG.Location = new System.Drawing.Point(0, 0);
            ZedG.Size =
                new Size(new Point(PlotControlPanel.Location.X,
                PlotControlPanel.Height));
        }

        private void OrderUpDown_ValueChanged(object sender, EventArgs e)
        {
            // SegOrder must be set before degree is called, since degree prints SegOrder, not its
            // argument.
            SegOrder = (int)OrderUpDown.Value;
            Segments.Label.Text = degree(SegOrder);
            // Shows the cost of the whole series at this order, right-aligned in 13 characters in
            // exponent form with 4 decimals.
            CostValue.Text = string.Format("{0,13:E4}", segment.f[source.T, SegOrder]);
            // The order that the test picked is drawn in red, any other in black.
            if (test != null && SegOrder == test.Order)
            {
                Segments.Color = System.Drawing.Color.Red;
            }
            else
            {
                Segments.Color = System.Drawing.Color.Black;
            }
            if (method.b[SegOrder] == null)
            {
                OrderUpDown.Maximum--;
            }
            UpdateSegments(ppL[1]);
            ZedG.Invalidate();
        }

        public int SegOrder
        {
            get { return m_SegOrder; }
            set { m_SegOrder = value; }
        }

        private void MakeUpPane(GraphPane Pane)
        {
            Pane.Legend.IsVisible = false;
            Pane.Legend.Position = LegendPos.InsideBotRight;
            Pane.Title.IsVisible = true;
            Pane.Border.IsVisible = false;
            // For example T = 100 gives a padding of 3, so the X scale runs from 0 to 103.
            MakeUpAxis("X axis", Pane.XAxis, 1 + source.T / 50, source.T, 1 + source.T / 50);
            // The Y padding is 2% of the data range; a flat series gives 0, which MakeUpAxis turns
            // into 1.
            MakeUpAxis("Y axis", Pane.YAxis, source.min, source.max, (source.max - source.min) / 50);
            Pane.YAxis.MajorGrid.IsZeroLine = true;
            Pane.XAxis.CrossAuto = true;
            ZedG.AxisChange();
            ZedG.Invalidate();
        }

        private void MakeUpAxis(string name, Axis axis, double min, double max, double d)
        {
            axis.IsVisible = true;
            axis.IsAxisSegmentVisible = false;
            axis.MajorTic.IsOpposite = false;
            axis.MajorTic.IsOutside = false;
            axis.MinorTic.IsOpposite = false;
            axis.MinorTic.IsOutside = false;
            axis.MajorGrid.IsZeroLine = false;
            if (d == 0) d++;
            axis.Scale.Min = min - d;
            axis.Scale.Max = max + d;
            axis.Title.Text = name;
        }

        /// <summary>
        /// Each segment becomes two points spanning i - 0.5 to j + 0.5 around its midpoint, with m
        /// as the value at the midpoint and c as the slope. For i = 1, j = 4: len = 2, half = 2.5,
        /// points (0.5, m - 2c) and (4.5, m + 2c). The next segment starts at j + 0.5 too, so
        /// adjacent segments meet in a vertical step.
        /// </summary>
        private void UpdateSegments(PointPairList ppL)
        {
            ppL.Clear();
            int n, i = 0, j;
            double m, c, half, len;
            double half0 = 0.5;
            for (n = 0; n <= SegOrder; n++)
            {
                j = method.b[SegOrder][n];
                segment.RegCoeff(RegType, i, j, out m, out c);
                len = (j - i) / 2.0 + half0;
                half = (i + j) / 2.0;
                ppL.Add(half - len, m - c*len);
                ppL.Add(half + len, m + c*len);
                // The next segment starts right after the breakpoint j.
                i = j + 1;
            }
            // The first pair belongs to the n = 0 entry, which starts at 0, and is removed so only
            // segments 1 to SegOrder remain.
            ppL.RemoveRange(0, 2);
        }

        /// <summary>
        /// Suffix table: 1 gives "st", 2 "nd", 3 "rd", 0 gives "", and 4 or more "th"; degree(0)
        /// while SegOrder is 0 yields "0 order".
        /// </summary>
        private string degree(int n)
        {
            string d = n<4 ? new string[] { "", "st", "nd", "rd", "th" }[n] : "th";
            return SegOrder.ToString() + d + " order";
        }

        private void Dominants_MouseDown(object sender, MouseEventArgs e)
        {
            // Markers are shown only while the button is held; the count saved here marks where
            // they begin.
            n_dcp = Pane.CurveList.Count;
            for (int i = 1; i < method.dcp.Length; i++)
            {
                if (method.dcp[i] <= SegOrder)
                {
                    // A vertical red line at i + 0.5 falls between points i and i + 1, where a
                    // segment break is drawn, for each point whose dcp value is at most the
                    // current order.
                    Pane.AddCurve("", new double[] { i + 0.5, i + 0.5 }, new double[] { source.min, source.max }, System.Drawing.Color.Red, SymbolType.XCross);
                }
            }
            ZedG.Invalidate();
        }

        private void Dominants_MouseUp(object sender, MouseEventArgs e)
        {
            while (Pane.CurveList.Count > n_dcp)
                Pane.CurveList.RemoveAt(Pane.CurveList.Count - 1);
            ZedG.Invalidate();
        }

        private void Stamp_Click(object sender, EventArgs e)
        {
            // Index 2 holds a previous stamp, if any, which is replaced.
            if (Pane.CurveList.Count > 2)
                Pane.CurveList.RemoveAt(2);
            // The list is cloned so that later redraws of ppL[1] leave the stamp unchanged.
            LineItem lItem = Pane.AddCurve(degree(SegOrder), ppL[1].Clone(), Color.Blue, SymbolType.XCross);
            lItem.Line.Width = 2.0F;
            Stamp.Tag = SegOrder;
            ZedG.Invalidate();
        }

        private void UnStamp_Click(object sender, EventArgs e)
        {
            if (Pane.CurveList.Count > 2)
                Pane.CurveList.RemoveAt(2);
            ZedG.Invalidate();
        }

        private void Stamped_Click(object sender, EventArgs e)
        {
            // Tag starts as an empty string from the designer, so nothing happens before the first
            // stamp.
            if (Stamp.Tag.ToString() == "") return;
            // Setting Value raises ValueChanged, which redraws the stamped order.
            OrderUpDown.Value = (int)Stamp.Tag;
        }

        private void bFormat_Click(object sender, EventArgs e)
        {
            if (frmt == null || frmt.IsDisposed)
            {
                frmt = new Format(this);
                frmt.Owner = this;
            }
            frmt.Show();
        }

        private void Extract_Click(object sender, EventArgs E)
        {
            int i = 1;
            double m, c;
            string nts = "";
            Clipboard.Clear();
            for (int k = 1; k <= SegOrder; k++)
            {
                int j = method.b[SegOrder][k];
                segment.RegCoeff(RegType, i, j, out m, out c);
                for (int n = i; n <= j; n++)
                {
                    // Each point n gets the fitted value m + (n - midpoint) * c, one value per
                    // line, starting from point 1.
                    nts += (m + (n - (i + j) / 2.0) * c).ToString()+"\n";
                }
                i = j + 1;
            }
            Clipboard.SetText(nts);

            MessageBox.Show("Current segments has been copied to clipboard as a new time series in text form.");
        }

        private void CloseMe_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
