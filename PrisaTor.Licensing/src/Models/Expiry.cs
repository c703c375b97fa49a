namespace PrisaTor.Licensing.Models
{
    using System;

    /// <summary>
    /// No check here ties Expires to ExpiryType.
    /// </summary>
    public class Expiry
    {
        public ELicExpireMode ExpiryType { get; set; }

        public DateTime Expires { get; set; }
    }
}
