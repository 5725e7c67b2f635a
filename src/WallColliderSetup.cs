/*
 * Sets up wall physics in Awake: the body is static, the tilemap's collider shapes are merged into
 * one composite collider, and that geometry is built before Awake returns.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

[RequireComponent(typeof(CompositeCollider2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class WallColliderSetup : MonoBehaviour
{
    private CompositeCollider2D compositeCollider;
    private Rigidbody2D rb2d;
    private TilemapCollider2D tilemapCollider;

    void Awake()
    {
        SetupColliders();
    }

    private void SetupColliders()
    {
        compositeCollider = GetComponent<CompositeCollider2D>();
        rb2d = GetComponent<Rigidbody2D>();
        // RequireComponent does not add this component, so the object must already carry a
        // TilemapCollider2D.
        tilemapCollider = GetComponent<TilemapCollider2D>();

        // Setup composite collider first
        rb2d.bodyType = RigidbodyType2D.Static;
        rb2d.simulated = true;
        rb2d.useFullKinematicContacts = true;
        rb2d.collisionDetectionMode = CollisionDetectionMode2D.Continuous;

        // Enable collider usage in composite
        tilemapCollider.usedByComposite = true;

        // Configure composite collider
        compositeCollider.geometryType = CompositeCollider2D.GeometryType.Polygons;
        // Synchronous generation plus the explicit GenerateGeometry call means the merged shape
        // exists once Awake ends.
        compositeCollider.generationType = CompositeCollider2D.GenerationType.Synchronous;
        compositeCollider.offsetDistance = 0.0001f; // Minimal offset
        
        // Force an immediate geometry update
        compositeCollider.GenerateGeometry();
    }
}
