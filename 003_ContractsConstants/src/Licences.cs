/*
 * Holds a licence-key string constant shared by other code.
 */
namespace Contracts.Constants
{
    public static class Licences
    {
        /// <summary>
        /// Being const, this value is compiled into callers, so changing it means rebuilding them.
        /// </summary>
        public const string GEMBOX_DOCUMENT_LICENCE_37 = "YOUR_GEMBOX_DOCUMENT_LICENSE_KEY";
    }
}
