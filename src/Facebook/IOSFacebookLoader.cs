/*
 * Supplies the iOS Facebook implementation, taken from FBComponentFactory, to the loader base.
 */
using UnityEngine;

namespace Facebook
{

    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb { get { return FBComponentFactory.GetComponent<IOSFacebook>(); } }
    }

}
