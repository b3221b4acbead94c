/*
 * Holds a title with its hoster links; the constructor starts LinkList empty, never null.
 */
using Dapper;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Serienjunkies_LinkGrabber.Logic
{
    class Download
    {
        public string Title { get; set; }
        public List<Link> LinkList { get; set; }
        public Download()
        {
            this.LinkList = new List<Link>();
        }
    }
}
