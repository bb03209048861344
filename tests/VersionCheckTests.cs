/*
 * Pins the comparer's results: a shorter, older first version fails, a newer one passes despite
 * fewer parts, and an empty version throws.
 */
using System;
using Xunit;

// The session start checks the client's version against the server's.
public class VersionCheckTests
{
    private readonly VersionNumberComparer comparer = new VersionNumberComparer();

    [Fact]
    public void OlderClientIsRefused()
    {
        Assert.False(comparer.AreEqualOrGreater("1.0", "1.0.1"));
    }

    [Fact]
    public void EqualOrNewerClientPasses()
    {
        // Expected true because 2 outranks 1 in the second part, before the third part counts.
        Assert.True(comparer.AreEqualOrGreater("1.2", "1.1.5"));
    }

    [Fact]
    public void EmptyVersionIsAnError()
    {
        Assert.Throws<ArgumentException>(() => comparer.AreEqualOrGreater("", "1.0"));
    }
}
