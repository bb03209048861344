/// <summary>
/// The alerts the alert message manager shows.
/// </summary>
public enum AlertMessageType
{
	BuyComplete,
	ComingSoon,
	NotAvailableGnomesToRelease,
	ResourceBuildingHasNoRoomForCollect,
	JoinPrivateGuildMessage,
	TARGET_IS_OUT_OF_RANGE
}
