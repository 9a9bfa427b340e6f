/*
 * Keeps one RequestorDBContext per unit of work and hands the same instance to every caller in it.
 * While an HTTP request is active (HttpContext.Current is non-null), the context is stored in that
 * request's Items under a fixed key. Otherwise it is stored in a static list that pairs threads
 * with contexts and is guarded by _syncRoot. GetDbContext looks up the current context and creates
 * and stores one only when none exists. Callers end the unit of work with
 * RemoveCurrentHttpContextDbContext or RemoveCurrentThreadDbContext, each of which disposes the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace Requestor.Infrastructure.Repository.EF
{
    public static class DbContextManager
    {
        /// <summary>
        /// Key for the context in HttpContext.Items; BuildHttpContextName returns it unchanged.
        /// </summary>
        private const string OBJECT_CONTEXT_KEY = "Requestor.Infrastructure.Repository.EF.DbContext";

        /// <summary>
        /// Store for contexts used outside a request; each store and lookup finds the entry by the
        /// current Thread object.
        /// </summary>
        private static readonly List<ThreadContext> _threadDbContexts = new List<ThreadContext>();
        private static object _syncRoot = new object();

        /// <summary>
        /// Time and list size of the last size log line, used to throttle logging from
        /// StoreCurrentThreadDbContext.
        /// </summary>
        private static DateTime? lastLogged = null;
        private static int lastThreadContextsCount = 0;
        /// <summary>
        /// Resolved on the first AddLog call made during a request and then reused; until then
        /// AddLog writes nothing.
        /// </summary>
        private static string logFile;
        private static readonly object lockObject = new object();

        /// <summary>
        /// Lazily creates the context, so every repository and RepositoryContext call in the same
        /// request or thread shares one change tracker and one SaveChanges.
        /// </summary>
        public static RequestorDBContext GetDbContext() {
            RequestorDBContext databaseContext = GetCurrentDbContext();
            if (databaseContext == null) {
                databaseContext = new RequestorDBContext();
                StoreCurrentDbContext(databaseContext);
            }
            return databaseContext;
        }

        public static object GetRepositoryContext()
        {
            return GetDbContext();
        }


        /// <summary>
        /// The presence of HttpContext.Current decides the scope; the same test in
        /// StoreCurrentDbContext keeps lookup and storage in the same place.
        /// </summary>
        private static RequestorDBContext GetCurrentDbContext() {
            RequestorDBContext databaseContext = null;
            if (HttpContext.Current == null) {
                databaseContext = GetCurrentThreadDbContext();
            }
            else {
                databaseContext = GetCurrentHttpContextDbContext();
            }
            return databaseContext;
        }

        private static void StoreCurrentDbContext(RequestorDBContext DbContext)
        {
            if (HttpContext.Current == null)
                StoreCurrentThreadDbContext(DbContext);
            else
                StoreCurrentHttpContextDbContext(DbContext);
        }

        private static RequestorDBContext GetCurrentHttpContextDbContext() {
            RequestorDBContext databaseContext = null;
            // Returns null when the key is absent, which tells GetDbContext to create a new
            // context.
            if (HttpContext.Current.Items.Contains(BuildHttpContextName())) {
                databaseContext =
                    (RequestorDBContext)HttpContext.Current.Items[BuildHttpContextName()];
            }
            return databaseContext;
        }

        private static void StoreCurrentHttpContextDbContext(DbContext DbContext)
        {
            // Overwrites an existing entry, because Items.Add would throw on a duplicate key.
            if (HttpContext.Current.Items.Contains(BuildHttpContextName()))
                HttpContext.Current.Items[BuildHttpContextName()] = DbContext;
            else
                HttpContext.Current.Items.Add(BuildHttpContextName(), DbContext);
        }

        /// <summary>
        /// Needs an active request, since it reads HttpContext.Current.Items; it does nothing if
        /// the request has no context yet.
        /// </summary>
        public static void RemoveCurrentHttpContextDbContext()
        {
            DbContext DbContext = GetCurrentHttpContextDbContext();

            if (DbContext != null)
            {
                // The entry is removed before disposal, so a later GetDbContext in the same
                // request builds a fresh context instead of returning a disposed one.
                HttpContext.Current.Items.Remove(BuildHttpContextName());
                DbContext.Dispose();
            }
        }

        private static RequestorDBContext GetCurrentThreadDbContext()
        {
            ThreadContext threadContext;
            lock (_syncRoot)
            {                
                threadContext = _threadDbContexts.Find(x => x.Thread == System.Threading.Thread.CurrentThread);
            }

            if (threadContext == null)
                return null;

            return threadContext.DbContext;
        }

        private static void StoreCurrentThreadDbContext(RequestorDBContext DbContext)
        {
            // Contexts of dead threads are reclaimed only here, that is, when some thread stores a
            // new context.
            DisposeOldDbContexts();

            lock (_syncRoot)
            {
                ThreadContext threadContext = _threadDbContexts.Find(x => x.Thread == System.Threading.Thread.CurrentThread);
                if (threadContext != null)
                {
                    threadContext.DbContext = DbContext;
                }
                else
                {
                    _threadDbContexts.Add(new ThreadContext() { Thread = System.Threading.Thread.CurrentThread, DbContext = DbContext });
                }
            }

            // Logs the list size at most once a minute, and only if it changed. For example, a
            // size of 3 is logged, ten seconds later the size is 4 and nothing is written, and
            // after a minute the size 4 is logged.
            if (lastLogged == null || lastLogged.Value.AddMinutes(1) < DateTime.UtcNow)
            {
                if (lastThreadContextsCount != _threadDbContexts.Count)
                {
                    lastLogged = DateTime.UtcNow;
                    lastThreadContextsCount = _threadDbContexts.Count;
                    AddLog(_threadDbContexts.Count.ToString());
                }
            }
        }        

        /// <summary>
        /// Disposes all DbContext for threads that are not alive
        /// </summary>
        private static void DisposeOldDbContexts()
        {
            lock (_syncRoot)
            {
                // ToList takes a snapshot because removing from the list while enumerating the
                // Where query would throw.
                foreach (ThreadContext toDispose in _threadDbContexts.Where(x => x.Thread is null || x.Thread.IsAlive == false).ToList())
                {
                    if (toDispose.DbContext != null)
                    {
                        toDispose.DbContext.Dispose();
                        AddLog("DB context disposed in not alive thread.");
                    }
                    _threadDbContexts.Remove(toDispose);
                }
            }
        }

        /// <summary>
        /// Disposes the current thread's context and drops its entry; does nothing if the thread
        /// has none.
        /// </summary>
        public static void RemoveCurrentThreadDbContext()
        {
            lock(_syncRoot)
            {
                ThreadContext threadContext = _threadDbContexts.Find(x => x.Thread == System.Threading.Thread.CurrentThread);
                if (threadContext != null)
                {
                    if (threadContext.DbContext != null)
                        threadContext.DbContext.Dispose();
                    _threadDbContexts.Remove(threadContext);
                }
            }
        }

        private static string BuildContextThreadName()
        {
            return System.Threading.Thread.CurrentThread.Name;
        }

        private static string BuildHttpContextName()
        {
            return OBJECT_CONTEXT_KEY;
        }

        public class ThreadContext
        {
            public System.Threading.Thread Thread;
            public RequestorDBContext DbContext;
        }

        /// <summary>
        /// Appends a timestamped line to the log file; any exception is caught and only reported to
        /// the console, so logging never interrupts context handling.
        /// </summary>
        private static void AddLog(string message)
        {
            try
            {
                if (logFile is null && HttpContext.Current != null)
                {
                    logFile = HttpContext.Current.Server.MapPath("~/App_Data/threadDbContexts.log");
                }

                // Make it happend just one place at same time to prevent the collision between threads
                if (!(logFile is null))
                {
                    // The lock serialises writers so that concurrent threads do not open the file
                    // for append at the same time.
                    lock (lockObject)
                    {
                        using (var stream = new System.IO.FileStream(logFile, System.IO.FileMode.Append, System.IO.FileAccess.Write))
                        {
                            using (var writer = new System.IO.StreamWriter(stream))
                            {
                                var cultureInfo = new System.Globalization.CultureInfo("en-US");
                                DateTime currentDateTime = DateTime.Now;
                                // Timestamp is day.month.year then
                                // hours:minutes:seconds.milliseconds in local time, followed by a
                                // space and the message.
                                string log = string.Format("{0} {1}", currentDateTime.ToString("d.M.yyyy HH:mm:ss.fff", cultureInfo), message);

                                writer.WriteLine(log);
                                // A message spanning several lines gets a blank line after it to
                                // separate it from the next entry.
                                if (log.Contains(Environment.NewLine))
                                {
                                    writer.WriteLine();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Cannot write to log file. Error: " + e.Message);
            }
        }
    }
}
