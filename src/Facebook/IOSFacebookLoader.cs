/*
 * Overrides fb so the loader gets its IFacebook as an IOSFacebook component from
 * FBComponentFactory.
 */
using static FB;

namespace Facebook
{
    public class IOSFacebookLoader : CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get { return FBComponentFactory.GetComponent<IOSFacebook>(); }
        }
    }
}
