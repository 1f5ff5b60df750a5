// Stand-ins for the outside assets the game's scripts use: Unity's Standard Assets (aeroplane, cross-platform
// input), SmoothLookAt, WeaponLauncher and the Realistic Car Controller's settings and UI input.
// Called members only, each doing its plain work.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
    public class AeroplaneController : MonoBehaviour
    {
        public float m_MaxEnginePower = 40;
    }

    /// <summary>The autopilot: it flies the plane while enabled (here it holds no flight model).</summary>
    public class AeroplaneAiControl : MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}

/// <summary>Turns its object toward the target each LateUpdate while enabled.</summary>
public class SmoothLookAt : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (target) transform.LookAt(target);
    }
}

/// <summary>Fires its bullet prefab from its own position when Shoot is tapped, while enabled.</summary>
public class WeaponLauncher : MonoBehaviour
{
    public GameObject bullet;

    public void Shoot()
    {
        if (enabled) Instantiate(bullet, transform.position, transform.rotation);
    }
}

public class RCC_Settings
{
    public static readonly RCC_Settings instance = new RCC_Settings();
    public bool useAccelerometerForSteering;
}

/// <summary>An on-screen pedal: pressing is its input.</summary>
public class RCC_UIController : MonoBehaviour
{
    public bool pressing;
}
