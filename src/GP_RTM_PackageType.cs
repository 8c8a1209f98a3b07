/// <summary>
/// Real-time packet delivery modes, reliable 0 and unreliable 1.
/// </summary>
public enum GP_RTM_PackageType {
	RELIABLE = 0,
	UNRELIABLE = 1
}
