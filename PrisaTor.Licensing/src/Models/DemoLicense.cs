namespace PrisaTor.Licensing.Models
{
    using System;

    /// <summary>
    /// Licence built from demo.licx, valid until Expires.
    /// </summary>
    public class DemoLicense
    {
        public License Model { get; set; }

        public DateTime Expires { get; set; }

        public bool Expired { get { return Expires < DateTime.Now; } }
    }
}
