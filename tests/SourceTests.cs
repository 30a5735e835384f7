/*
 * Checks Source's statistics on a four-point series and how Main's private createSource reads text
 * files, including its refusal messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Segmentation;
using Xunit;

public class SourceTests
{
    [Fact]
    public void SourceDescribesTheSeries()
    {
        // 1, 2, 3, 6: mean 3, deviations -2, -1, 0, 3, squares summing to 14, cubes to 18.
        Source source = new Source("four", new List<double> { 1, 2, 3, 6 });
        // The standard deviation divides by the count, giving sqrt(14/4), about 1.871.
        double stdv = Math.Sqrt(14 / 4.0);
        Assert.Equal(4, source.T);
        Assert.Equal(6, source.max);
        Assert.Equal(3, source.average);
        Assert.Equal(1, source.min);
        Assert.Equal(stdv, source.stdv, 12);
        // var is checked against stdv divided by the mean, sqrt(3.5)/3, about 0.624.
        Assert.Equal(stdv / 3, source.var, 12);
        Assert.Equal(18 / 4.0 / (stdv * stdv * stdv), source.skew, 12);
        // Consecutive deviation products are (-2)(-1), (-1)(0) and (0)(3), summing to 2. Over the
        // squares' 14 this gives 2/14.
        Assert.Equal(2 / 14.0, source.corr, 12);
        // Source puts a 0 before the values, so they sit at positions 1..T.
        Assert.Equal(new List<double> { 0, 1, 2, 3, 6 }, source.data);
    }

    // Reads the text as Main's Open reads a data file.
    static Main Read(string text, out bool read)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        Main main = new Main();
        // createSource returns whether the file was read, and it writes any refusal into Main's
        // rtb.
        read = (bool)typeof(Main).GetMethod("createSource", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { path });
        File.Delete(path);
        return main;
    }

    [Theory]
    [InlineData("1 2\tthree\n4", "contains letters")]
    [InlineData("\r\n", "holds no numbers")]
    public void FileWithoutNumbersIsRefused(string text, string message)
    {
        bool read;
        Main main = Read(text, out read);
        string shown = ((RichTextBox)MainTests.Field(main, "rtb")).Text;
        main.Dispose();
        Assert.False(read);
        Assert.Contains(message, shown);
    }

    [Fact]
    public void WindowsLineEndsAndBlankLinesAreRead()
    {
        bool read;
        // CRLF line ends and blank lines are expected to yield just the three values 1, 2 and 3.
        Main main = Read("1\r\n2\r\n\r\n3\r\n\r\n", out read);
        Source source = (Source)MainTests.Field(main, "source");
        main.Dispose();
        Assert.True(read);
        Assert.Equal(new List<double> { 0, 1, 2, 3 }, source.data);
    }
}
