using SelleRia.Common;

namespace SelleRia.Client
{
    public partial class SmurfProto
    {
    }
}
