/*
 * Checks that Plot opens at the order chosen by its Test, or at order 1 when the threshold leaves
 * a single segment. The CostValue label must show f[T, order] formatted as {0,13:E4}. A further
 * test checks that Apply in the Format window reaches the pane.
 */
using System.Windows.Forms;
using Segmentation;
using Xunit;

public class PlotTests
{
    [Fact]
    public void PlotStartsAtTheTestsOrder()
    {
        Method method = MethodTests.Segmented(3);
        Test test = new Test(2, 95, method);
        Plot plot = new Plot(method, test);
        Assert.Equal(test.Order, (int)plot.OrderUpDown.Value);
        Assert.Equal(string.Format("{0,13:E4}", method.f[method.T, test.Order]), plot.Controls.Find("CostValue", true)[0].Text);
        plot.Close();
    }

    // A threshold above every cost leaves a single segment. The test index is that of Main's
    // TestType list, with 0 for no test.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void PlotDrawsASingleSegment(int testType)
    {
        // The Segment's second argument is set to 1e9, a threshold above every cost.
        Method method = new Method(3, new Segment(0, 1e9, MethodTests.Steps(0).source));
        Plot plot = testType == 0 ? new Plot(method) : new Plot(method, new Test(testType, 95, method));
        Assert.Equal(1, (int)plot.OrderUpDown.Value);
        Assert.Equal(string.Format("{0,13:E4}", method.f[method.T, 1]), plot.Controls.Find("CostValue", true)[0].Text);
        plot.Close();
    }

    [Fact]
    public void FormatAppliesTheTitle()
    {
        Plot plot = new Plot(MethodTests.Segmented(3));
        ((Button)plot.Controls.Find("bFormat", true)[0]).PerformClick();
        // Pressing bFormat opens the Format window as a form owned by the plot, so it is found as
        // the first owned form.
        Form format = plot.OwnedForms[0];
        format.Controls["tTitle"].Text = "Three steps";
        ((Button)format.Controls["bApply"]).PerformClick();
        Assert.Equal("Three steps", plot.Pane.Title.Text);
        plot.Close();
    }
}
