// Stand-in for the SharePoint server object model: SharePoint Server can't run here and no
// registry serves it. It holds the members that the receivers call; the farm lives in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Microsoft.SharePoint
{
    public abstract class SPFeatureReceiver
    {
        public virtual void FeatureActivated(SPFeatureReceiverProperties properties) { }
    }

    public class SPFeatureReceiverProperties
    {
        public SPFeature Feature { get; init; }
    }

    public class SPFeature
    {
        public object Parent { get; init; }
    }

    public class SPWeb : IDisposable
    {
        public string Url { get; init; }
        public CultureInfo Locale { get; set; }
        public SPRegionalSettings RegionalSettings { get; set; }
        private bool disposed;
        /// <summary>
        /// Only checks for disposal and saves nothing, unlike SharePoint, which writes the web's
        /// changes to the database.
        /// </summary>
        public void Update() { if (disposed) throw new ObjectDisposedException(Url); }
        public void Dispose() { disposed = true; }
    }

    public class SPSite : IDisposable
    {
        private static readonly Dictionary<Uri, SPWeb> rootWebs = new Dictionary<Uri, SPWeb>();

        // Used by the host: adds a site collection at its root web's URL.
        public static SPSite Create(SPWeb rootWeb)
        {
            rootWebs[new Uri(rootWeb.Url)] = rootWeb;
            return new SPSite(rootWeb.Url);
        }

        public SPSite(string url)
        {
            if (!rootWebs.TryGetValue(new Uri(url), out SPWeb web))
                throw new FileNotFoundException("No site collection at " + url);
            RootWeb = web;
        }

        public SPWeb RootWeb { get; }
        public void Dispose() { }
    }

    public static class SPSecurity
    {
        public delegate void CodeToRunElevated();

        /// <summary>
        /// Runs the delegate as the caller, unlike SharePoint, which runs it under the application
        /// pool identity.
        /// </summary>
        public static void RunWithElevatedPrivileges(CodeToRunElevated code) { code(); }
    }

    public class SPRegionalSettings
    {
        public SPRegionalSettings(SPWeb web) { LocaleId = web.Locale.LCID; }
        public int LocaleId { get; }
    }
}

namespace Microsoft.SharePoint.Administration
{
    public enum TraceSeverity { High }

    public enum EventSeverity { Error }

    public class SPDiagnosticsCategory
    {
        public SPDiagnosticsCategory(string name, TraceSeverity traceSeverity, EventSeverity eventSeverity) { Name = name; }
        public string Name { get; }
    }

    public class SPDiagnosticsService
    {
        public static SPDiagnosticsService Local { get; } = new SPDiagnosticsService();

        public void WriteTrace(uint id, SPDiagnosticsCategory category, TraceSeverity severity, string output, params object[] data)
        {
            // Writes to standard error, unlike SharePoint, which writes to the ULS trace log.
            Console.Error.WriteLine(category.Name + " " + severity + ": " + output + " " + string.Join(" ", data));
        }
    }
}
