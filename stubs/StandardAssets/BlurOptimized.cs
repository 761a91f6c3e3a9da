// Stand-in for Unity's Standard Assets image effect (UnityStandardAssets.ImageEffects): the blur
// draws nothing here; whether it is enabled is all the project uses.
namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.Behaviour { }
}
