/*
 * Builds a Result for each output format, with or without a BIC test, and looks for the order-3
 * row in the notepad text it writes.
 */
using System;
using Segmentation;
using Xunit;

public class ResultTests
{
    // The format index is that of Main's FormatForOutput list: Default, Marked, Numbered.
    [Theory]
    [InlineData(0, false, "")]
    [InlineData(1, false, "     ---------+---------+---------+")]
    [InlineData(2, true, "    0   10   20   30")]
    public void OutputStyles(int format, bool withTest, string changePoints)
    {
        Method method = MethodTests.Segmented(3);
        Test test = withTest ? new Test(2, 95, method) : null;
        Result result = new Result(format, method, test);
        string[] lines = result.NP.box.Text.Split('\n');
        result.NP.Close();

        string header = Array.Find(lines, line => line.StartsWith("Order"));
        Assert.Equal(withTest, header.Contains("BIC"));
        Assert.Equal(format != 0, header.Contains("Change points"));
        // A row is the order at width 5, the cost at width 25 in E16, the test value if present,
        // and then the change-point marks. For order 3, Marked puts '+' under points 10, 20 and
        // 30, while Numbered lists 0 10 20 30.
        string row = String.Format("{0,5:D}", 3) + String.Format("{0,25:E16}", method.f[method.T, 3]);
        if (withTest)
            row += String.Format("{0,25:E16}", test.result[3]);
        Assert.Contains(row + changePoints, lines);
    }
}
