/*
 * Opened and Closed take 1 and 2 implicitly after None.
 */
namespace SelleRia.Common
{
    public enum ServiceStatusType
    {
        None = 0,
        Opened,
        Closed
    }
}
