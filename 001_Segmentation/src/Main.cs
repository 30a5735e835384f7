/*
 * Holds the main window: it reads numeric series from text files, builds the analysis objects and
 * shows their reports. Data flows in a fixed order: createSource builds a Source, Execute wraps it
 * in a Segment and then a Method, the test selector may add a Test, and the output selector passes
 * method and test to a Result. The four fields source, segment, method and test are shared by
 * every handler, and Info reports on whichever of them was built last. Save and Load write and
 * read the Method as a binary file, and SegBinder limits which types Load will build.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Segmentation {
    /// <summary>
    /// Main class for forms window
    /// </summary>
    public partial class Main : Form {

        //object of the Source class
        Source source;
        //object of the Segment class
        Segment segment;
        //object of the Method class
        Method method;
        //object of the Test class
        Test test;
        //information to be put into RichTextBox
        string myWinfo;

        //Information string for dialog message of executions
        string wInfo { get { return myWinfo; } set { myWinfo = value; rtb.Text = myWinfo + "\n\nDouble click on mouse for previous screen."; } }
        //Information string summarizing analysis
        string Info {
            // Later checks override earlier ones, so the report comes from the deepest stage
            // reached: test, then method, then segment, then source, and the about text when all
            // four are null.
            get {
                string myInfo = about;
                if (source != null) myInfo = source.info;
                if (segment != null) myInfo = segment.info;
                if (method != null) myInfo = method.info;
                if (test != null) myInfo = test.info;
                return myInfo;
            }
        }
        readonly string about = "This application segments time series applying least squares by constant or linear regression.\n" +
"\n\nAGREEMENT\n\n" +
" - Use this application for only academic purposes" +
"\n - Never distribute any part of this software\n" +
" - Refer the following papers:\n\n[1] Roe R, Poe P, Doe J, Letter to the editor, Stochastic Environmental Research and Risk Assessment, 21(4): 447-449, 2007.\n\n[2] Doe J, Roe R, Poe P, Segmentation algorithm for long time series analysis, Stochastic Environmental Research and Risk Assessment, 22(3): 291-302, 2008." +
"\n\n[3] Roe R, Doe J, Poe P, Moe M, Fast segmentation algorithms for long hydrometeorological time series, Hydrol. Process. 22: 4600–4608, 2008." +
"\n\n[4] Doe J, Roe R, Poe P, Moe M, Modified dynamic programming approach for offline segmentation of long hydrometeorological time series, [online], Stochastic Environmental Research and Risk Assessment." +
"\n\n[5] Doe J, Roe R, Poe P, ELVATIX-Segmenter: A user-friendly tool for segmentation of long time series, Journal of Hydroinformatics, 12(3): 318-328, 2010." +
"\n\nContact:\nAssoc. Prof. Dr. Jane Doe\nExample University\nEngineering Faculty\n00000 Sample District, Sample City\n\nE-mail  : contact@university.example\nPhone : 0000000000\nFax      : 0000000001";

        /// <summary>
        /// Create a new Main Object
        /// </summary>
        public Main() {
            // The SelectedIndex assignments below raise their SelectedIndexChanged handlers, so
            // the controls must exist first; those handlers return early or only reset the
            // threshold box while method is still null.
            InitializeComponent();
            this.Text = Application.ProductName + " " + Application.ProductVersion;

            rtb.Multiline = true;  // turn on multi-line mode
            rtb.AllowDrop = false;    // turn off drag and drop
            rtb.AcceptsTab = true;    // enable tab processing
            rtb.SelectionTabs = new[] { 100 };
            rtb.Text = about;

            Algorithm.Items.Add("ELVATIX");
            Algorithm.Items.Add("DP");
            Algorithm.Items.Add("mDP");
            Algorithm.Items.Add("uDP");
            Algorithm.Items.Add("gDP");
            Algorithm.Items.Add("tDP");

            // Index 3 preselects the fourth entry added above.
            Algorithm.SelectedIndex = 3;

            RegressionType.Items.Add("Constant");
            RegressionType.Items.Add("Linear");

            TestType.Items.Add("None");
            TestType.Items.Add("Scheffe");
            TestType.Items.Add("BIC");
            TestType.Items.Add("Knee-1");
            TestType.Items.Add("Knee-2");

            SignificanceLevel.Items.Add("99");
            SignificanceLevel.Items.Add("95");
            SignificanceLevel.Items.Add("90");

            FormatForOutput.Items.Add("Default");
            FormatForOutput.Items.Add("Marked");
            FormatForOutput.Items.Add("Numbered");

            RegressionType.SelectedIndex = 0;
            TestType.SelectedIndex = 0;
            FormatForOutput.SelectedIndex = 0;
            // Index 1 selects "95"; the box stays disabled until TestType index 1 is chosen.
            SignificanceLevel.SelectedIndex = 1;
            SignificanceLevel.Enabled = false;
        }
        /// <summary>
        /// Open file and read data into strings
        /// </summary>
        private void bOpen_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = true;            
            openFileDialog1.Filter = "txt files (*.txt)|*.txt|dat files (*.dat)|*.dat|All files (*.*)|*.*";
            // A cancelled dialog leaves FileName empty, which the next check treats as nothing
            // chosen.
            openFileDialog1.ShowDialog();

            if (openFileDialog1.FileName.Length == 0) return;
            // All four stages are cleared first, so Info cannot report stale results from a
            // previous file.
            source = null; segment = null; method = null; test = null;

            // With several files selected, each is processed without user interaction, and
            // Summary.txt is written into the folder of the first selected file.
            if (openFileDialog1.FileNames.Length > 1) {
                ///create a condensed report file
                using (StreamWriter report = new StreamWriter(openFileDialog1.FileName.Substring(0, openFileDialog1.FileName.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "Summary.txt", false))
                foreach (string FileName in openFileDialog1.FileNames) {
                    string summary;
                    // Because createSource has just set the threshold box to "0", the Segment
                    // below reads a threshold of 0 for every file in a batch.
                    if (createSource(FileName)) {
                        //create a segment object
                        segment = new Segment(RegressionType.SelectedIndex, Convert.ToDouble(textBoxEpsilon.Text), this.source);
                        //create an analysis object
                        method = new Method(Algorithm.SelectedIndex, segment);
                        textBoxEpsilon.Text = "0";

                        //create an output file of break dates
                        StreamWriter sw = new StreamWriter(FileName.Insert(FileName.Length - Path.GetExtension(FileName).Length, "-OUT"), false);
                        //determine results for segments up to 512
                        //write starting and ending dates of each segment
                        foreach (int[] mSegments in method.b)
                            if (mSegments != null)
                                if (mSegments.Length < 514) {
                                    foreach (int i in mSegments) sw.Write(i.ToString() + "\t");
                                    sw.Write(sw.NewLine);
                                }
                        sw.Close();
                        // On success the file's full report goes into the summary; on failure
                        // createSource has put its error message into wInfo, which is used
                        // instead.
                        summary = Info;
                    } else summary = wInfo;
                    //The information is written to the summary file.
                    report.Write(summary.Replace("\n", report.NewLine));
                    // Two line breaks leave a blank line between the entries for consecutive
                    // files.
                    report.Write(report.NewLine);
                    report.Write(report.NewLine);
                }
            } else createSource(openFileDialog1.FileName);
        }
        /// <summary>
        /// Open selected data file
        /// </summary>
        /// <param name="FileName">path of the data file</param>
        /// <returns>true if the file was read into a source</returns>
        private bool createSource(string FileName) {
            //read the file
            string[] Mydata = File.ReadAllText(FileName).Split(new[] { '\t', '\n', '\r', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the part after the last backslash is kept, and this short name is used in
            // messages and as the default save name.
            FileName = FileName.Remove(0, FileName.LastIndexOf('\\') + 1);
            //convert them to double
            List<double> myFlows = new List<double>();
            foreach (string s in Mydata) {

                // Both comma and dot are accepted: with a "." culture "3,5" becomes "3.5", and
                // with a "," culture the reverse. For any other decimal separator the string stays
                // empty, TryParse fails and the file is rejected.
                string InsertSeparation = "";
                // find you culture and separator then parse for that
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    InsertSeparation = s.Replace(",", ".");
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    InsertSeparation = s.Replace(".", ",");

                double d;

                // A single token that does not parse rejects the whole file, with nothing stored
                // in source.
                if (!double.TryParse(InsertSeparation, out d)) {
                    wInfo = "\nThe selected file '" + FileName + "' contains letters. Please select another file.";

                    return false;
                }
                myFlows.Add(d);
            }
            // A file with only separators or whitespace yields no tokens and is rejected here.
            if (myFlows.Count == 0) {
                wInfo = "\nThe selected file '" + FileName + "' holds no numbers. Please select another file.";
                return false;
            }
            // The old method is dropped so Info and the Execute, Save and Plot checks no longer
            // see results of the previous series.
            method = null;
            //create source
            source = new Source(FileName, myFlows);

            // The shared cancel flag is cleared so Execute will run on the new series.
            Method.cancel = false;
            textBoxEpsilon.Text = "0";
            //output summary
            rtb.Text = Info;

            return true;
        }
        /// <summary>
        /// Applying selected method
        /// </summary>
        private void bExecute_Click(object sender, EventArgs e) {
            if (source == null) {
                wInfo = "\nNothing to analyse. First, Open a file!";
                return;
            }
            // While the shared cancel flag is set, Execute refuses to run; it is cleared by
            // opening a file or changing the regression type or algorithm.
            if (Method.cancel) {
                wInfo = "\nTime series in " + source.FileName + " has been canceled by user or executed by " + Algorithm.Text + ". For a new execution:\n - Open a new file\n - Select a regression type\n - Select an algorithm.";
                return;
            }

            double epsilon;
            // The threshold is checked here so bad text gives a message instead of an exception.
            if (!double.TryParse(textBoxEpsilon.Text, out epsilon)) {
                wInfo = "\nThe error threshold '" + textBoxEpsilon.Text + "' is not a number.";
                return;
            }
            segment = new Segment(RegressionType.SelectedIndex, epsilon, this.source);
            method = new Method(Algorithm.SelectedIndex, segment);

            rtb.Text = Info;
            // The box is refreshed with the epsilon the Segment holds after construction, which
            // may differ from the number typed.
            textBoxEpsilon.Text = segment.epsilon.ToString();

            // Running the test handler rebuilds the Test for the new Method and then creates the
            // output, so Execute and a later test change share one path.
            TestType_SelectedIndexChanged(sender, e);
        }

        private void TestType_SelectedIndexChanged(object sender, EventArgs e) {
            // Only index 1 uses a significance level, so the box is enabled just for it.
            if (TestType.SelectedIndex == 1) SignificanceLevel.Enabled = true; else SignificanceLevel.Enabled = false;

            if (method == null) return;

            if (TestType.SelectedIndex > 0) {
                //create test object
                test = new Test(TestType.SelectedIndex, double.Parse(SignificanceLevel.Text), method);
                rtb.Text = Info;
            } else test = null;

            // The output step follows every test change so results match the current test.
            FormatForOutput_SelectedIndexChanged(sender, e);
        }
        /// <summary>
        /// Determine output type
        /// </summary>
        private void FormatForOutput_SelectedIndexChanged(object sender, EventArgs e) {
            if (method == null) return;

            //create result object
            new Result(FormatForOutput.SelectedIndex, method, test);
        }
        /// <summary>
        /// Plot graphs with or without test points
        /// </summary>
        private void bPlot_Click(object sender, EventArgs e) {
            // The most complete object wins: method with test, then method alone, then the raw
            // source.
            if (test != null)
                new Plot(method, test);
            else if (method != null)
                new Plot(method);
            else if (source != null)
                new Plot(source);
            else wInfo = "\nNothing to plot!";
        }

        private void SignificanceLevel_SelectedIndexChanged(object sender, EventArgs e) {
            if (method == null) return;
            // A level change reruns the test with the new level once results exist.
            TestType_SelectedIndexChanged(sender, e);
        }

        private void RegressionType_SelectedIndexChanged(object sender, EventArgs e) {
            // Changing how the series is fitted resets the threshold and clears the cancel flag,
            // allowing a fresh Execute.
            textBoxEpsilon.Text = "0";
            Method.cancel = false;
        }

        private void Algorithm_SelectedIndexChanged(object sender, EventArgs e) {
            textBoxEpsilon.Text = "0";
            Method.cancel = false;
        }
        /// <summary>
        /// Save to seg file
        /// </summary>
        private void bSave_Click(object sender, EventArgs e) {
            if (method == null) {
                wInfo = "\nNothing to save!";
                return;
            }
            //indicate saving operation
            Color iBColor = bSave.BackColor;
            // Update repaints at once so the red button shows before the dialog opens.
            bSave.BackColor = Color.Red;
            this.Update();

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // The default name adds ".seg" to the data file name, so "flow.txt" becomes
            // "flow.txt.seg".
            saveFileDialog1.FileName = source.FileName + ".seg";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) {
                bSave.BackColor = iBColor;
                return;
            }

            Stream myFileStream = File.Open(saveFileDialog1.FileName, FileMode.Create);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
              = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The whole object graph reachable from method is written; Load relies on it holding
            // the Segment and its Source.
            formatter.Serialize(myFileStream, method);
            myFileStream.Close();

            rtb.Text = Info;
            bSave.BackColor = iBColor;
        }
        /// <summary>
        /// Load from seg file
        /// </summary>
        private void bLoad_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "seg files (*.seg)|*.seg";
            openFileDialog1.ShowDialog();

            // An empty name means the dialog was cancelled.
            if (openFileDialog1.FileName.Length == 0) return;
            //indicate loading operation
            Color iBColor = bLoad.BackColor;
            bLoad.BackColor = Color.Green;
            this.Update();

            Stream myFileStream = File.Open(openFileDialog1.FileName, FileMode.Open);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
              = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            //only the classes that Save writes may be built from the file
            formatter.Binder = new SegBinder();
            try {
                method = (Method)formatter.Deserialize(myFileStream);
            } catch (Exception ee) {
                // Any read or type failure leaves the previous objects in place and shows the
                // exception message.
                wInfo = "\nThe selected file '" + openFileDialog1.FileName + "' could not be loaded: " + ee.Message;
                bLoad.BackColor = iBColor;
                return;
            } finally {
                myFileStream.Close();
            }
            
            // Segment and source are rebuilt from the loaded graph; test was not saved, so it is
            // cleared.
            segment = method.segment;
            source = segment.source;
            test = null;
            rtb.Text = Info;
            bLoad.BackColor = iBColor;
        }
        /// <summary>
        /// Close the application
        /// </summary>
        private void bClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void rtb_MouseDoubleClick(object sender, MouseEventArgs e) {
            // Restores the summary after a wInfo message, whose setter tells the user to double
            // click.
            rtb.Text = Info;
        }
        /// <summary>
        /// Binds the types of a seg file: a Method with its Segment and Source, and their lists
        /// </summary>
        class SegBinder : System.Runtime.Serialization.SerializationBinder {
            /// <summary>
            /// The type name must equal the full name of one of the five listed types, and the
            /// assembly must match by simple name only, so version and culture in the file are
            /// ignored.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName) {
                string assembly = new System.Reflection.AssemblyName(assemblyName).Name;
                foreach (Type type in new[] { typeof(Method), typeof(Segment), typeof(Source), typeof(List<int[]>), typeof(List<double>) })
                    if (type.FullName == typeName && type.Assembly.GetName().Name == assembly) return type;
                // The exception reaches the catch in bLoad_Click, which shows its message.
                throw new System.Runtime.Serialization.SerializationException("A seg file holds no " + typeName + ".");
            }
        }
    }
}
