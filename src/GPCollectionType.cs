/// <summary>
/// Leaderboard collection scope: global 0 or friends 1.
/// </summary>
public enum GPCollectionType 
{
	GLOBAL = 0,
	FRIENDS = 1
}
