/// <summary>
/// Result of a web-service call. The server sends the member's name under "code"; the HTTP and
/// client-side failures are mapped to the members from NotFound on.
/// </summary>
public enum WebServiceErrorCode
{
	Ok = 0,
	ServerError = 1,
	InvalidUserId = 2,
	BannedUser = 3,
	/// <summary>
	/// The leaderboards name the banned user so.
	/// </summary>
	USER_BANNED = BannedUser,
	/// <summary>
	/// A user the server keeps off the leaderboards for misbehaving.
	/// </summary>
	NAUGHTY_USER = 4,

	JsonDecode = 100,
	JsonResult = 101,
	ServiceTimeout = 102,

	NotAutorized = 401,
	Forbidden = 403,
	NotFound = 404,
	InternalServerError = 500,
	HttpException = 502,
	ServiceUnavailable = 503
}
