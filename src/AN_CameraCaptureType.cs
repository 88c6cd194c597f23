/// <summary>
/// Two capture choices, with Thumbnail as zero and FullSizePhoto as one.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail = 0,
	FullSizePhoto = 1
}
