using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using caltezo.co.uk.Locale.Stapler;

namespace caltezo.co.uk.Locale.Stapler.Features.JFDILocaleSetterSite
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("f7e56cad-cdb0-4638-ad73-f81353010aff")]
    public class JFDILocaleSetterSiteEventReceiver : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            // Acts only for site-collection-scoped activation. Any other parent is ignored without
            // logging.
            if (properties.Feature.Parent is SPSite)
            {
                // get the site
                SPSite site = (SPSite)properties.Feature.Parent;
                // get the root web
                SPWeb rootweb = site.RootWeb;
                // set the locale
                caltezo.co.uk.Locale.Stapler.Utilities.SetLocaleForWeb(rootweb);
            }
        }
    }
}
