/*
 * Event data for a loaded ad, carrying its source and id as strings.
 */
using System;

namespace ConfigUtility
{
    public class AdLoadedEventArgs : EventArgs
    {
        public AdLoadedEventArgs()
        {
        }

        public string Source { get; set; }
        public string Id { get; set; }
    }
}
