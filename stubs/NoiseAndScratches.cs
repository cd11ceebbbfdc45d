// Stand-in for the Standard Assets' camera image effect UnityStandardAssets.ImageEffects.NoiseAndScratches.
// A renderer is not rebuilt: a plain component keeping the values the scripts set.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndScratches : MonoBehaviour
    {
        public float scratchIntensityMin = 0.8f, scratchIntensityMax = 1.0f;
        public bool monochrome = true;
    }
}
