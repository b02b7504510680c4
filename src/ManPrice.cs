/*
 * Pairs a price with the resource type it is paid in.
 */
using UnityEngine;

public struct ManPrice
{ 
    public RESTYPE resType;
    public int price;

    public ManPrice(RESTYPE rt, int p)
    {
        resType = rt;
        price = p;
    }
} 
