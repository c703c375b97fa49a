/*
 * Holds the text of one document page and checks that text against a search pattern.
 */
using DocuWare.Platform.ServerClient;
using DocuWare.RestClient.Model;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.REST.Extensions;
using static System.Net.Mime.MediaTypeNames;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.Logging;

namespace LorriTo.Accomplice.RESTAgent.Organizations.FileCabinets.Metadata
{
    internal class pagetextcontent : IPageTextContent
    {
        public pagetextcontent()
        { }//eof pagetextcontent
        public pagetextcontent(string contents)
        {
            Content = contents;
        }//eof pagetextcontent
        public bool PageHasFullTextHit(string searchpattern, bool iscasesensitive = false)
        {
            // Null, empty or whitespace content returns false without calling Like. The case flag
            // is passed negated, so the default iscasesensitive of false passes true.
            return !Content.IsNullOrWhiteSpace() && Content.Like(searchpattern, !iscasesensitive);
        }//eof function PageHasFullTextHit
        /// <summary>
        /// Only code in this assembly can change the content after construction; the parameterless
        /// constructor leaves it null.
        /// </summary>
        public string Content { get; internal set; }
    }//eof class internal pagetextcontent 

}//eof namespace LorriTo.Accomplice.RESTAgent.Organizations.FileCabinets.Metadata
