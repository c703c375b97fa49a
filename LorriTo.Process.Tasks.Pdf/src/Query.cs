/*
 * Describes the document search used by an export: the cabinet and search dialog, the conditions,
 * how the conditions are combined and the sort order. The property attributes give the labels and
 * required flags shown to the task framework.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using LorriTo.Process.Tasks.Configurations;
using LorriTo.Process.Tasks.Configurations.Properties;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class Query
    {
        /// <summary>
        /// Both lists start empty, so a new query can be filled by adding to them without null
        /// checks.
        /// </summary>
        public Query()
        {
            Conditions = new List<QueryCondition>();
            Sorting = new List<SortCondition>();
        }

        [DataMember]
        [TaskProperty("File cabinet", PropertyValueType.List_Int, "Assigned file cabinet", Required=true)]
        public string FileCabinet { get; set; }

        [DataMember]
        [TaskProperty("Search dialog", PropertyValueType.List_Int, "Search dialog", Required=true)]
        public string SearchDialog { get; set; }

        /// <summary>
        /// Says whether all the conditions must hold or any one is enough, following its AND | OR
        /// description.
        /// </summary>
        [DataMember]
        [TaskProperty("Expression", PropertyValueType.List_Int, "Query expression [AND | OR]", Required=false)]
        public QueryExpressionOperation QueryExpression { get; set; }

        [DataMember]
        [TaskProperty("Conditions", PropertyValueType.List_Item, "Conditions for query", Required=true)]
        public List<QueryCondition> Conditions { get; set; }

        [DataMember]
        [TaskProperty("Sorting", PropertyValueType.List_Item, "Sorting for query", Required=false)]
        public List<SortCondition> Sorting { get; set; }
    }
}
