/*
 * Keeps, for each key, the set of connection ids currently open under it, so that one user with
 * several connections can be reached on all of them. Writers lock the outer dictionary first and
 * then the inner set. A set that becomes empty is dropped, so a key exists only while it has at
 * least one connection. Each hub below keeps its own static instance keyed by user provider key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Hubs
{
    public class ConnectionMapping<T>
    {
        /// <summary>
        /// Using a HashSet makes adding the same id twice a no-op.
        /// </summary>
        private readonly Dictionary<T, HashSet<string>> _connections =
            new Dictionary<T, HashSet<string>>();

        public int Count
        {
            get
            {
                return _connections.Count;
            }
        }

        public void Add(T key, string connectionId)
        {
            lock (_connections)
            {
                HashSet<string> connections;
                // The first connection for a key creates its set.
                if (!_connections.TryGetValue(key, out connections))
                {
                    connections = new HashSet<string>();
                    _connections.Add(key, connections);
                }

                lock (connections)
                {
                    connections.Add(connectionId);
                }
            }
        }

        /// <summary>
        /// Returns the stored set itself, not a copy, or an empty sequence for an unknown key.
        /// </summary>
        public IEnumerable<string> GetConnections(T key)
        {
            HashSet<string> connections;
            if (_connections.TryGetValue(key, out connections))
            {
                return connections;
            }

            return Enumerable.Empty<string>();
        }

        public List<T> GetKeys()
        {
            lock (_connections)
            {
                return _connections.Keys.ToList();
            }
        }

        /// <summary>
        /// The filter sees each key together with its connection set. The result is a list taken
        /// while the lock is held.
        /// </summary>
        public List<T> GetKeys(Func<KeyValuePair<T, HashSet<string>>, bool> filter)
        {
            lock (_connections)
            {
                return _connections.Where(x => filter(x)).Select(x => x.Key).ToList();
            }
        }

        /// <summary>
        /// An unknown key or id is ignored. Example: a key holding {a, b} keeps {b} after a is
        /// removed; removing b then removes the key, and Count drops by one.
        /// </summary>
        public void Remove(T key, string connectionId)
        {
            lock (_connections)
            {
                HashSet<string> connections;
                if (!_connections.TryGetValue(key, out connections))
                {
                    return;
                }

                lock (connections)
                {
                    connections.Remove(connectionId);

                    if (connections.Count == 0)
                    {
                        _connections.Remove(key);
                    }
                }
            }
        }
    }
}
