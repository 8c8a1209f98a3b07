/// <summary>
/// Push notification backends, with Google as the zero default.
/// </summary>
public enum AN_PushNotificationService {

	Google = 0,
	OneSignal = 1, 
	Parse = 2
}
