using DalsaZa.Interfaces;
using Modelo.DocSign.DAOs;

namespace DalsaZa.DAOs.Factorias
{
    /// <summary>
    /// Conexión MySQL del servicio web de firma (Modelo.DocSign.Configuracion.Configuracion.CadenaConexion) y sus DAOs.
    /// </summary>
    public static class FactoriaDAOs
    {
        public static IConexionMySql MySqlConnection
        {
            get { return new ConexionMySql(Modelo.DocSign.Configuracion.Configuracion.CadenaConexion); }
        }

        private static DocumentoSignDaoMySql documentoSignDAO;
        public static DocumentoSignDaoMySql DocumentoSignDAO
        {
            get { return documentoSignDAO ?? (documentoSignDAO = new DocumentoSignDaoMySql()); }
        }
    }
}
