// Stand-in for Contracts.IO of the Synergy server's connector SDK: the Path and File helpers that
// the connectors call, over System.IO.
using System;

namespace Contracts.IO
{
    public static partial class Path
    {
        public static string GetExtension(string path)
        {
            return System.IO.Path.GetExtension(path);
        }

        public static string GetFileName(string path)
        {
            return System.IO.Path.GetFileName(path);
        }
    }

    public static partial class File
    {
        /// <summary>Deletes a file; a failure throws only when <paramref name="throw_on_error"/> is set.</summary>
        public static void Delete(string path, bool throw_on_error)
        {
            try
            {
                System.IO.File.Delete(path);
            }
            catch (Exception)
            {
                if (throw_on_error)
                    throw;
            }
        }
    }
}
