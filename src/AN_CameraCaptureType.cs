/// <summary>
/// Picks a camera result: a small thumbnail or a full-size photo.
/// </summary>
public enum AN_CameraCaptureType {

	Thumbnail		= 0,
	FullSizePhoto	= 1

}
