/*
 * Spins the object's local rotation every frame about the axes ticked in the inspector, at
 * rotationSpeed degrees per second. Awake caches the transform and turns each flag into a 0 or 1
 * multiplier, so changing a flag later has no effect.
 */
using UnityEngine;

public class RotateRottotor : MonoBehaviour
{
    private Transform _transform;

    public bool rotateAroundX;
    public bool rotateAroundY;
    public bool rotateAroundZ;

    private int rotateAroundX_notBool;
    private int rotateAroundY_notBool;
    private int rotateAroundZ_notBool;

    public float rotationSpeed = 150f;

    void Awake()
    {
        _transform = transform;
        if (rotateAroundX)
        {
            rotateAroundX_notBool = 1;
        }
        else
        {
            rotateAroundX_notBool = 0;
        }

        if (rotateAroundY)
        {
            rotateAroundY_notBool = 1;
        }
        else
        {
            rotateAroundY_notBool = 0;
        }

        if (rotateAroundZ)
        {
            rotateAroundZ_notBool = 1;
        }
        else
        {
            rotateAroundZ_notBool = 0;
        }
    }

    void Update()
    {
        // Multiplying on the right turns about the object's own axes; at 60 fps with only Y on,
        // the step is Euler(0, 2.5, 0).
        _transform.localRotation *= Quaternion.Euler(
            (rotationSpeed * Time.deltaTime) * rotateAroundX_notBool,
            (rotationSpeed * Time.deltaTime) * rotateAroundY_notBool,
            (rotationSpeed * Time.deltaTime) * rotateAroundZ_notBool
        );
    }
}
