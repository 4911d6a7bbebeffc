using System;

namespace Utility.ServoDataStructure
{
    /// <summary>
    /// The drive answered with a Modbus exception; ErrMsg says which.
    /// </summary>
    public class IllegalException : Exception
    {
        public string ErrMsg { get; private set; }

        public IllegalException(string errMsg) : base(errMsg)
        {
            ErrMsg = errMsg;
        }
    }
}
