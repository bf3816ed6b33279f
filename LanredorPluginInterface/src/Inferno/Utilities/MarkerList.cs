using System;
using System.Collections.Generic;
using System.Drawing;

namespace Inferno.Utilities
{
    /// <summary>
    /// A colour gradient: colour markers at positions from 0 to 1, with linear blending between
    /// the two markers around a position. It starts black at 0 and white at 1.
    /// </summary>
    public class MarkerList : List<MarkerList.Marker>
    {
        public enum RFunctions
        {
            Linear,
            Logaritmic
        }

        public class Marker
        {
            private double mPosition;
            private Color mColor;

            public Marker(double nPosition, Color nColor)
            {
                mPosition = nPosition;
                mColor = nColor;
            }

            public double Position
            {
                get { return mPosition; }
                set { mPosition = value; }
            }
            public Color Color
            {
                get { return mColor; }
                set { mColor = value; }
            }

            public override string ToString()
            {
                return mPosition + ": " + mColor.Name;
            }
        }

        private RFunctions mFunction;

        public MarkerList()
        {
            Add(new Marker(0.0, Color.Black));
            Add(new Marker(1.0, Color.White));
            mFunction = RFunctions.Linear;
        }

        public RFunctions Function
        {
            get { return mFunction; }
            set { mFunction = value; }
        }

        /// <summary>
        /// Scales Value by the largest value Max to a position from 0 to 1: Linear gives
        /// Value/Max, Logaritmic log(1+Value)/log(1+Max). A Max of 0 gives 0.
        /// </summary>
        public double Scale(double Value, double Max)
        {
            if (Max <= 0)
                return 0.0;
            if (mFunction == RFunctions.Logaritmic)
                return Math.Log(1.0 + Value) / Math.Log(1.0 + Max);
            return Value / Max;
        }

        /// <summary>
        /// The colour at Position, blended between the nearest markers below and above it;
        /// outside the markers the nearest one's colour. An empty list gives black.
        /// </summary>
        public Color GetColor(double Position)
        {
            Marker l_Below = null;
            Marker l_Above = null;
            foreach (Marker m in this)
            {
                if (m.Position <= Position && (l_Below == null || m.Position > l_Below.Position))
                    l_Below = m;
                if (m.Position >= Position && (l_Above == null || m.Position < l_Above.Position))
                    l_Above = m;
            }
            if (l_Below == null)
                return l_Above == null ? Color.Black : l_Above.Color;
            if (l_Above == null || l_Above.Position == l_Below.Position)
                return l_Below.Color;

            double t = (Position - l_Below.Position) / (l_Above.Position - l_Below.Position);
            return Color.FromArgb(
                (int)(l_Below.Color.R + (l_Above.Color.R - l_Below.Color.R) * t),
                (int)(l_Below.Color.G + (l_Above.Color.G - l_Below.Color.G) * t),
                (int)(l_Below.Color.B + (l_Above.Color.B - l_Below.Color.B) * t));
        }
    }
}
