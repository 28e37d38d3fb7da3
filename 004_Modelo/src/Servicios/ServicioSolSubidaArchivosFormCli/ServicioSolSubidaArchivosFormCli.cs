/*
 * Reads and keeps the SolSubidaFormCli rows of a client form in the company database. Its
 * connection comes from ObtenerConfiguracion.getConexionEmpresa for instancia and numEmpresa.
 * Listing runs parameterised SQL through FactoriaConexionSqlServer. Lookup, insert, update and
 * delete by id go through GenericDao. Nothing here catches exceptions, so database errors reach
 * the caller unchanged.
 */
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioSolSubidaArchivosFormCli
{
    /// <summary>
    /// Solicitudes de subida de archivos de los formularios de clientes, en la base de datos de la empresa.
    /// </summary>
    public class ServicioSolSubidaArchivosFormCli
    {
        public DataTable obtenerSolicitudesPorFormulario(string instancia, int numEmpresa, int idFormCli)
        {
            // The form id goes in as the @idFormCli parameter, not as concatenated text, and the
            // rows come back sorted by nombre.
            string consulta = "SELECT id, idFormCli, nombre, comentario FROM SolSubidaFormCli WHERE idFormCli = @idFormCli ORDER BY nombre";
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "idFormCli", idFormCli) };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public SolSubidaFormCli buscarSolicitud(string instancia, int numEmpresa, int id)
        {
            return GenericDao.Buscar<SolSubidaFormCli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        public int crearSolicitud(string instancia, int numEmpresa, SolSubidaFormCli solicitud)
        {
            GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), solicitud);
            // Returns the id the entity holds after Crear has run, so the value is whatever
            // GenericDao.Crear leaves in solicitud.id.
            return solicitud.id;
        }

        public void actualizarSolicitud(string instancia, int numEmpresa, SolSubidaFormCli solicitud)
        {
            GenericDao.Actualizar(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), solicitud);
        }

        public void eliminarSolicitud(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<SolSubidaFormCli>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }
    }
}
