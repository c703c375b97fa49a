using LorriTo.Process.Tasks.Pdf;
using System.Runtime.Serialization;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary>
    /// Represents the definition of a file target destination.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class CreateUrlTarget : TargetBase
    {
        /// <summary>
        /// Fixes the target type to CreateURL after the base constructor has run.
        /// </summary>
        public CreateUrlTarget():base()
        {
            TargetDefined = TargetType.CreateURL;

        }
    }
}
