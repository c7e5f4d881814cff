using UnityEngine;

/// <summary>
/// The line indices of the cube cell under one touch square, as CreateCube numbers the pieces.
/// </summary>
public class touchCheckData : MonoBehaviour
{
    public int Xdata;
    public int Ydata;
    public int Zdata;
}
