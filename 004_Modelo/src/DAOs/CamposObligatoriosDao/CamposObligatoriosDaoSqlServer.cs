using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.CamposObligatoriosDao
{
    /// <summary>
    /// Mandatory-field rows (table CamposObligatorios: idcampo, origen, nombre, etiqueta, activo).
    /// </summary>
    public class CamposObligatoriosDaoSqlServer
    {
        /// <summary>
        /// The fields of that origin, only the active ones when soloActivos is set, by label.
        /// </summary>
        public List<CamposObligatorios> ObtenerCampos(string instancia, int numEmpresa, string origen, bool soloActivos)
        {
            string consulta = " SELECT idcampo, origen, nombre, etiqueta, activo FROM CamposObligatorios WHERE origen = @origen " +
                              (soloActivos ? " AND activo = 1 " : "") + " ORDER BY etiqueta ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "origen", origen));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            List<CamposObligatorios> campos = new List<CamposObligatorios>();
            foreach (DataRow fila in tabla.Rows)
            {
                CamposObligatorios campo = new CamposObligatorios();
                campo.idcampo = Convert.ToInt32(fila["idcampo"]);
                campo.origen = FactoriaConexionSqlServer.getNullableString(fila["origen"]);
                campo.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
                campo.etiqueta = FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
                campo.activo = FactoriaConexionSqlServer.getNullableBool(fila["activo"]) ?? false;
                campos.Add(campo);
            }
            return campos;
        }
    }
}
