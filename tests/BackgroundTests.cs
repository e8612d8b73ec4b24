/*
 * Checks that background lines are drawn and counted by show, that turning connections off and
 * saving with Set removes them, and that a restart from the same prefs keeps them off.
 */
using UnityEngine;
using Xunit;

public class BackgroundTests
{
    static int Lines() => Object.FindObjectsOfType<LineRenderer>().Length;

    [Fact]
    public void ConnectionsDrawLinesBetweenNearParticlesUntilTurnedOff()
    {
        string prefs = Play.NewPrefs();
        Session session = Play.Start(prefs);
        Assert.True(Lines() > 0);
        Assert.Contains($"background lines: {Lines()}", session.Execute("show"));

        session.Do("set Settings.backgroundConnections off", "tap Settings.Set");
        Assert.Equal(0, Lines());

        Session next = Play.Start(prefs);
        Assert.Equal(0, Lines());
        Assert.False(next.Get<Settings>().backgroundConnections.isOn);
    }
}
