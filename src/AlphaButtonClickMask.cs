using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets clicks through where the image's texture is transparent.
/// </summary>
public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{
    // Source Image to test against, must be readable (Import Settings)
    protected Image _image;

    /// <summary>
    /// GetPixels32 throws UnityException when the texture is not readable. It is called here only
    /// to detect that early and log it.
    /// </summary>
    public void Start()
    {
        _image = GetComponent<Image>();

        Texture2D tex = _image.sprite.texture;

        bool isInvalid = false;
        if (tex != null)
        {
            try
            {
                tex.GetPixels32();
            }
            catch (UnityException e)
            {
                Debug.LogError(e.Message);
                isInvalid = true;
            }
        }
        else
        {
            isInvalid = true;
        }

        if (isInvalid)
        {
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
        }
    }

    /// <summary>
    /// Given a point and a camera is the raycast valid.
    /// </summary>
    /// <param name="sp">Screen position.</param>
    /// <param name="eventCamera">Raycast camera.</param>
    /// <returns>True if the texture is opaque enough at that point.</returns>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        Vector2 local;
        // Convert to local coordinate space of target graphic.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_image.rectTransform, sp, eventCamera, out local);

        // Convert from pivot-relative coordinates to normalized coordinates.
        Vector2 normPoint = _image.rectTransform.pivot;
        // Example: pivot 0.5, width 200 and local x of -50 give 0.5 + -50 / 200 = 0.25.
        Vector2 pivotNormalizedLocal = new Vector2(normPoint.x + local.x / _image.rectTransform.rect.width, normPoint.y + local.y / _image.rectTransform.rect.height);

        // Convert from normalized coordinates to texture-relative coordinates.
        Vector2 relativeCoord = new Vector2(_image.sprite.rect.x + pivotNormalizedLocal.x * _image.sprite.rect.width, _image.sprite.rect.y + pivotNormalizedLocal.y * _image.sprite.rect.height);

        // Convert from texture-relative coordinates to UV coordinates.
        relativeCoord.x /= _image.sprite.texture.width;
        // Continuing the example: sprite rect x 64 and width 128 give 64 + 0.25 * 128 = 96, which
        // is 0.375 on a 256-wide texture. Using sprite.rect makes an atlas sprite sample its own
        // region.
        relativeCoord.y /= _image.sprite.texture.height;

        // Sample the texture for alpha at coord.
        return (_image.sprite.texture.GetPixelBilinear(relativeCoord.x, relativeCoord.y).a > 0.1f);
    }
}
