using System.Runtime.Serialization;

namespace PrisaTor.IPC.Messages
{
    [DataContract]
    public enum MessageKind
    {
        [EnumMember] Request,
        [EnumMember] Reply,
        [EnumMember] Callback
    }

    /// <summary>
    /// A call, its reply or a callback, as it travels between service and client.
    /// </summary>
    [DataContract]
    public class Message
    {
        [DataMember] public MessageKind Kind { get; set; }
        [DataMember] public long Id { get; set; }
        [DataMember] public string Operation { get; set; }
        [DataMember] public object[] Arguments { get; set; }
        [DataMember] public object Result { get; set; }
        [DataMember] public string Error { get; set; }
    }
}
