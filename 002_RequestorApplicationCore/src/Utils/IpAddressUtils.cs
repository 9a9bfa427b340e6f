/*
 * Decides whether the current HTTP request's client IP address falls in configured IP ranges, for
 * whitelist, blacklist and API whitelist checks. IpAddressRange string pairs are parsed into
 * 128-bit IpAddressLong values, sorted as IpRange objects and arranged by GetBalancedTree into a
 * binary search tree of BalancedTreeLeaf nodes. The check methods read a root tree and an on/off
 * switch from static loadedConfig objects, take the client address from GetCurrentIpAddress and
 * search the tree with IsIpAddressInRange. A missing or disabled config always lets the request
 * through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;


namespace Requestor.Application.Core.Utils
{
    public class IpAddressUtils
    {
        #region build the tree
        /// <summary>
        /// Unparsed range as text; GetBalancedTree treats an empty To as a range of the single From
        /// address.
        /// </summary>
        public class IpAddressRange
        {
            public string From { get; set; }
            public string To { get; set; }
        }

        /// <summary>
        /// Holds an address as one 128-bit number, split into a high half (part1) and a low half
        /// (part2), so addresses can be compared numerically.
        /// </summary>
        public class IpAddressLong
        {
            private UInt64 part1 { get; set; }
            private UInt64 part2 { get; set; }
            /// <summary>
            /// IPAddress.Parse throws on a null or malformed string, so every address must be valid
            /// before it reaches this constructor.
            /// </summary>
            public IpAddressLong (string ipAddress)
            {
                part1 = part2 = 0;
                byte[] addressBytes = System.Net.IPAddress.Parse(ipAddress).GetAddressBytes();
                // A 16-byte result is IPv6; otherwise the code assumes the 4 bytes of IPv4.
                if (addressBytes.Count() == 16)
                {
                    // Each byte is shifted as an int, which goes negative for bytes of 128 or
                    // more; the UInt32 cast keeps the bit pattern, so 200 << 24 still adds
                    // 3355443200.
                    part1 = (UInt32)(addressBytes[0] << 24);
                    part1 += (UInt32)(addressBytes[1] << 16);
                    part1 += (UInt32)(addressBytes[2] << 8);
                    part1 += (UInt32)addressBytes[3];
                    // Moves bytes 0-3 into the top 32 bits so bytes 4-7 can fill the lower 32 bits
                    // of the high half.
                    part1 <<= 32;

                    part1 += (UInt32)(addressBytes[4] << 24);
                    part1 += (UInt32)(addressBytes[5] << 16);
                    part1 += (UInt32)(addressBytes[6] << 8);
                    part1 += (UInt32)addressBytes[7];

                    part2 = (UInt32)(addressBytes[8] << 24);
                    part2 += (UInt32)(addressBytes[9] << 16);
                    part2 += (UInt32)(addressBytes[10] << 8);
                    part2 += (UInt32)addressBytes[11];
                    part2 <<= 32;

                    part2 += (UInt32)(addressBytes[12] << 24);
                    part2 += (UInt32)(addressBytes[13] << 16);
                    part2 += (UInt32)(addressBytes[14] << 8);
                    part2 += (UInt32)addressBytes[15];
                } else
                {
                    part2 = (UInt32)(addressBytes[0] << 24);
                    part2 += (UInt32)(addressBytes[1] << 16);
                    part2 += (UInt32)(addressBytes[2] << 8);
                    part2 += (UInt32)addressBytes[3];
                }
            }

            /// <summary>
            /// Compares the high halves first and looks at the low halves only when the high halves
            /// are equal, giving true when this address is numerically at least the argument.
            /// </summary>
            public bool IsGreaterOrEqual(IpAddressLong ipAddress)
            {
                bool bResult = false;
                if (this.part1 > ipAddress.part1)
                {
                    return true;
                }
                else if ((this.part1 == ipAddress.part1) && (this.part2 >= ipAddress.part2))
                {
                    return true;
                }

                return bResult;
            }

            /// <summary>
            /// Returns 1, -1 or 0 by the same high-then-low ordering; 0 only when both halves
            /// match.
            /// </summary>
            public int CompareTo(IpAddressLong ipAddress)
            {
                int result = 0;
                if (this.part1 > ipAddress.part1)
                {
                    return 1;
                }
                else if (this.part1 < ipAddress.part1)
                {
                    return -1;
                }
                else if (this.part1 == ipAddress.part1)
                {
                    if (this.part2 > ipAddress.part2)
                    {
                        return 1;
                    } else if (this.part2 < ipAddress.part2)
                    {
                        return -1;
                    }
                }
                return result;
            }
        }

        public class IpRange
        {
            public IpAddressLong ipAddressFrom { get; set; }
            public IpAddressLong ipAddressTo { get; set; }

            public IpRange(IpAddressLong ipAddressFrom, IpAddressLong ipAddressTo)
            {
                this.ipAddressFrom = ipAddressFrom;
                this.ipAddressTo = ipAddressTo;
            }

            /// <summary>
            /// Orders ranges by start address and, for equal starts, by end address; the list sort
            /// in GetBalancedTree depends on this.
            /// </summary>
            public int CompareTo(IpRange ipRange)
            {
                int result = this.ipAddressFrom.CompareTo(ipRange.ipAddressFrom);
                if (result == 0)
                {
                    result = this.ipAddressTo.CompareTo(ipRange.ipAddressTo);
                }

                return result;
            }

        }

        /// <summary>
        /// Tree node; after construction every left descendant's range sorts at or before this
        /// node's range and every right descendant's at or after.
        /// </summary>
        public class BalancedTreeLeaf
        {
            public IpRange ipRange { get; set; }
            public BalancedTreeLeaf left { get; set; }
            public BalancedTreeLeaf right { get; set; }
        }

        /// <summary>
        /// Builds the search tree from raw ranges; an invalid address string makes the
        /// IpAddressLong constructor throw, so the whole build fails.
        /// </summary>
        public static BalancedTreeLeaf GetBalancedTree(List<IpAddressRange> ipAddressRangeList)
        {
            List<IpRange> list = new List<IpRange>();
            foreach (var item in ipAddressRangeList)
            {
                // Entries with no From are skipped rather than rejected.
                if (!string.IsNullOrEmpty(item.From))
                {
                    var ipFrom = new IpAddressLong(item.From);
                    var ipTo = !string.IsNullOrEmpty(item.To) ? new IpAddressLong(item.To) : new IpAddressLong(item.From);
                    list.Add(new IpRange(ipFrom, ipTo));
                }
            }

            // Sorting is required: CreateBalancedTree relies on list order to place smaller ranges
            // left and larger ones right.
            list.Sort((IpRange ip1, IpRange ip2) =>
            {
                return ip1.CompareTo(ip2);
            });

            return CreateBalancedTree(list, 0, list.Count());
        }

        /// <summary>
        /// Works on the half-open index span [min, max), using the middle element as the node, so
        /// subtrees differ in size by at most one. With 5 ranges, index 2 is the root, 1 and 0 go
        /// left, 4 and 3 go right; an empty list returns null.
        /// </summary>
        static BalancedTreeLeaf CreateBalancedTree(List<IpRange> ipRanges, int min, int max)
        {
            if (min == max)
            {
                return null;
            }
            var half = min + ((max - min) / 2);
            return new BalancedTreeLeaf
            {
                ipRange = ipRanges[half],
                left = CreateBalancedTree(ipRanges, min, half),
                right = CreateBalancedTree(ipRanges, half + 1, max)
            };
        }

        /// <summary>
        /// Depth-first search that returns true as soon as one range contains the address; a null
        /// tree matches nothing.
        /// </summary>
        private static bool IsIpAddressInRange(BalancedTreeLeaf leaf, IpAddressLong ipAddress)
        {
            if (leaf == null)
            {
                return false;
            }
            else if (ipAddress.IsGreaterOrEqual(leaf.ipRange.ipAddressFrom))
            {
                if (leaf.ipRange.ipAddressTo.IsGreaterOrEqual(ipAddress))
                {
                    return true;
                }
                // a wider range that starts earlier stands in the left subtree
                return IsIpAddressInRange(leaf.right, ipAddress) || IsIpAddressInRange(leaf.left, ipAddress);
            }
            else
            {
                // Right-subtree ranges start at or after this node's From, which is already above
                // the address, so only the left side can still hold a match.
                return IsIpAddressInRange(leaf.left, ipAddress);
            }
        }

        #endregion

        #region "check ip address list"

        /// <summary>
        /// Get current IP tcp address: the X-Forwarded-For address only when a proxy on this machine (a loopback
        /// REMOTE_ADDR) passed the request on, as any other client may send that header itself
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentIpAddress()
        {
            // Server variable names follow the CGI convention; HttpContext.Current must exist, so
            // this only works during a request.
            string sIpAddress = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            System.Net.IPAddress remoteAddress;

            if (string.IsNullOrEmpty(sIpAddress) || !System.Net.IPAddress.TryParse(System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"], out remoteAddress) || !System.Net.IPAddress.IsLoopback(remoteAddress))
            {
                sIpAddress = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            else
            {
                // Takes the last comma-separated entry, the one added by the nearest proxy: "a, b"
                // yields "b".
                sIpAddress = sIpAddress.Split(',').Last().Trim();
            }

            return sIpAddress;
        }

        /// <summary>
        /// Checks if the current IP tcp address is in the sorted list
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static bool IsCurrentIpAddressInList(BalancedTreeLeaf root)
        {
            // If the derived address is missing or unparsable, the IpAddressLong constructor
            // throws instead of returning false.
            return IsIpAddressInRange(root, new IpAddressLong(GetCurrentIpAddress()));
        }
        
        /// <summary>
        /// Check if IP address is valid
        /// </summary>
        /// <param name="ipAddress">String Ip address</param>
        /// <returns></returns>
        public static bool CheckIpAddressValid(string ipAddress)
        {
            System.Net.IPAddress ipAddressToCheck = null;
            // Null or empty input returns false before TryParse is reached; the parsed value
            // itself is discarded.
            return !string.IsNullOrEmpty(ipAddress) && System.Net.IPAddress.TryParse(ipAddress, out ipAddressToCheck);
        }

        /// <summary>
        /// Check if the invoking IP address is in the IP white list
        /// </summary>
        /// <param name="controlledArea">Area being accessed</param>
        /// <param name="user">Logged in user</param>
        /// <returns></returns>
        public static bool CheckWhiteList(IpWhiteListConfig.ControlledAreaEnum controlledArea, MembershipUserR user = null)
        {
            // When no config is loaded or it is turned off, every caller is allowed.
            if (IpWhiteListConfig.loadedConfig != null && IpWhiteListConfig.loadedConfig.TurnOn)
            {
                if (controlledArea == IpWhiteListConfig.ControlledAreaEnum.AllRequestor)
                {
                    // public pages
                    if (IpWhiteListConfig.loadedConfig.ControlledArea == IpWhiteListConfig.ControlledAreaEnum.AllRequestor)
                    {
                        // all not logged in users must be in root list
                        return IsCurrentIpAddressInList(IpWhiteListConfig.loadedConfig.root);
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (controlledArea == IpWhiteListConfig.ControlledAreaEnum.LoggedInUsers)
                { 
                    if (IpWhiteListConfig.loadedConfig.ControlledArea == IpWhiteListConfig.ControlledAreaEnum.LoggedInUsers)
                    {
                        if (IpWhiteListConfig.loadedConfig.ControlledUsers == IpWhiteListConfig.ControlledUsersEnum.AllUsers)
                        {
                            // all logged in users must be in root list
                            return IsCurrentIpAddressInList(IpWhiteListConfig.loadedConfig.root);
                        }
                        else // controlled users = operators only 
                        {
                            // Passes only when the config is set to Operators and a user is given:
                            // non-operators pass freely, operators must be in the list. A null
                            // user or any other ControlledUsers value is refused.
                            return IpWhiteListConfig.loadedConfig.ControlledUsers == IpWhiteListConfig.ControlledUsersEnum.Operators && user != null && (!user.IsOperator || IsCurrentIpAddressInList(IpWhiteListConfig.loadedConfig.root));
                        }
                    }
                    else // IPWhiteList.ControlledAreaEnum.NotLoggedInUsers
                    {
                        return true;
                    }
                }
                // Reached when the requested area is neither AllRequestor nor LoggedInUsers, which
                // refuses access while the list is on.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check if the invoking IP address is in the IP black list
        /// </summary>
        /// <returns></returns>
        public static bool CheckBlackList()
        {

            // Returns false only when a loaded, enabled blacklist contains the address; absent or
            // disabled config means allowed.
            if (IpBlackListConfig.loadedConfig != null && IpBlackListConfig.loadedConfig.TurnOn && IsCurrentIpAddressInList(IpBlackListConfig.loadedConfig.root))
            {
                return false;
            }
            return true;
        }

        //-----------      for API
        /// <summary>
        /// Check if the invoking IP address is in the IP white list
        /// </summary>
        /// <returns></returns>
        public static bool CheckWhiteListApi()
        {

            // Same rule as the web whitelist without areas or users: enabled config requires
            // membership, otherwise allowed.
            if (IpWhiteListApiConfig.loadedConfig != null && IpWhiteListApiConfig.loadedConfig.TurnOn)
            {
                return IsCurrentIpAddressInList(IpWhiteListApiConfig.loadedConfig.root);
            }
            return true;
        }

        #endregion
    }
}
