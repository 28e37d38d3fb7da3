/*
 * Declares the fixed-layout struct for a scanned-file path, together with the name "Escaner" for
 * its shared block.
 */
using System.Runtime.InteropServices;
using Comun.Auxiliar.EnvioDatos;
using Winterdom.IO.FileMap;

namespace Comun.Auxiliar
{
    class RecibirDatos
    {
        private const string NAME = "Escaner";

        public RecibirDatos()
        {            

        }

        /// <summary>
        /// Holds a length byte followed by a 255-character fixed buffer for the path, the same
        /// pattern EnviarEscrito uses for fechaseg.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=4)] //Tipo como en C++
        public struct Escaneo
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte tamRuta;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string ruta;
        }
    }
}
