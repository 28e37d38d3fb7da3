// Stand-in for the cloud server library's entity "empresas" (a company registered in the cloud): the columns the parts use.
using System;
using System.ComponentModel;
using System.Data;

namespace ModeloCloudClienteServidor.Entidades
{
    public class empresas
    {
        public enum estados : short
        {
            [Description("Desactivada")]
            Desactivada = 0,
            [Description("Activada")]
            Activada = 1,
            [Description("Esperando ser activado")]
            EsperandoSerActivado = 2,
            [Description("Otro servidor")]
            OtroServidor = 3
        }

        public int id { get; set; }
        public int? icodcli { get; set; }
        public string correo { get; set; }
        public DateTime? fechaRegistro { get; set; }
        public short colectivo { get; set; }
        public short modalidad { get; set; }
        public short estado { get; set; }
        public int numLicencias { get; set; }
        public DateTime? fechaLicencia { get; set; }
        public bool welletoweb { get; set; }
        public string version { get; set; }
        public string subdominio { get; set; }
        public string subdominiobd { get; set; }
        public int? puerto { get; set; }
        public string ticket { get; set; }
        public bool actubloqueada { get; set; }
        public string versionbloqueada { get; set; }

        public bool ActualizacionPermitida(string version)
        {
            return clienteescritorio.ActualizacionPermitida(actubloqueada, versionbloqueada, version);
        }

        public static empresas FromDataRow(DataRow fila)
        {
            if (fila == null)
                return null;

            empresas e = new empresas();
            foreach (var p in typeof(empresas).GetProperties())
            {
                if (!fila.Table.Columns.Contains(p.Name) || fila[p.Name] == DBNull.Value)
                    continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(e, Convert.ChangeType(fila[p.Name], t));
            }
            return e;
        }
    }
}
