/*
 * Stand-in for the native mscorlib CommonAce class: header, access mask and SID give its length.
 */
using System;
using System.Linq;
using UnhollowerBaseLib.Runtime;

namespace mscorlib.System.Security.AccessControl
{
    public class CommonAce
    {
        private readonly string sid;

        public CommonAce(string sid) => this.sid = sid;

        public int BinaryLength
        {
            [Token(100671802)]
            get
            {
                var parts = sid.Split('-');
                if (parts.Length < 3 || parts[0] != "S" || !parts.Skip(1).All(p => ulong.TryParse(p, out _)))
                    throw new ArgumentException($"Invalid SID: {sid}");
                return 4 + 4 + 8 + 4 * (parts.Length - 3);
            }
        }
    }
}
