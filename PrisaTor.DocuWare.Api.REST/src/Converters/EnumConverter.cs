/*
 * Translates field types between the DocuWare platform enums and the library's FieldType. One
 * switch maps a platform DWFieldType to FieldType, one maps FieldType to a platform ItemChoiceType
 * for field values, and one maps an ItemChoiceType back. In each, a precision above zero turns the
 * integer kind into a decimal one, and any value not listed falls back to text or string. With
 * precision 2, NUMERIC becomes ItemChoiceType.Decimal, which maps back to DECIMAL without needing
 * the precision; with precision 0, NUMERIC becomes Int and maps back to NUMERIC.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.DocuWare.Api.Security;
using System;
using DWFieldType = DocuWare.Platform.ServerClient.DWFieldType;
using ItemChoiceType = DocuWare.Platform.ServerClient.ItemChoiceType;


namespace PrisaTor.DocuWare.Api.REST.Converters
{
    public static class EnumConverter
    {
        public static FieldType GetFieldTypeForDWFieldType(DWFieldType dwfieldtype, int precision = 0)
        {
            switch (dwfieldtype)
            {
                case DWFieldType.Date:
                    return FieldType.DATE;

                case DWFieldType.DateTime:
                    return FieldType.DATETIME;

                case DWFieldType.Keywords:
                    return FieldType.KEYWORDS;

                case DWFieldType.Memo:
                    return FieldType.MEMO;

                case DWFieldType.Numeric:
                    // Precision decides the kind: Numeric with precision 2 gives DECIMAL, with 0
                    // or a negative value NUMERIC.
                    if (precision > 0) return FieldType.DECIMAL;
                    else return FieldType.NUMERIC;

                case DWFieldType.Decimal:
                    return FieldType.DECIMAL;

                case DWFieldType.Table:
                    return FieldType.TABLE;

                case DWFieldType.Text:
                // Text and every platform type not listed above end up as TEXT.
                default:
                    return FieldType.TEXT;
            }
        }


        public static ItemChoiceType GetDWItemChoiceTypeForFieldType(FieldType accfieldtype, int precision = 0)
        {
            switch (accfieldtype)
            {
                case FieldType.DATE:
                    return ItemChoiceType.Date;

                case FieldType.DATETIME:
                    return ItemChoiceType.DateTime;

                case FieldType.KEYWORDS:
                    return ItemChoiceType.Keywords;

                case FieldType.MEMO:
                    return ItemChoiceType.Memo;

                case FieldType.NUMERIC:
                    // A numeric field with decimal places is written as Decimal, otherwise as Int.
                    if (precision > 0) return ItemChoiceType.Decimal;
                    else return ItemChoiceType.Int;

                case FieldType.DECIMAL:
                    return ItemChoiceType.Decimal;

                case FieldType.TABLE:
                    return ItemChoiceType.Table;

                // TEXT and any other FieldType map to String.
                default:
                    return ItemChoiceType.String;
            }
        }

        public static FieldType GetFieldTypeForDWItemChoiceType(ItemChoiceType itemChoiceType, int precision = 0)
        {
            switch (itemChoiceType)
            {
                case ItemChoiceType.Date:
                    return FieldType.DATE;

                case ItemChoiceType.DateTime:
                    return FieldType.DATETIME;

                case ItemChoiceType.Keywords:
                    return FieldType.KEYWORDS;

                case ItemChoiceType.Memo:
                    return FieldType.MEMO;

                case ItemChoiceType.Int:
                    // As in the first method, an Int with precision above zero is read as DECIMAL.
                    if (precision > 0) return FieldType.DECIMAL;
                    else return FieldType.NUMERIC;

                case ItemChoiceType.Decimal:
                    return FieldType.DECIMAL;

                case ItemChoiceType.Table:
                    return FieldType.TABLE;

                default:
                    return FieldType.TEXT;
            }
        }
    }//cls
}//ns
