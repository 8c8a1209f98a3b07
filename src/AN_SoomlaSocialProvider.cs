/// <summary>
/// Social network choices, numbered 1 to 4; zero is no member.
/// </summary>
public enum AN_SoomlaSocialProvider {

	FACEBOOK 	= 1,
	TWITTER  	= 2,
	GOOGLE 	 	= 3,
	INSTAGRAM	= 4

}
