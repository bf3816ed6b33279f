using System.ComponentModel;
using System.IO;

namespace LanredorPluginInterface.RCommon
{
    /// <summary>
    /// An area of the complex plane and the grid of pixels it is sampled with.
    /// </summary>
    public class RGridArea
    {
        private RArea mArea;
        private RVectorInt mGrid;

        public RGridArea()
        {
            mArea = new RArea(-2.0, -1.0, 2.0, 1.0);
            mGrid = new RVectorInt(400, 200);
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public RArea Area
        {
            get { return mArea; }
            set { mArea = value; }
        }

        /// <summary>
        /// X is the number of columns, Y the number of rows.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public RVectorInt Grid
        {
            get { return mGrid; }
            set { mGrid = value; }
        }

        public RArea GetArea()
        {
            return mArea;
        }

        public void SaveToFile(StreamWriter sw, string ExtraInfo)
        {
            mArea.GetTopLeft().SaveToFile(sw, ExtraInfo + " TopLeft");
            mArea.GetBottomRight().SaveToFile(sw, ExtraInfo + " BottomRight");
            mGrid.SaveToFile(sw, ExtraInfo + " Grid");
        }

        /// <summary>
        /// Reads into the existing Area and Grid objects, so whoever holds them sees the values.
        /// </summary>
        public void LoadFromFile(StreamReader sr)
        {
            RVector l_Vector = new RVector();
            l_Vector.LoadFromFile(sr);
            mArea.SetTopLeft(l_Vector);
            l_Vector.LoadFromFile(sr);
            mArea.SetBottomRight(l_Vector);
            mGrid.LoadFromFile(sr);
        }
    }
}
