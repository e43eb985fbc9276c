using System;
using System.Linq;
using Xunit;

public class TruckTests
{
    [Fact]
    public void ShuffleReordersTheSameItemsInPlace()
    {
        int[] items = Enumerable.Range(0, 20).ToArray();
        new Random(1).Shuffle(items);
        Assert.NotEqual(Enumerable.Range(0, 20), items);
        Assert.Equal(Enumerable.Range(0, 20), items.OrderBy(i => i));
    }
}
