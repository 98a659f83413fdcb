/*
 * Holds the shared lane count as a compile-time constant of four.
 */
using UnityEngine;

internal static class Constants
{
    public const int NO_OF_LANES = 4; 
}
