/*
 * Keeps up to 255 textures in an array and picks one by color value to look up a pixel color.
 * MaxIndex is the number of textures in use, and AddTextureFile appends at that index. A holder
 * file has a "MaxIndex:" header line and the count, then, for each texture, an index line followed
 * by that texture's data.
 */
using System;
using System.IO;
using System.Drawing;

namespace RImageTexture
{
    internal class RTextureHolder
    {
        private RTexture[] mTextures;
        private int MaxIndex;

        public RTextureHolder()
        {
            MaxIndex = 0;
            mTextures = new RTexture[255];
        }

        public void LoadHolder(String HolderFilename)
        {
            using (StreamReader sr = new StreamReader(HolderFilename))
            {
                String str = sr.ReadLine();
                // The first line read is the header and is discarded; the second line holds the
                // count.
                str = sr.ReadLine();
                MaxIndex = Convert.ToInt32(str);
                for (int i = 0; i < MaxIndex; i++)
                {
                    str = sr.ReadLine();
                    // The stored index decides the slot, so entries can come in any order; an
                    // index outside 0–254 throws.
                    int j = Convert.ToInt32(str);
                    str = sr.ReadLine();
                    mTextures[j] = new RTexture(str);
                }
            }
        }

        public void AddTextureFile(String FileName)
        {
            mTextures[MaxIndex] = new RTexture(FileName);
            // The array is fixed at 255 slots, so the call after the 255th texture throws
            // IndexOutOfRangeException.
            MaxIndex++;
        }

        public void SaveHolder(String HolderFilename)
        {
            using (StreamWriter sw = new StreamWriter(HolderFilename))
            {
                sw.WriteLine("MaxIndex:");
                sw.WriteLine(MaxIndex);
                for (int i = 0; i < MaxIndex; i++)
                {
                    sw.WriteLine(i);
                    mTextures[i].Save(sw);
                }
            }
        }

        public Color GetColor(int x, int y, UInt32 ColorValue)
        {
            // ColorValue is used directly as the slot number, so it must be below 255 and point to
            // a loaded texture.
            return mTextures[ColorValue].GetPixel(x, y);
        }

        private void SetTexture(int Index, String BitmapFilename)
        {
            mTextures[Index] = new RTexture(BitmapFilename);
        }
    }
}
