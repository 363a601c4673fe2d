using UnityEngine;

public class RotateTornado : MonoBehaviour
{
    // Rotation speed in degrees per second
    public float rotationSpeed = 30f;

    /// <summary>
    /// Spins about world up, so a tilted model keeps its tilt. A speed of 30 gives one turn per 12
    /// s.
    /// </summary>
    void Update()
    {
        // Rotate the tornado around the Y-axis
        transform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime, Space.World);
    }
}
