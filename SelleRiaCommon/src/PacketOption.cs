/*
 * These bit flags can be combined; Encrypt with Compress gives 6.
 */
using System;

namespace SelleRia.Common
{
    [Flags]
    public enum PacketOption
    {
        None = 0,
        Encrypt = 2,
        Compress = 4,
    }
}
