/*
 * Wraps a list of advertisement items, each holding an image and a link as plain strings.
 */
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class Advertisement
    {
        public List<AdvertisementItem> Advertisements { get; set; }
    }


    public class AdvertisementItem
    {
        public string Image { get; set; }
        public string Link { get; set; }
    }
}
