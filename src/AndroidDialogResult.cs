/// <summary>
/// Dialog answers from yes and no through rated, remind, declined and closed.
/// </summary>
public enum AndroidDialogResult {
	YES 		=  0,
	NO 			=  1,
	RATED 		=  2,
	REMIND 		=  3,
	DECLINED 	=  4,
	CLOSED 		=  5
}
