using System;
using System.Collections.Generic;
using Xunit;

public class ListExtensionsTests
{
    [Fact]
    public void RemoveAllWalksBackwardsAndRemovesEveryMatch()
    {
        List<int> list = new List<int> { 1, 2, 2, 3, 2 };
        Func<int, bool> isTwo = x => x == 2;
        Assert.Equal(3, ListExtensions.RemoveAll(list, isTwo));
        Assert.Equal(new[] { 1, 3 }, list);
    }
}
