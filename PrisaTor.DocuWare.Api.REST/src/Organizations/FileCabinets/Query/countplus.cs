/*
 * Holds a count and a has-more flag, both set by the constructor and changeable only inside this
 * assembly.
 */
namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Query
{
	class countplus : PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query.ICountPlus
	{
		public countplus(int count, bool hasmore)
        {
			Count = count;
			HasMore = hasmore;

		}
        public bool HasMore { get; internal set; }
        public int Count { get; internal set; }
    }
}
