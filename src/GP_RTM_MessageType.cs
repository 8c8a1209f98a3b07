/// <summary>
/// Delivery mode for real-time messages: reliable or unreliable.
/// </summary>
public enum GP_RTM_MessageType {
	Reliable 	= 0,
	Unreliable 	= 1
}
