namespace PrisaTor.Licensing
{
    using System;

    public static class VersionExtensions
    {
        public static Version ToMajorMinor(this Version version)
        {
            return new Version(version.Major, version.Minor);
        }
    }
}
