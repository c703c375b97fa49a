using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	/// <summary>
	/// One section of extracted text, made up of pages.
	/// </summary>
	internal class sectiontextcontent: ISectionTextContent
	{
		public sectiontextcontent()
		{
			this.Pages = new List<IPageTextContent>();
		}

		public List<IPageTextContent> Pages 
		{
			get;
			internal set;
		}

		/// <summary>
		/// Evaluates whether or not this section has full text content that matches the specified pattern.
		/// </summary>
		/// <param name="searchpattern">The search pattern that defines the search that should be done in the contents of the document.</param>
		/// <param name="iscasesensitive">Defines if the search is case sensitive or not.</param>
		/// <returns>Returns true, if the section has a hit for the specified content.  Returns false otherwise.</returns>
		public bool SectionHasFullTextHit(string searchpattern, bool iscasesensitive = false)
		{
			// Stops at the first page that matches, so pages after a hit are not searched. A null
			// or empty page list returns false.
			if (null != this.Pages)
			{
				foreach(IPageTextContent i in this.Pages)
				{
					if (i.PageHasFullTextHit(searchpattern, iscasesensitive))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
