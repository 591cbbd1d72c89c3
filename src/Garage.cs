/*
 * Holds a single static flag, BuyText, shared without instances.
 */
using UnityEngine;

public class Garage : MonoBehaviour {
    public static bool BuyText;
}
