namespace Talvania.Utils
{
	/// <summary>
	/// The channel a Logger message belongs to.
	/// </summary>
	public enum DebugLogType
	{
		INFO,
		WARNING,
		ERROR,
		ASSERT,
		SERVICE_ERROR,
		FINANCIAL,
		GAME_LOGIC,
		TUTORIAL,
		UI,
		Achievement,
		AppSaveLogger,
		Backend,
		Chat,
		Cloud,
		Context,
		DragonsEnemyKingdom,
		Enemigos,
		Flow,
		Guilds,
		Raid,
		Startup,
		TagReceipt,
		Tracking,
		WeaponDamage
	}
}
