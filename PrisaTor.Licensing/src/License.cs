namespace PrisaTor.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using PrisaTor.Licensing.Serialization.Xml;

    /// <summary>
    /// CheckSum is a salted hash over the serialized Client, Owner and Modules, joined by newlines.
    /// Any change to those three invalidates it.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "License")]
    public class License
    {
        /// <summary>
        /// LicenseCreated defaults to local time now. Client, Owner and Modules start non-null so
        /// the checksum can always be computed.
        /// </summary>
        public License() { LicenseCreated = DateTime.Now; CheckSum = ""; Modules = new List<LicModule>(); Client = new LicenseClient(); Owner = new LicenseOwner(); }

		[System.Security.Cryptography.NinjaKey("PrisaTor.Licensing-v2023.001")]
        public License(System.Security.Cryptography.ActivationKey activation) : this() { }

		public string LicenseCreationKey { get; set; }

        /// <summary>
        /// XmlSerializer calls this ShouldSerialize method, so a blank LicenseCreationKey is left
        /// out of the XML.
        /// </summary>
        public bool ShouldSerializeLicenseCreationKey()
        {
            if (!string.IsNullOrWhiteSpace(LicenseCreationKey))
                return true;

            return false;
        }

        public LicenseClient Client { get; set; }

        public List<LicModule> Modules { get; set; }

        public LicenseOwner Owner { get; set; }

        [XmlAttribute]
        public string CheckSum { get; set; }

        [XmlAttribute]
        public DateTime LicenseCreated { get; set; }

        [XmlIgnore]
        public bool IsLicenseTampered
        {
            get
            {
                // Starts as tampered, so any exception while hashing also counts as tampered.
                bool tlret = true;

                try
                {
                    string sotchk = Security.Hash.Generator.Compute((Client.Serialize() + Environment.NewLine +
                                                                        Owner.Serialize() + Environment.NewLine +
                                                                        Modules.Serialize()), "<checksum-salt>", true);

                    if (CheckSum.Equals(sotchk, System.StringComparison.OrdinalIgnoreCase))
                        tlret = false;
                }
                catch { }

                return tlret;
            }
        }

        [System.Runtime.Serialization.OnSerializing]
        protected void OnSerializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            
            try
            {
                if (!string.IsNullOrWhiteSpace(LicenseCreationKey))
                {
                    // The marker is the OLE Automation date text plus "-reseal-module". For
                    // example, an OADate of 45000.5 gives "45000.5-reseal-module".
                    if (LicenseCreationKey == LicenseCreated.ToOADate().ToString() + "-reseal-module")
                    {
                        // The marker is cleared first so it cannot trigger a second reseal.
                        LicenseCreationKey = null;

                        var csum = Security.Hash.Generator.Compute((Client.Serialize() + Environment.NewLine +
                                                                        Owner.Serialize() + Environment.NewLine +
                                                                        Modules.Serialize()), "<checksum-salt>", true);

                        CheckSum = csum;

                        foreach (LicModule module in Modules)
                            module.ExpireKey = Security.Rijndael.Encrypt(module.ExpireKey);
                    }
                }
            }
            catch(Exception) { }
        }

        /// <summary>
        /// A clone is serialized, so this instance keeps its plain ExpireKey values.
        /// </summary>
        public string GetSerializedString()
        {
            try
            {
                License tmplicense = this.Clone();

                var csum = Security.Hash.Generator.Compute((tmplicense.Client.Serialize() + Environment.NewLine + 
                                                                tmplicense.Owner.Serialize() + Environment.NewLine +
                                                                tmplicense.Modules.Serialize()), "<checksum-salt>", true);

                tmplicense.CheckSum = csum;

                // ExpireKey is encrypted only after hashing. OnDeserializedMethod decrypts before
                // hashing, so both sides hash the same plain values.
                foreach (LicModule module in tmplicense.Modules)
                    module.ExpireKey = Security.Rijndael.Encrypt(module.ExpireKey);


                return tmplicense.Serialize();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the given module's values into every module with the same ID. ToArray forces the
        /// lazy Select to run those assignments.
        /// </summary>
        public string ResealModule(LicModule module) // must be called to break the OnSerialized and Onserializing events that encrypt and decrypt license module components
        {
            // mirror the given module's values into the matching license modules before resealing
            var mexcpy = Modules.Where(m => m.ModuleID == module.ModuleID).Select(m => { 
                m.Activated = module.Activated; 
                m.ExpireKey = module.ExpireKey; 
                m.ActivationType = module.ActivationType; 
                m.Demo = module.Demo; 
                m.ExpireType = module.ExpireType; 
                return m; 
            }).ToArray();
            
            
            try
            {
                // LicenseCreationKey is not part of the checksum input, so setting it here leaves
                // the hash unchanged.
                LicenseCreationKey = LicenseCreated.ToOADate().ToString() + "-reseal-module";

                var csum = Security.Hash.Generator.Compute((Client.Serialize() + Environment.NewLine +
                                                                Owner.Serialize() + Environment.NewLine +
                                                                Modules.Serialize()), "<checksum-salt>", true);

                CheckSum = csum;

                foreach (LicModule mod in Modules)
                    mod.ExpireKey = Security.Rijndael.Encrypt(mod.ExpireKey);


                string ser = this.Serialize();


                // Decrypts ExpireKey again so this instance holds plain values after returning,
                // while ser keeps the encrypted ones.
                OnDeserializedMethod(new System.Runtime.Serialization.StreamingContext { }); // break the encryption and decryption event, run an event to decrypt the module

                return ser;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [System.Runtime.Serialization.OnDeserialized]
        protected void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                // Decryption must come before hashing to match the plain values hashed when
                // writing.
                foreach (LicModule module in Modules)
                    module.ExpireKey = Security.Rijndael.Decrypt(module.ExpireKey);

                var csum = Security.Hash.Generator.Compute((Client.Serialize() + Environment.NewLine + 
                                                                Owner.Serialize() + Environment.NewLine +
                                                                Modules.Serialize()), "<checksum-salt>", true);

                // On a mismatch CheckSum is overwritten, so the stored value no longer matches the
                // recomputed hash.
                if (!CheckSum.Equals(csum, System.StringComparison.OrdinalIgnoreCase))
                    CheckSum = Guid.Empty.ToString();
            }
            catch(Exception) { }
        }
    }
}
