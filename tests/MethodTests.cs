using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Segmentation;
using Xunit;

public class MethodTests
{
    // Three steps: 1 on points 1..10, 5 on 11..20 and 2 on 21..30, with a little noise.
    internal static Segment Steps(int regType)
    {
        List<double> values = new List<double>();
        for (int i = 0; i < 30; i++)
            values.Add((i < 10 ? 1 : i < 20 ? 5 : 2) + 0.1 * ((i * 7) % 5 - 2));
        return new Segment(regType, 0, new Source("steps", values));
    }

    internal static Method Segmented(int algorithm)
    {
        return new Method(algorithm, Steps(0));
    }

    // The algorithm index is that of Main's Algorithm list: ELVATIX, DP, mDP, uDP, gDP, tDP.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void ExecuteFindsTheSteps(int algorithm)
    {
        Method dp = Segmented(1);
        Method method = Segmented(algorithm);
        int T = method.T;
        Assert.Equal(new[] { 0, 10, 20, 30 }, method.b[3]);
        for (int k = 1; k <= method.maxOrder; k++)
        {
            // gDP reuses the split found for the point before, so its costs may be higher.
            if (algorithm == 4)
                Assert.True(method.f[T, k] >= dp.f[T, k] * (1 - 1e-12), "order " + k);
            else
                Assert.Equal(dp.f[T, k], method.f[T, k], 9);
        }
    }

    [Fact]
    public void CancelStopsTheSearch()
    {
        List<double> values = new List<double>();
        Random random = new Random(1);
        for (int i = 0; i < 2000; i++)
            values.Add(random.NextDouble());
        Segment segment = new Segment(0, 0, new Source("noise", values));
        // Presses Cancel of the open Progress window while the search runs.
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += (sender, e) =>
        {
            timer.Stop();
            foreach (Form form in Application.OpenForms)
                if (form is Progress)
                    ((Button)form.Controls["bCancel"]).PerformClick();
        };
        timer.Start();
        Method method = new Method(3, segment);
        // BackSubs, which ends every row with T, runs only when the search was not canceled.
        Assert.NotEqual(segment.T, method.b[segment.maxOrder][segment.maxOrder]);
    }
}
