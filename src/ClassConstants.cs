/// <summary>
/// Limits of the camera's orthographic size (see ClassMath.GetSizeForCamera).
/// </summary>
public static class ClassConstants {
	public const float MIN_SIZE_CAMERA = 8f;
	public const float MAX_SIZE_CAMERA = 12f;
}
