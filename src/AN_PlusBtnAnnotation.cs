/// <summary>
/// Three annotation styles, with ANNOTATION_NONE as the zero default value.
/// </summary>
public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2
}
