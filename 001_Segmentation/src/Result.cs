/*
 * Builds a text report from a finished segmentation run and shows it in a notepad window. Each
 * non-null row of the method's changepoint list becomes one line: the order, the total cost for
 * that order, an optional value from a test, and optionally the changepoints drawn as symbols or
 * printed as numbers.
 */
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System;

namespace Segmentation
{
    class Result
    {
        public NotePad.Notepad NP;
        public Result(int FormatForOutput, Method method, Test test)
        {
            int T = method.T;

            // The symbol layout needs one character per sample, so long series are switched to the
            // numbered layout.
            if (T > 1024 && FormatForOutput == 1)
            {
                FormatForOutput = 2; // numbered
                MessageBox.Show($"Output style set to 'Numbered' for T={T}>1024.");
            }

            /* Adding the info of the results into .txt with the necessary format */
            NP = new NotePad.Notepad(null);
            string s = method.info + "\n\n" ;
            s += String.Format("{0,5:R}", "Order") + String.Format("{0,25:R}", "Cost");
            // If test is null or unusable, the exception is swallowed and the column is left out.
            try // add column "Test" only if it has been calculated
            {
                s += String.Format("{0,25:R}", test.Name);
            }
            catch (Exception)
            {
            }
            if (FormatForOutput != 0)
                s += String.Format("{0,18:R}", "Change points");
            s += "\n";
            StringBuilder stb;
            // order follows the row index in method.b and advances even for null rows, so it
            // always matches that row's order.
            int order = -1;
            foreach (var item in method.b)
            {
                order++;
                if (item == null)
                    continue;
                s += String.Format("{0,5:D}", order) + String.Format("{0,25:E16}", method.f[T, order]);
                try
                {
                    s += String.Format("{0,25:E16}", test.result[order]);
                }
                catch (Exception)
                {
                }
                switch (FormatForOutput)
                {
                    case 1:
                        stb = new StringBuilder();
                        // For T=5 and item {0,2,5}, "------" becomes "+-+--+", and removing index
                        // 0 gives "-+--+", one mark per sample.
                        stb.Append('-', T + 1);
                        foreach (var position in item)
                            stb[position] = '+';
                        s += "     " + stb.Remove(0, 1);
                        break;    // add symbols
                    case 2:
                        // Numbered changepoints are printed only for orders below 65.
                        if (order < 65)
                            foreach (var item1 in item)
                                s += String.Format("{0,5}", item1);
                        break;
                }
                try
                {
                    // Orders above the test's chosen order are turquoise; without a test, the text
                    // keeps its default color.
                    if (order > test.Order)
                        NP.box.SelectionColor = Color.Turquoise;
                }
                catch (Exception)
                {
                }
                NP.box.SelectedText = s + "\n";
                s = "";
            }
            // An empty box means no rows were written.
            if (NP.box.Text.Length == 0)
            {
                NP.box.Text = "Execution may be terminated by user.";
            }
            NP.box.SelectionStart = 0;
            NP.Show();

        }
    }
}
