using UnityEngine;
using Live2D.Cubism.Core;
using Live2D.Cubism.Framework.Physics;

public class Live2DUnscaledTime : MonoBehaviour
{
    private CubismModel model;
    private float elapsedTime;

    void Start()
    {
        model = GetComponent<CubismModel>();
    }

    /// <summary>
    /// Drives the model every frame through ForceUpdateNow; elapsedTime adds up unscaled time but
    /// nothing reads it.
    /// </summary>
    void Update()
    {
        if (model == null)
            return;

        // Add the unscaled delta time manually
        elapsedTime += Time.unscaledDeltaTime;

        // Update the model manually
        model.ForceUpdateNow();
    }
}
