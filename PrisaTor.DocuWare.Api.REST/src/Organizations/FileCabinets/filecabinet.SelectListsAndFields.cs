using System;
using System.Linq;
using System.Threading.Tasks;
using DocuWare.Platform.ServerClient;
using DocuWare.Services.Http;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Converters;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets
{
    partial class filecabinet
    {
        /// <summary>
        /// Reads one block of a field's select list values; the list fetches further blocks itself.
        /// </summary>
        public async Task<ISelectList> GetSelectListAsync(SelectListRequest request)
        {
            return await PostSelectListAsync(() => request.ConvertToSelectListExpression());
        }

        /// <summary>
        /// Same as GetSelectListAsync, with the values narrowed to the documents the request's
        /// query expression finds.
        /// </summary>
        public async Task<ISelectList> GetSelectiveSelectListAsync(SelectiveSelectListRequest request)
        {
            return await PostSelectListAsync(() => request.ConvertToSelectiveSelectListExpression());
        }

        private async Task<ISelectList> PostSelectListAsync(Func<SelectListExpression> expression)
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    DeserializedHttpResponse<SelectListResult> rslt = await _dwcab.PostToSelectListRelationForSelectListResultAsync(expression());
                    if (rslt.IsSuccessStatusCode)
                    {
                        return (ISelectList)new selectlist(rslt.Content, Agent);
                    }
                    throw new ApiException("Unable to retrieve select list. statuscode: [" + rslt.StatusCode + "]");
                });
            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// A new index field of this cabinet holding the value; the label comes from the cabinet's
        /// field of that name.
        /// </summary>
        public IIndexField CreateIndexField(string DbName, object value, FieldType fieldtype)
        {
            return new indexfield(new DocumentIndexField()
            {
                FieldName = DbName,
                FieldLabel = Fields.FirstOrDefault(m => m.DbName == DbName)?.DisplayName ?? DbName,
                Item = value,
                IsNull = value == null,
                ItemElementName = EnumConverter.GetDWItemChoiceTypeForFieldType(fieldtype, 0)
            });
        }
    }
}
