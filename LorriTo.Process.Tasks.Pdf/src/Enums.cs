namespace LorriTo.Process.Tasks.Pdf
{
    public enum TargetType
    {
        None,
        Folder,
        FileCabinet,
        Ftp,
        Printer,
        CreateURL
    }

    /// <summary>
    /// In the order of the connection editor's transfer mode list.
    /// </summary>
    public enum FileTransferMode
    {
        FTP,
        FTPS,
        SFTP
    }

    public enum OutSourceType
    {
        None,
        TextFile,
        Xml,
        DWControl,
        DBInstert
    }

    /// <summary>
    /// When the source record's index field is updated after processing. Never is None.
    /// </summary>
    public enum UpdateMode
    {
        None,
        OnSuccess,
        OnFailure,
        OnSuccessOrFailure,
        Never = None
    }

    public enum StampValueDataType
    {
        None,
        FixedEntry,
        FieldValue,
        PredefinedEntry,
        BatesValue
    }

    public enum StampDataStyle
    {
        SingleLine,
        MultiLine
    }

    public enum StampLocation
    {
        Top,
        Bottom
    }

    public enum StampOrientation
    {
        Horizontal,
        Vertical
    }
}
