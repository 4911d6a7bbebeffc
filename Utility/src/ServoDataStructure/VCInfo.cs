/*
 * Value type grouping a vcVal, an axis number and vcData doubles.
 */
using System.Collections.Generic;

namespace Utility.ServoDataStructure
{
    public struct VCInfo
    {
        public int vcVal;
        public int Axis;
        public List<double> vcData;
    }
}
