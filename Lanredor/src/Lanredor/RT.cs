/*
 * Holds a single integer exposed through a read-write property.
 */
namespace Lanredor
{
    public class RT
    {
        int Test;

        public RT()
        {

        }
        public int Test1
        {
            get { return Test; }
            set { Test = value; }
        }
    }
    
}
