/*
 * Holds private lists of game and user achievement containers, which stay null after construction.
 */
using System.Collections.Generic;

public class IChallengesData
{
    private List<IContainer> GameAchievements { get; set; }

    private List<IContainer> UserAchievements { get; set; }

    public IChallengesData() { }
}
