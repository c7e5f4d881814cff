/*
 * Pairs one cube piece object with its 1-based layer index on each axis. Being a struct, it is
 * stored by value.
 */
using UnityEngine;

struct CubeData
{
    public GameObject cubeObject;
    public int lineX;
    public int lineY;
    public int lineZ;

    public CubeData (GameObject obj, int lineXnum, int lineYnum, int lineZnum)
    {
        cubeObject = obj;
        lineX = lineXnum;
        lineY = lineYnum;
        lineZ = lineZnum;
    }
}
