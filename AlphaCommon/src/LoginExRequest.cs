/*
 * Request type adding no fields of its own to BaseRequest.
 */
using AlphaCommon;
using SelleRia.Common;

namespace AlphaCommon
{
  public class LoginExRequest : BaseRequest
  {
  }
}
