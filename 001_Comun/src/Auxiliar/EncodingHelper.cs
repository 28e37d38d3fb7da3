/*
 * Holds one shared UTF-8 encoding instance that writes no byte order mark.
 */
using System.Text;

namespace Comun.Auxiliar
{
    public static class EncodingHelper
    {
        private static readonly Encoding utf8WithoutBom = new UTF8Encoding(false);

        public static Encoding UTF8WithoutBOM { get { return utf8WithoutBom; } }
    }
}
