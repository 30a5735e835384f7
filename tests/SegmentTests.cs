/*
 * Recomputes least-squares fits directly and compares them with Segment's cost table f[l, r] and
 * with RegCoeff's intercept and slope.
 */
using System.Linq;
using Segmentation;
using Xunit;

public class SegmentTests
{
    // Least-squares fit of x[l..r] by a line over the positions l..r (slope 0 for Constant).
    static void Fit(Segment segment, int regType, int l, int r, out double mean, out double slope, out double rss)
    {
        // source.data has a leading element, so Skip(l) picks positions l..r of the 1-based
        // series.
        double[] x = segment.source.data.Skip(l).Take(r - l + 1).ToArray();
        // Positions are centred on their middle, 4.5 for ten points, so the fitted intercept is
        // the mean itself.
        double centre = (x.Length - 1) / 2.0;
        mean = x.Average();
        double sxy = 0, sxx = 0;
        for (int i = 0; i < x.Length; i++)
        {
            sxy += (i - centre) * (x[i] - mean);
            sxx += (i - centre) * (i - centre);
        }
        // For Constant, regType 0, the slope is 0, so rss is the sum of squared deviations from
        // the mean.
        slope = regType == 1 ? sxy / sxx : 0;
        rss = 0;
        for (int i = 0; i < x.Length; i++)
        {
            double e = x[i] - mean - slope * (i - centre);
            rss += e * e;
        }
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void CostsAndCoefficientsAreLeastSquares(int regType)
    {
        Segment segment = MethodTests.Steps(regType);
        // The ranges are the whole series, a range spanning two steps, and a range inside one step
        // and its edge.
        foreach (int[] lr in new[] { new[] { 1, 30 }, new[] { 4, 17 }, new[] { 12, 20 } })
        {
            double mean, slope, rss, a, s;
            Fit(segment, regType, lr[0], lr[1], out mean, out slope, out rss);
            segment.RegCoeff(regType, lr[0], lr[1], out a, out s);
            Assert.Equal(rss, segment.f[lr[0], lr[1]], 9);
            Assert.Equal(mean, a, 12);
            Assert.Equal(slope, s, 12);
        }
    }
}
