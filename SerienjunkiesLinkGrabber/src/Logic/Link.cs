/*
 * Pairs a hoster name with the address of one link.
 */
using System;

namespace Serienjunkies_LinkGrabber.Logic
{
    class Link
    {
        public string Hoster { get; set; }
        public Uri Url { get; set; }
    }
}
