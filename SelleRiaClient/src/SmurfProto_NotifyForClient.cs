using SelleRia.Common;
using SelleRia.Client;

namespace SelleRia.Client
{
    public partial class SmurfProto
    {
    } 
}
