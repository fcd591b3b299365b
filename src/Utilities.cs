/*
 * Copies the locale and regional settings from the root web at the passed web's host address onto
 * that web, with elevated privileges. Any exception is caught and written to the SharePoint trace
 * log instead of being thrown.
 */
using System;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Globalization;

namespace caltezo.co.uk.Locale.Stapler
{
    public class Utilities
    {
        public static void SetLocaleForWeb(SPWeb web)
        {
            try
            {
                // work out the root web url from the passed one
                Uri weburi = new Uri(web.Url);
                UriBuilder webUriBuilder = new UriBuilder(weburi.Scheme, weburi.Host, weburi.Port);
                string rootSiteUrl = webUriBuilder.ToString();

                SPSecurity.RunWithElevatedPrivileges(delegate() {
                    using (SPSite rootsite = new SPSite(rootSiteUrl))
                    {
                        using (SPWeb rootweb = rootsite.RootWeb)
                        {
                            // Clone gives the web its own CultureInfo instead of the root web's
                            // object.
                            web.Locale = (CultureInfo)rootweb.Locale.Clone();
                            web.Update();
                            web.RegionalSettings = new SPRegionalSettings(rootweb);
                            web.Update();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // The failing method's name becomes the trace category.
                LogError(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
            }

        }

        private static void LogError(string CategoryName, string Message, string StackTrace)
        {
            SPDiagnosticsCategory cat = new SPDiagnosticsCategory(CategoryName, TraceSeverity.High, EventSeverity.Error);
            SPDiagnosticsService.Local.WriteTrace(
                0,
                cat,
                TraceSeverity.High,
                Message,
                StackTrace);
        }
    }
}
