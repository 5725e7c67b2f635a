/// <summary>
/// How FaceDirectionChecker turns an object: by the SpriteRenderer's flipX, or by a negative x scale.
/// </summary>
public enum FlipMethod { SpriteRendererFlipX, TransformScale }
