/*
 * Serializable holder for one SHA256 string, stored without any validation.
 */
using System;
using TORTEZA.Logger;


namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class HashValues
    {
        public string SHA256 { get; set; }
    }
}
