/*
 * Lists two authentication kinds with fixed numeric values, marked serializable.
 */
using System;

namespace PrisaTor.DocuWare.Api.Security
{
    [Serializable]
    public enum AuthenticationTypeEnum
    {
        DocuWare = 0,
        Windows = 1
    }
}
