/*
 * Plain holder for a replay opponent's user name, guild name, xp and brightsteel-steal flag, set
 * once by the constructor.
 */
using UnityEngine;

public class DragonReplayDataDescriptor
{
	public string guildName;
	public string userName;
	public int xp = 0;
	public bool canStealBrightsteel = false;
	
    public DragonReplayDataDescriptor(string username, string guildname, int xp, bool canStealBrightsteel)
    {
        userName = username;
        guildName = guildname;
        this.xp = xp;
        this.canStealBrightsteel = canStealBrightsteel;
    }
}
