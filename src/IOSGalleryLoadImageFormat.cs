/// <summary>
/// Two image formats, with PNG as zero and JPEG as one.
/// </summary>
public enum IOSGalleryLoadImageFormat {
	PNG = 0,
	JPEG = 1
}
