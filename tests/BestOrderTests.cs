using Segmentation;
using Xunit;

public class BestOrderTests
{
    // The test index is that of Main's TestType list: Scheffe, BIC, Knee-1, Knee-2.
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void EachTestFindsTheThreeSteps(int testType)
    {
        Test test = new Test(testType, 95, MethodTests.Segmented(3));
        Assert.Equal(3, test.Order);
        Assert.Contains("The best order\t3 " + test.Name, test.info);
    }

    [Fact]
    public void InvFcdfGivesTheFCriticalValue()
    {
        Assert.Equal(4.9646, new Statistics().InvFcdf(0.05, 1, 10), 4);
    }
}
