/*
 * Random vector helpers built on UnityEngine.Random.
 */
using UnityEngine;

public class _Random
{
    public _Random()
    {
    }
    /// <summary>
    /// 임의의 Vector3를 생성합니다.
    /// </summary>
    public static Vector3 Vector3()
    {
        return new Vector3(Random.value, Random.value, Random.value);
    }

    public static Vector3 BarycentricCoordinate()
    {
        Vector3 result = _Random.Vector3();
        // Dividing by the sum makes the components add to 1; for example, (1,1,2) has scale 0.25
        // and becomes (0.25,0.25,0.5).
        float scale = 1f / (result.x + result.y + result.z);
        return UnityEngine.Vector3.Scale(result, new Vector3(scale, scale, scale));
    }
}
