using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Parent of the umbrellas. It smoothly follows the object named "Formation" and spins, so its
/// child umbrellas orbit around it.
/// </summary>
public class UmbrellaOrbit : MonoBehaviour
{
    /// <summary>
    /// Holds only the umbrellas from the latest spawn. Umbrellas that destroy themselves leave null
    /// entries, and Destroy is then called on null.
    /// </summary>
    List<GameObject> umbrellas = new List<GameObject>(); // List to store spawned umbrellas
    public float orbitSpeed = 30f; // Speed of rotation

    [Header("Smooth Follow Settings")]
    public float followDelay = 0.5f; // Delay factor for smoothing movement
    public float smoothTime = 0.3f;  // Time for smooth damping

    private GameObject formationObject; // Reference to the Formation GameObject
    private GameObject umbrellaPrefab; // Reference to the individual umbrella prefab

    private Vector3 currentVelocity; // Velocity reference for smooth damping

    void Start()
    {
        // Find the Formation GameObject by its name "Formation"
        formationObject = GameObject.Find("Formation");

        if (formationObject == null)
        {
            Debug.LogError("Formation object not found!");
        }
    }

    public void SetUmbrellaPrefab(GameObject prefab)
    {
        umbrellaPrefab = prefab;
    }

    public void SpawnUmbrellas(int amount)
    {
        // Clear any existing umbrellas
        foreach (var umbrella in umbrellas)
        {
            // Every new spawn removes the previous set at once, without the close animation.
            Destroy(umbrella);
        }
        umbrellas.Clear();

        // The prefab scale is multiplied by attack size. For example, a scale of 1 with size 1.5
        // gives 1.5. UmbrellaBehaviourE then lerps localScale from zero to finalSize, replacing
        // this value.
        float Size = BaseStats.instance.CurrentAttackSize; // Get the attack size from BaseStats
        // Spawn new umbrellas based on the given amount
        for (int i = 0; i < amount; i++)
        {
            // Parented to the orbit, so the umbrella's localPosition is relative to the spinning
            // centre.
            GameObject newUmbrella = Instantiate(umbrellaPrefab, transform.position, Quaternion.identity, transform);
            Vector3 originalScale = umbrellaPrefab.transform.localScale;
            newUmbrella.transform.localScale = originalScale * Size;
            umbrellas.Add(newUmbrella);

            // Set the initial angle based on the number of umbrellas
            UmbrellaBehaviour umbrellaBehaviour = newUmbrella.GetComponent<UmbrellaBehaviour>();
            if (umbrellaBehaviour != null)
            {
                // Spreads the umbrellas evenly. With an amount of 3 they get 0, 120 and 240
                // degrees. With an amount of 0 the loop never runs.
                umbrellaBehaviour.SetInitialOrbitAngle(360f / amount * i); // Distribute evenly in a circle
            }
            else
            {
                // Fallback to UmbrellaBehaviourE
                UmbrellaBehaviourE umbrellaBehaviourE = newUmbrella.GetComponent<UmbrellaBehaviourE>();
                if (umbrellaBehaviourE != null)
                {
                    umbrellaBehaviourE.SetInitialOrbitAngle(360f / amount * i); // Distribute evenly in a circle
                }
                else
                {
                    Debug.LogWarning("Neither UmbrellaBehaviour nor UmbrellaBehaviourE found on umbrella prefab! 😕");
                }
            }
        }
    }

    void Update()
    {
        if (formationObject != null)
        {
            // Smoothly interpolate the position towards the Formation object's position
            Vector3 targetPosition = formationObject.transform.position;
            // Follows the formation with a lag of about smoothTime and no speed limit. If the
            // formation is missing, it stays in place but keeps spinning.
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref currentVelocity, smoothTime, Mathf.Infinity, Time.deltaTime);
        }

        // Rotate around itself at a constant speed
        transform.Rotate(Vector3.forward, orbitSpeed * Time.deltaTime);
    }
}
