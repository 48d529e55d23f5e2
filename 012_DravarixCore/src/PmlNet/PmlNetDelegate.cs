/*
 * Subclass of the PML.NET delegate that passes the callback token and method name straight to its
 * base.
 */
namespace Dravarix.Core.PmlNet
{
    public class PmlNetDelegate : Aveva.Core.PMLNet.PMLNetDelegate
    {
        public PmlNetDelegate(int callbackToken, string callbackMethod)
            : base(callbackToken, callbackMethod)
        {
        }
    }
}
