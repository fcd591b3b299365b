using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using caltezo.co.uk.Locale.Stapler;

namespace caltezo.co.uk.Locale.Stapler.Features.JFDILocaleSetter
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>
    [Guid("7a3e3295-5fc3-42fe-acae-42a0961b8f02")]
    public class JFDILocaleSetterEventReceiver : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            // Acts only when the feature is scoped to a single web. Any other parent is ignored.
            if (properties.Feature.Parent is SPWeb)
            {
                // get the web that the feature is being activated in
                SPWeb web = (SPWeb)properties.Feature.Parent;
                // set the locale
                caltezo.co.uk.Locale.Stapler.Utilities.SetLocaleForWeb(web);
            }
        }
    }
}
