/*
 * Thin pass-through to the BaseDatos DAO for a company table: its list of column names and its
 * rows limited to chosen fields.
 */
using Modelo.DAOs.BaseDatosDao;
using Modelo.Factorias;
using Modelo.Entidades;
using System.Data;
using System.Collections.Generic;
using System;
namespace Modelo.Servicios.ServicioBaseDatos
{
    /// <summary>
    /// Servicio de objetos de la base de datos.
    /// </summary>
    public class ServicioBaseDatos
    {
        BaseDatosDaoSqlServer BaseDatosDao = FactoriaDAOs.BaseDatosDaoSqlServer;
        public enum TipoObjetoBD
        {
            Tabla_usuario,
            Trigger
        }

        public DataTable lecturaTablaEmpresa(string instancia, int numEmpresa, string nomTabla, List<string> listaCampos)
        {
            // nomTabla and listaCampos reach the DAO exactly as given; nothing is checked here.
            return BaseDatosDao.lecturaTablaEmpresa(instancia, numEmpresa, nomTabla, listaCampos);
        }

        public List<string> obtenerListaCamposTablaEmpresa(string instancia, int numEmpresa, string nomTabla)
        {
            return BaseDatosDao.obtenerListaCamposTabla(instancia, numEmpresa, nomTabla);
        }
    }
}
