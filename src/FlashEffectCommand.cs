/*
 * Shows a full-screen colored overlay that fades in, holds and fades out, run from a Naninovel
 * script command. ExecuteAsync resolves the type, duration, intensity and color, picks a timing
 * routine and hands its task to RunFlash, which awaits it unless wait is false. The routines share
 * one static canvas and image that SetupFlashCanvas builds on first use. Each routine sets the
 * image color, activates the canvas, runs FlashIn, a delay and FlashOut, then deactivates the
 * canvas in a finally block. Intensity becomes the overlay's alpha.
 */
using UnityEngine;
using Naninovel;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

[CommandAlias("flash")]
public class FlashEffectCommand : Command
{
    [HeaderAttribute("Flash Type")]
    [ParameterAlias("type")]
    public StringParameter FlashType = "white"; // Default to white flash

    [HeaderAttribute("Flash Parameters")]
    [ParameterAlias("duration")]
    public DecimalParameter Duration = 0.3f; // Flash duration in seconds

    [ParameterAlias("intensity")]
    public DecimalParameter Intensity = 1f; // Flash intensity (0-1)

    [ParameterAlias("color")]
    public StringParameter FlashColor = "white"; // Color for flash (white, black, red, etc.)

    [HeaderAttribute("Control")]
    [ParameterAlias("wait")]
    public BooleanParameter WaitForCompletion = true; // Whether to wait for flash to finish

    // UI references
    private static GameObject flashCanvas;
    private static Image flashImage;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Type and color are matched case-insensitively, and a missing value falls back to
        // "white". The "white" type ignores the color parameter.
        string flashType = FlashType?.Value?.ToLower() ?? "white";
        float duration = Duration.HasValue ? Duration.Value : 0.3f;
        float intensity = Intensity.HasValue ? Intensity.Value : 1f;
        Color color = ParseColor(FlashColor?.Value ?? "white");

        switch (flashType)
        {
            case "white":
                await RunFlash(ExecuteWhiteFlash(duration, intensity, asyncToken));
                break;
            case "color":
                await RunFlash(ExecuteColorFlash(duration, intensity, color, asyncToken));
                break;
            case "custom":
                await RunFlash(ExecuteCustomFlash(duration, intensity, color, asyncToken));
                break;
            default:
                // An unknown type only logs, and the command completes without showing anything.
                Debug.LogError($"FlashEffectCommand: Unknown flash type '{flashType}'. Valid types: white, color, custom");
                break;
        }
    }

    private async UniTask RunFlash(UniTask flash)
    {
        // Only an explicit wait:false skips awaiting; an unset parameter waits, matching the field
        // default.
        if (WaitForCompletion.HasValue && !WaitForCompletion.Value) flash.Forget();
        else await flash;
    }

    private async UniTask ExecuteWhiteFlash(float duration, float intensity, AsyncToken asyncToken)
    {
        await ExecuteColorFlash(duration, intensity, Color.white, asyncToken);
    }

    private async UniTask ExecuteColorFlash(float duration, float intensity, Color color, AsyncToken asyncToken)
    {
        SetupFlashCanvas();
        
        // Set flash color with intensity
        var flashColor = new Color(color.r, color.g, color.b, intensity);
        flashImage.color = flashColor;
        
        // Show flash
        flashCanvas.SetActive(true);
        
        try
        {
            // Fade in quickly
            await FlashIn(duration * 0.3f, asyncToken);
            
            // Hold at full intensity briefly
            await UniTask.Delay((int)(duration * 0.4f * 1000), cancellationToken: asyncToken.CancellationToken);
            
            // Fade out
            await FlashOut(duration * 0.3f, asyncToken);
        }
        finally
        {
            // Hide flash
            flashCanvas.SetActive(false);
        }
    }

    private async UniTask ExecuteCustomFlash(float duration, float intensity, Color color, AsyncToken asyncToken)
    {
        SetupFlashCanvas();
        
        var flashColor = new Color(color.r, color.g, color.b, intensity);
        flashImage.color = flashColor;
        
        flashCanvas.SetActive(true);
        
        try
        {
            // Custom timing: quick in, hold, gradual out
            await FlashIn(duration * 0.2f, asyncToken);
            // If the token is cancelled here the delay throws; the finally below still hides
            // the overlay.
            await UniTask.Delay((int)(duration * 0.6f * 1000), cancellationToken: asyncToken.CancellationToken);
            await FlashOut(duration * 0.2f, asyncToken);
        }
        finally
        {
            flashCanvas.SetActive(false);
        }
    }

    private async UniTask FlashIn(float duration, AsyncToken asyncToken)
    {
        float elapsedTime = 0f;
        var startColor = new Color(flashImage.color.r, flashImage.color.g, flashImage.color.b, 0f);
        // The color the caller set carries the peak alpha, so this routine must run after the
        // caller assigns it.
        var targetColor = flashImage.color;
        
        while (elapsedTime < duration)
        {
            // Scaled frame time, so the fade follows Time.timeScale. Lerp clamps its t, so a frame
            // that passes the duration lands on the peak. A zero duration skips the loop, and the
            // line after it sets the peak at once.
            elapsedTime += Time.deltaTime;
            float alpha = Mathf.Lerp(0f, targetColor.a, elapsedTime / duration);
            flashImage.color = new Color(targetColor.r, targetColor.g, targetColor.b, alpha);
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        flashImage.color = targetColor;
    }

    private async UniTask FlashOut(float duration, AsyncToken asyncToken)
    {
        float elapsedTime = 0f;
        // Starts from whatever alpha the image holds, normally the peak FlashIn left, and ends
        // fully transparent.
        var startColor = flashImage.color;
        var targetColor = new Color(startColor.r, startColor.g, startColor.b, 0f);
        
        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            float alpha = Mathf.Lerp(startColor.a, 0f, elapsedTime / duration);
            flashImage.color = new Color(startColor.r, startColor.g, startColor.b, alpha);
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        flashImage.color = targetColor;
    }

    private void SetupFlashCanvas()
    {
        // Unity's overloaded null check also treats a destroyed canvas as null, so the overlay is
        // rebuilt if it was destroyed.
        if (flashCanvas == null)
        {
            // Create canvas GameObject
            flashCanvas = new GameObject("FlashCanvas");
            var canvas = flashCanvas.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            // A screen-space overlay with sorting order 1000 draws above canvases that have a
            // lower order.
            canvas.sortingOrder = 1000; // High sorting order to be on top
            
            // Add CanvasScaler for UI scaling
            var canvasScaler = flashCanvas.AddComponent<CanvasScaler>();
            canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            canvasScaler.referenceResolution = new Vector2(1920, 1080);
            
            // Add GraphicRaycaster to prevent interaction
            flashCanvas.AddComponent<GraphicRaycaster>();
            
            // Create image GameObject
            GameObject imageObj = new GameObject("FlashImage");
            imageObj.transform.SetParent(flashCanvas.transform, false);
            
            // Add Image component
            flashImage = imageObj.AddComponent<Image>();
            flashImage.color = Color.white;
            
            // Set up RectTransform to cover entire screen
            var rectTransform = flashImage.GetComponent<RectTransform>();
            // Anchors at 0 and 1 with a zero size delta stretch the image over the whole canvas at
            // any resolution.
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.sizeDelta = Vector2.zero;
            rectTransform.anchoredPosition = Vector2.zero;
            
            // Initially hide the flash canvas
            flashCanvas.SetActive(false);
            
            // Don't destroy on load so flash can be used across scenes
            Object.DontDestroyOnLoad(flashCanvas);
        }
    }

    // Helper method to parse color strings
    private Color ParseColor(string colorString)
    {
        // Named colors are checked first; other strings go to Unity's HTML color parser, and
        // anything it rejects becomes white.
        switch (colorString.ToLower())
        {
            case "white":
                return Color.white;
            case "black":
                return Color.black;
            case "red":
                return Color.red;
            case "green":
                return Color.green;
            case "blue":
                return Color.blue;
            case "yellow":
                return Color.yellow;
            case "cyan":
                return Color.cyan;
            case "magenta":
                return Color.magenta;
            case "gray":
            case "grey":
                return Color.gray;
            default:
                // Try to parse as hex color (e.g., "FF0000" or "#FF0000")
                if (ColorUtility.TryParseHtmlString(colorString, out Color htmlColor))
                {
                    return htmlColor;
                }
                
                // Default to white if parsing fails
                return Color.white;
        }
    }
}
