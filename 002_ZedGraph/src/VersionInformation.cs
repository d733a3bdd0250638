namespace ZedGraph {
    /// <summary>
    /// This class provides the <see cref="ZedGraph"/> version information, with respect to the internal SVN revision number.
    /// </summary>
    /// <remarks>
    /// The version information will always be the result of the latest check out.  If a new check out is performed, then
    /// the newly checked out version of this file will be compiled into the object and will contain the new version numbers
    /// </remarks>
    public static class VersionInformation {
        /// <summary>
        /// The SVN Revision number.
        /// </summary>
        public const string WCREV = "17692";

        /// <summary>
        /// The current major version.
        /// </summary>
        public const string MajorVersion = "2.5";
        /// <summary>
        /// The current minor version.
        /// </summary>
        public const string MinorVersion = "24.17692";
        /// <summary>
        /// The current assembly file version.
        /// </summary>
        public const string AssemblyFileVersion = "2.5.24.17692";
        /// <summary>
        /// The current assembly version.
        /// </summary>
        public const string AssemblyVersion = "2.5.24.17692";
        /// <summary>
        /// The time stamp of this SVN checkout.
        /// </summary>
        public const string WCDATE = "2026/07/29 08:15:24";
        /// <summary>
        /// The time it was checked out.
        /// </summary>
        public const string WCBUILD = "2026/07/29 08:22:06";
        /// <summary>
        /// The SVN release type.
        /// </summary>
        public const string ReleaseType = "R";

        /// <summary>
        /// Name of the assembly this class is compiled into.
        /// </summary>
        public const string AssemblyName = "ZedGraph";

        /// <summary>
        /// The full ZedGraph version information string.
        /// </summary>
        public static string FullVersionInfo {
            // Argument 1 and argument 3 both take AssemblyVersion, so the version appears twice,
            // and ReleaseType is placed last. With the current constants this gives "ZedGraph rev.
            // 2.5.24.17692 (2.5.24.17692) R". WCREV is not part of this string, so a new revision
            // shows up here only after AssemblyVersion is updated.
            get { return string.Format("{0} rev. {1} ({3}) {2}", AssemblyName, AssemblyVersion, ReleaseType, AssemblyVersion); }
        }
    }
}
