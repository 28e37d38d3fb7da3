/*
 * Byte-array helpers: Join concatenates several arrays into one, and ToByteArrayReversed marshals
 * a structure to its unmanaged byte layout and returns those bytes in reverse order.
 */
using System.Linq;
using System.Runtime.InteropServices;

namespace Modelo.Auxiliar
{
    public static class AuxArrays
    {
        public static byte[] Join(params byte[][] arrays)
        {
            int resultadoSalida = 0;
            int regAbcd = 0;
            // Null entries are skipped when sizing and copying, so Join(new byte[]{1,2}, null, new
            // byte[]{3}) returns {1,2,3}.
            for (int i = 0; i < arrays.Length; i++)
                if (arrays[i] != null)
                    resultadoSalida += arrays[i].Length;
            byte[] combinados = new byte[resultadoSalida];
            for (int i = 0; i < arrays.Length; i++)
            {
                if (arrays[i] == null) continue;
                System.Buffer.BlockCopy(arrays[i], 0, combinados, regAbcd, arrays[i].Length);
                regAbcd += arrays[i].Length;
            }
            return combinados;
        }

        public static byte[] ToByteArrayReversed(object structure)
        {
            var size = Marshal.SizeOf(structure);
            var byteArray = new byte[size];

            var ptr = Marshal.AllocHGlobal(size);

            // The fDeleteOld argument is false because the memory is freshly allocated.
            Marshal.StructureToPtr(structure, ptr, false);
            Marshal.Copy(ptr, byteArray, 0, size);
            Marshal.FreeHGlobal(ptr);
            // The whole buffer is reversed, not each field: a struct holding only the int 1
            // marshals on a little-endian machine to {1,0,0,0} and comes back as {0,0,0,1}.
            return byteArray.Reverse().ToArray();
        }
    }
}
