using System;
using System.Globalization;
using Microsoft.SharePoint;
using caltezo.co.uk.Locale.Stapler.Features.JFDILocaleSetter;
using caltezo.co.uk.Locale.Stapler.Features.JFDILocaleSetterSite;

namespace caltezo.co.uk.Locale.Stapler.Example
{
    // Plays SharePoint's part: makes sites in the stand-in and activates both features on them.
    public class Program
    {
        public static void Main(string[] args)
        {
            // An optional first argument replaces en-GB as the root's locale; new CultureInfo
            // throws CultureNotFoundException for a name it does not recognise.
            SPWeb root = Web("http://intranet/", args.Length > 0 ? args[0] : "en-GB");
            // The returned site is discarded; the call only registers the root web at its URL.
            SPSite.Create(root);
            SPSite hr = SPSite.Create(Web("http://intranet/sites/hr", "de-DE"));
            SPWeb team = Web("http://intranet/sites/team/projects", "en-US");
            SPWeb partners = Web("http://extranet/sites/partners", "fr-FR");

            new JFDILocaleSetterEventReceiver().FeatureActivated(Properties(team));
            new JFDILocaleSetterEventReceiver().FeatureActivated(Properties(partners));
            new JFDILocaleSetterSiteEventReceiver().FeatureActivated(Properties(hr));

            foreach (SPWeb web in new[] { root, hr.RootWeb, team, partners })
                Console.WriteLine("{0} {1} {2}", web.Url, web.Locale.Name, web.RegionalSettings?.LocaleId.ToString() ?? "-");
        }

        private static SPWeb Web(string url, string locale)
        {
            return new SPWeb { Url = url, Locale = new CultureInfo(locale) };
        }

        private static SPFeatureReceiverProperties Properties(object parent)
        {
            return new SPFeatureReceiverProperties { Feature = new SPFeature { Parent = parent } };
        }
    }
}
