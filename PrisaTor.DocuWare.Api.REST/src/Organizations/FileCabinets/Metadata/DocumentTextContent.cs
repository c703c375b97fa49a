using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	/// <summary>
	/// Extracted text of a document, organised as sections that each hold pages.
	/// </summary>
	internal class documenttextcontent: IDocumentTextContent
	{
		public documenttextcontent()
		{
			this.Sections = new List<ISectionTextContent>();
		}

		public List<ISectionTextContent> Sections 
		{
			get;
			internal set;
		}

		/// <summary>
		/// Evaluates whether or not this document has full text content that matches the specified pattern.
		/// </summary>
		/// <param name="searchpattern">The search pattern that defines the search that should be done in the contents of the document.</param>
		/// <param name="iscasesensitive">Defines if the search is case sensitive or not.</param>
		/// <returns>Returns true, if the document has a hit for the specified content.
		/// 
		/// Returns false otherwise.</returns>
		public bool DocumentHasFullTextHit(string searchpattern, bool iscasesensitive = false)
		{
			// Built anew on each call, so reading this inside a loop repeats the concatenation.
			string fullcontents = this.FullTextContents;
			// Empty or whitespace-only text never matches, even a pattern that would match
			// everything.
			if (false == String.IsNullOrWhiteSpace(fullcontents))
			{
				// Like takes the opposite flag, ignore-case, so the case-sensitivity argument is
				// inverted here.
				return fullcontents.Like(searchpattern, iscasesensitive == false);
			}
			return false;
		}

		public string FullTextContents
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				if (null != this.Sections)
				{
					foreach (ISectionTextContent i in this.Sections)
					{
						foreach (IPageTextContent p in i.Pages)
						{
							// A space follows every page, including the last, so words at page
							// boundaries do not run together. For example, pages "ab" and "cd"
							// give "ab cd ".
							sb.Append(p.Content + " ");
						}
					}
				}
				return sb.ToString();
			}
		}
	}
}
