// Stand-in for Discuz.Toolkit.DiscuzSession, the client of a forum server's REST API (not served by any registry).
// There is no forum here: accounts registered through it are kept in this process only, and Login signs nobody
// into a forum, so the shop's own member registration and login run as they do with the forum switched on.
using System.Collections.Generic;

namespace Discuz.Toolkit
{
    public class DiscuzSession
    {
        private static readonly Dictionary<string, int> users = new Dictionary<string, int>();

        /// <summary>The forum's API key, secret and address; unused, as there is no forum to call.</summary>
        public DiscuzSession(string apiKey, string secret, string url)
        {
        }

        /// <summary>Creates the forum account and returns its user id (the existing id if the name is taken).</summary>
        public int Register(string userName, string password, string email, bool isMD5Password)
        {
            lock (users)
            {
                int uid;
                if (!users.TryGetValue(userName, out uid))
                {
                    uid = users.Count + 1;
                    users.Add(userName, uid);
                }
                return uid;
            }
        }

        /// <summary>The forum user id of a name, 0 when the forum has no such account.</summary>
        public int GetUserID(string userName)
        {
            lock (users)
            {
                int uid;
                return users.TryGetValue(userName ?? "", out uid) ? uid : 0;
            }
        }

        /// <summary>Signs the user into the forum; without a forum there is nothing to sign into.</summary>
        public void Login(int uid, string password, bool isMD5Password, int expires, string cookieDomain)
        {
        }
    }
}
