/*
 * Holds an empty zoom animator class with only a no-argument constructor.
 */
namespace FractalAnimator
{
    class AnimatorFractalZoom
    {
        public AnimatorFractalZoom()
        {

        }
    }
}
