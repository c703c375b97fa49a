/*
 * Holds the settings for updating a file cabinet field: the field, an UpdateMode, and separate
 * texts for success and failure. The constructor creates an empty CabinetField so Field is not
 * null on a new instance; Mode keeps its enum default and both texts start null.
 */
using System;
using System.Runtime.Serialization;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class UpdateSource
    {
        #region Constructors
        public UpdateSource()
        {
            this.Field = new CabinetField();
        }

        #endregion
        #region Exposed Properties

        [DataMember]
        public CabinetField Field
        {
            get;
            set;
        }
        [DataMember]
        public UpdateMode Mode
        {
            get;
            set;
        }
        [DataMember]
        public string SuccessValue
        {
            get;
            set;
        }
        [DataMember]
        public string FailureValue
        {
            get;
            set;
        }

        #endregion
    }
}
