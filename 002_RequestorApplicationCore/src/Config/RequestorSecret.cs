/*
 * Supplies a process-wide GUID secret that is created once and kept in a text file in App_Data, so
 * it persists across restarts. GetSecret caches the value in memory and only touches the file on
 * first use.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace Requestor.Application.Core.Config
{
    public static class RequestorSecret
    {
        private static readonly object _fileLock = new object();
        private static readonly string _secretFileName = HostingEnvironment.MapPath("~/App_Data/RequestorSecret.txt");

        private static Guid _secret;

        private static Guid ReadOrCreateSecret()
        {
            Guid secret;
            // The lock keeps two threads in this process from both finding no file and each
            // writing a different GUID.
            lock (_fileLock)
            {
                if (File.Exists(_secretFileName))
                {
                    using (var fs = new FileStream(_secretFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        using (var reader = new StreamReader(fs))
                        {
                            // The file content must parse as a GUID, otherwise Guid.Parse throws
                            // and no secret is returned.
                            secret = Guid.Parse(reader.ReadToEnd());
                        }
                    }
                }
                else
                {
                    secret = Guid.NewGuid();
                    // CreateNew throws if the file appeared after the existence check instead of
                    // overwriting it.
                    using (var fs = new FileStream(_secretFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                    {
                        using (var writer = new StreamWriter(fs))
                        {
                            writer.Write(secret);
                        }
                    }
                }
            }

            return secret;
        }

        public static Guid GetSecret()
        {
            // default(Guid) marks the cache as unset, so the first call reads or creates the file
            // and later calls return the cached value.
            return _secret != default(Guid) ? _secret : (_secret = ReadOrCreateSecret());
        }
    }
}
