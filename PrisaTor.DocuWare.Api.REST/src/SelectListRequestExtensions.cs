/*
 * Translates the library's select-list requests into DocuWare SelectListExpression objects,
 * copying count, start, limit, value prefix and field name, and mapping sort direction between the
 * two enums. The selective variant also builds a DialogExpression from the request's conditions
 * and its And/Or operation. Any exception raised while building, such as from a null request or
 * field, is rethrown as an ApiException carrying only the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocuWare.Platform.ServerClient;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;


namespace PrisaTor.DocuWare.Api.REST
{
  internal static class SelectListRequestExtensions
  {
    /// <summary>
    /// The SelectListRequest convert to equivalent DocuWare SelectList Expression
    /// </summary>
    /// <param name="request">SelectListRequest object</param>
    /// <returns>DocuWare SelectListExpression</returns>
    public static SelectListExpression ConvertToSelectListExpression(this SelectListRequest request)
    {
      try
      {
        // Descending maps to Desc and Ascending to Asc; any other value falls back to the default
        // of the DocuWare enum.
        return new SelectListExpression()
        {
          Count = request.Count,
          FieldName = request.Field.DbName,
          Limit = request.Limit,
          SortDirection = (request.SortDirection == SortDirection.Descending ? global::DocuWare.Platform.ServerClient.SortDirection.Desc : (request.SortDirection == SortDirection.Ascending ? global::DocuWare.Platform.ServerClient.SortDirection.Asc : default(global::DocuWare.Platform.ServerClient.SortDirection))),
          Start = request.Start,
          ValuePrefix = request.ValuePrefix,
        };
      }
      catch (Exception ex)
      {
        throw new ApiException(ex.Message);
      }
    }

    /// <summary>
    /// The SelectiveSelectListRequest convert to equivalent DocuWare SelectList Expression
    /// </summary>
    /// <param name="request">SelectiveSelectListRequest object</param>
    /// <returns>DocuWare SelectListExpression with a specific Dialog Expression for Selective search</returns>
    public static SelectListExpression ConvertToSelectiveSelectListExpression(this SelectiveSelectListRequest request)
    {
      try
      {
        // The condition list starts empty here so the loop below can add to it.
        SelectListExpression sel = new SelectListExpression()
        {
          Count = request.Count,
          FieldName = request.Field.DbName,
          Limit = request.Limit,
          SortDirection = (request.SortDirection == SortDirection.Descending ? global::DocuWare.Platform.ServerClient.SortDirection.Desc : (request.SortDirection == SortDirection.Ascending ? global::DocuWare.Platform.ServerClient.SortDirection.Asc : default(global::DocuWare.Platform.ServerClient.SortDirection))),
          Start = request.Start,
          ValuePrefix = request.ValuePrefix,
          DialogExpression = new DialogExpression() { Condition = new List<DialogExpressionCondition>() },
        };
        // Or yields an Or dialog; And and any unrecognised operation both yield And.
        switch (request.SelectListExpression.QueryOperation)
        {
          case QueryExpressionOperation.And:
            sel.DialogExpression.Operation = global::DocuWare.Platform.ServerClient.DialogExpressionOperation.And;
            break;
          case QueryExpressionOperation.Or:
            sel.DialogExpression.Operation = global::DocuWare.Platform.ServerClient.DialogExpressionOperation.Or;
            break;
          default:
            sel.DialogExpression.Operation = global::DocuWare.Platform.ServerClient.DialogExpressionOperation.And;
            break;
        }

        // Each condition becomes one DialogExpressionCondition with its DB name and value, in
        // request order; an empty list leaves the dialog with no conditions.
        foreach (var condition in request.SelectListExpression.Conditions)
        {
          sel.DialogExpression.Condition.Add(new DialogExpressionCondition()
          {
            DBName = condition.DbName,
            Value = condition.Value
          });
        }
        return sel;
      }
      catch (Exception ex)
      {
        // Rethrowing with only the message means callers see the library's ApiException instead of
        // DocuWare client or null-reference exceptions.
        throw new ApiException(ex.Message);
      }
    }

  }
}
