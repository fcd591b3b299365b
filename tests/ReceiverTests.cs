using System;
using System.Globalization;
using System.IO;
using Microsoft.SharePoint;
using caltezo.co.uk.Locale.Stapler.Features.JFDILocaleSetter;
using caltezo.co.uk.Locale.Stapler.Features.JFDILocaleSetterSite;
using Xunit;

namespace caltezo.co.uk.Locale.Stapler.Tests
{
    public class ReceiverTests
    {
        private readonly SPWeb root = Web("http://intranet/", "en-GB");

        public ReceiverTests() { SPSite.Create(root); }

        private static SPWeb Web(string url, string locale)
        {
            return new SPWeb { Url = url, Locale = new CultureInfo(locale) };
        }

        private static void Activate(SPFeatureReceiver receiver, object parent)
        {
            receiver.FeatureActivated(new SPFeatureReceiverProperties { Feature = new SPFeature { Parent = parent } });
        }

        [Fact]
        public void WebReceiverCopiesRootLocale()
        {
            SPWeb web = Web("http://intranet/sites/team/projects", "en-US");
            Activate(new JFDILocaleSetterEventReceiver(), web);
            Assert.Equal("en-GB", web.Locale.Name);
            // The web must get its own CultureInfo object, not the root's.
            Assert.NotSame(root.Locale, web.Locale);
            Assert.Equal(2057, web.RegionalSettings.LocaleId);
        }

        [Fact]
        public void SiteReceiverSetsRootWebLocale()
        {
            SPSite site = SPSite.Create(Web("http://intranet/sites/hr", "de-DE"));
            Activate(new JFDILocaleSetterSiteEventReceiver(), site);
            Assert.Equal("en-GB", site.RootWeb.Locale.Name);
            // The stub's Update throws ObjectDisposedException once a web is disposed, so this
            // fails if the receiver disposed the root web it changed.
            site.RootWeb.Update();
        }

        [Fact]
        public void MissingRootSiteIsLoggedNotThrown()
        {
            SPWeb web = Web("http://extranet/sites/partners", "fr-FR");
            TextWriter stderr = Console.Error;
            StringWriter trace = new StringWriter();
            Console.SetError(trace);
            try { Activate(new JFDILocaleSetterEventReceiver(), web); }
            finally { Console.SetError(stderr); }
            Assert.Equal("fr-FR", web.Locale.Name);
            // The stub formats traces as category name, severity, then a colon, so this expects a
            // trace in category SetLocaleForWeb at High severity.
            Assert.StartsWith("SetLocaleForWeb High: ", trace.ToString());
        }

        [Fact]
        public void ReceiversIgnoreParentOfOtherKind()
        {
            SPSite site = SPSite.Create(Web("http://intranet/sites/hr", "de-DE"));
            SPWeb web = Web("http://intranet/sites/team", "en-US");
            Activate(new JFDILocaleSetterEventReceiver(), site);
            Activate(new JFDILocaleSetterSiteEventReceiver(), web);
            Assert.Equal("de-DE", site.RootWeb.Locale.Name);
            Assert.Equal("en-US", web.Locale.Name);
        }
    }
}
