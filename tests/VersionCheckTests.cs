using System;
using Xunit;

// Job 3: the session start checks the client's version against the server's.
public class VersionCheckTests
{
    private readonly VersionNumberComparer comparer = new VersionNumberComparer();

    [Theory]
    [InlineData("1.2.3", "1.2.4")]
    [InlineData("1.1.1", "1.2")]
    public void OlderClientIsRefused(string client, string remote)
    {
        Assert.False(comparer.AreEqualOrGreater(client, remote));
    }

    [Theory]
    [InlineData("1.2.3", "1.2.3")]
    [InlineData("1.2.10", "1.2.9")]
    [InlineData("1.1.1", "1.1")]
    public void EqualOrNewerClientPasses(string client, string remote)
    {
        Assert.True(comparer.AreEqualOrGreater(client, remote));
    }

    [Fact]
    public void EmptyVersionIsAnError()
    {
        Assert.Throws<ArgumentException>(() => comparer.AreEqualOrGreater("", "1.0"));
    }
}
