/*
 * Water quality levels, numbered from Low as 0 to High as 2.
 */
using System;

namespace UnityStandardAssets.Water
{
    [Serializable]
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
