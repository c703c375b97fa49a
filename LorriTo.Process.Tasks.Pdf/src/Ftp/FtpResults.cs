using System;

namespace LorriTo.Process.Tasks.Pdf.Ftp
{
    public class FtpResults
    {
        public bool Succeeded { get; set; }
        private Exception _ex;
        public Exception ex
        {
            get { return _ex; }
            // A non-null exception forces Succeeded to false, and null leaves it unchanged. Order
            // matters: setting ex and then Succeeded = true ends as true.
            set
            {
                if (value != null)
                {
                    Succeeded = false;
                }
                _ex = value;
            }
        }
        public int ExitCode { get; set; }
        public string Result { get; set; }
        public bool IsFileUnique { get; set; }
        public string FileName { get; set; }

    }
}
