using System.Collections.Generic;
using LanredorPluginInterface.RMath;

namespace LanredorPluginInterface.RCommon
{
    /// <summary>
    /// The orbit of one pixel: every Z that the formula's loop computed, in order.
    /// </summary>
    public class RCalcPath : List<Complex>
    {
        public void AddElement(Complex Z)
        {
            Add(Z);
        }
    }
}
