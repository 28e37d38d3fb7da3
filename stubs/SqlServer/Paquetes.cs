// Stands in for SQL Server: TDS packet framing (header, message assembly, splitting of replies).
using System;
using System.IO;
using System.Net.Sockets;

namespace SqlServerStandIn
{
    public sealed class Mensaje
    {
        public byte Tipo;
        public byte Estado;
        public byte[] Datos;
        public bool ReiniciarConexion => (Estado & 0x08) != 0 || (Estado & 0x10) != 0;
    }

    public sealed class CanalTds
    {
        public const byte TipoLote = 0x01;
        public const byte TipoRpc = 0x03;
        public const byte TipoRespuesta = 0x04;
        public const byte TipoAtencion = 0x06;
        public const byte TipoTransaccion = 0x0E;
        public const byte TipoLogin7 = 0x10;
        public const byte TipoPrelogin = 0x12;

        private readonly Stream flujo;
        private byte idPaquete = 1;
        public int TamanoPaquete = 4096;
        public ushort Spid = 51;

        public CanalTds(NetworkStream flujo)
        {
            this.flujo = flujo;
        }

        private bool LeerExacto(byte[] buffer, int desplazamiento, int cantidad)
        {
            while (cantidad > 0)
            {
                int leidos = flujo.Read(buffer, desplazamiento, cantidad);
                if (leidos <= 0)
                    return false;
                desplazamiento += leidos;
                cantidad -= leidos;
            }
            return true;
        }

        public Mensaje Leer()
        {
            var cabecera = new byte[8];
            var datos = new MemoryStream();
            Mensaje mensaje = null;
            while (true)
            {
                if (!LeerExacto(cabecera, 0, 8))
                    return null;
                int longitud = (cabecera[2] << 8) | cabecera[3];
                if (longitud < 8)
                    throw new IOException("Longitud de paquete no válida");
                var cuerpo = new byte[longitud - 8];
                if (!LeerExacto(cuerpo, 0, cuerpo.Length))
                    return null;
                if (mensaje != null && cabecera[0] == TipoAtencion && mensaje.Tipo != TipoAtencion)
                {
                    // the client gave up the message it was sending (e.g. a value it could not write): only the attention counts
                    mensaje = null;
                    datos.SetLength(0);
                }
                if (mensaje == null)
                    mensaje = new Mensaje { Tipo = cabecera[0], Estado = cabecera[1] };
                datos.Write(cuerpo, 0, cuerpo.Length);
                if ((cabecera[1] & 0x01) != 0)
                    break;
            }
            mensaje.Datos = datos.ToArray();
            return mensaje;
        }

        public void Escribir(byte tipo, byte[] datos)
        {
            int maximo = Math.Max(512, TamanoPaquete) - 8;
            int posicion = 0;
            do
            {
                int trozo = Math.Min(maximo, datos.Length - posicion);
                bool ultimo = posicion + trozo >= datos.Length;
                var paquete = new byte[trozo + 8];
                paquete[0] = tipo;
                paquete[1] = (byte)(ultimo ? 0x01 : 0x00);
                paquete[2] = (byte)((trozo + 8) >> 8);
                paquete[3] = (byte)(trozo + 8);
                paquete[4] = (byte)(Spid >> 8);
                paquete[5] = (byte)Spid;
                paquete[6] = idPaquete++;
                paquete[7] = 0;
                Buffer.BlockCopy(datos, posicion, paquete, 8, trozo);
                flujo.Write(paquete, 0, paquete.Length);
                posicion += trozo;
            }
            while (posicion < datos.Length);
            flujo.Flush();
        }
    }
}
