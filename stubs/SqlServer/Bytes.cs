// Stands in for SQL Server: little-endian readers and writers of TDS payloads.
using System;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    public sealed class LectorBytes
    {
        private readonly byte[] datos;
        public int Posicion;

        public LectorBytes(byte[] datos, int posicion = 0)
        {
            this.datos = datos;
            Posicion = posicion;
        }

        public int Longitud => datos.Length;
        public bool Fin => Posicion >= datos.Length;

        public byte Byte() => datos[Posicion++];
        public ushort UShort() { ushort v = BitConverter.ToUInt16(datos, Posicion); Posicion += 2; return v; }
        public short Short() { short v = BitConverter.ToInt16(datos, Posicion); Posicion += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(datos, Posicion); Posicion += 4; return v; }
        public uint UInt() { uint v = BitConverter.ToUInt32(datos, Posicion); Posicion += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(datos, Posicion); Posicion += 8; return v; }
        public ulong ULong() { ulong v = BitConverter.ToUInt64(datos, Posicion); Posicion += 8; return v; }
        public float Float() { float v = BitConverter.ToSingle(datos, Posicion); Posicion += 4; return v; }
        public double Double() { double v = BitConverter.ToDouble(datos, Posicion); Posicion += 8; return v; }

        public byte[] Bytes(int cantidad)
        {
            var v = new byte[cantidad];
            Buffer.BlockCopy(datos, Posicion, v, 0, cantidad);
            Posicion += cantidad;
            return v;
        }

        public string Unicode(int caracteres)
        {
            string v = Encoding.Unicode.GetString(datos, Posicion, caracteres * 2);
            Posicion += caracteres * 2;
            return v;
        }

        public string BVarchar() => Unicode(Byte());
        public string UsVarchar() => Unicode(UShort());

        public string UnicodeEn(int desplazamiento, int caracteres)
        {
            if (caracteres == 0)
                return "";
            return Encoding.Unicode.GetString(datos, desplazamiento, caracteres * 2);
        }

        public byte[] Plp()
        {
            ulong total = ULong();
            if (total == 0xFFFFFFFFFFFFFFFF)
                return null;
            var salida = new MemoryStream();
            while (true)
            {
                uint trozo = UInt();
                if (trozo == 0)
                    break;
                salida.Write(datos, Posicion, (int)trozo);
                Posicion += (int)trozo;
            }
            return salida.ToArray();
        }
    }

    public sealed class EscritorBytes
    {
        private readonly MemoryStream ms = new MemoryStream();

        public int Longitud => (int)ms.Length;
        public byte[] ToArray() => ms.ToArray();

        public void Byte(byte v) => ms.WriteByte(v);
        public void Bytes(byte[] v) => ms.Write(v, 0, v.Length);
        public void UShort(ushort v) => Bytes(BitConverter.GetBytes(v));
        public void Short(short v) => Bytes(BitConverter.GetBytes(v));
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void UInt(uint v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void ULong(ulong v) => Bytes(BitConverter.GetBytes(v));
        public void Float(float v) => Bytes(BitConverter.GetBytes(v));
        public void Double(double v) => Bytes(BitConverter.GetBytes(v));
        public void Unicode(string v) => Bytes(Encoding.Unicode.GetBytes(v ?? ""));

        public void BVarchar(string v)
        {
            v = v ?? "";
            Byte((byte)v.Length);
            Unicode(v);
        }

        public void UsVarchar(string v)
        {
            v = v ?? "";
            UShort((ushort)v.Length);
            Unicode(v);
        }

        public void BVarbyte(byte[] v)
        {
            v = v ?? new byte[0];
            Byte((byte)v.Length);
            Bytes(v);
        }

        public void Plp(byte[] v)
        {
            if (v == null)
            {
                ULong(0xFFFFFFFFFFFFFFFF);
                return;
            }
            ULong((ulong)v.Length);
            int posicion = 0;
            while (posicion < v.Length)
            {
                int trozo = Math.Min(8000, v.Length - posicion);
                UInt((uint)trozo);
                ms.Write(v, posicion, trozo);
                posicion += trozo;
            }
            UInt(0);
        }

        public void EscribirEn(int posicion, ushort v)
        {
            long actual = ms.Position;
            ms.Position = posicion;
            UShort(v);
            ms.Position = actual;
        }
    }
}
