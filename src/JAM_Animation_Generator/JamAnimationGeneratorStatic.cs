/*
 * Holds a global static flag, ShowFullInspector, which defaults to true.
 */
using UnityEngine;

namespace JAM_Animation_Generator
{
    public static class JamAnimationGeneratorStatic
    {
        public static bool ShowFullInspector = true;
    }
}
