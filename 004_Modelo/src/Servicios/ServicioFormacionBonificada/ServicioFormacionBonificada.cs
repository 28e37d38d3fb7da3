/*
 * Gives the rest of the model access to formación bonificada data by forwarding each call, with
 * its arguments unchanged, to one SQL Server DAO held in a field. No method adds logic of its own.
 * Each wraps its DAO call in a try/catch, logs the exception through LogManager, and then either
 * rethrows the original exception or replaces it with a new Exception that carries a fixed Spanish
 * message. Results (DataTables, entities, strings, ints) pass straight through to the caller. The
 * methods share no state besides the DAO, so the order of calls does not matter here.
 */
using System;
using System.Data;
using Modelo.Logs;
using Modelo.Entidades;
using Modelo.DAOs.FormacionBonificadaDao;

namespace Modelo.Servicios.ServicioFormacionBonificada
{
    public class ServicioFormacionBonificada
    {
        /// <summary>
        /// Taken from the DAO factory once, when the service instance is constructed. Every method
        /// on this instance then uses that same DAO object.
        /// </summary>
        private FormacionBonificadaDaoSqlServer formacionBonificadaDao = Factorias.FactoriaDAOs.FormacionBonificadaDAO;

        /// <summary>
        /// This uses the replacing error style: the exception is logged without the instancia, and
        /// the caller gets a new Exception with a fixed message.
        /// </summary>
        public DataTable obtenerAreaProfesional(string instancia, int numEmpresa)
        {
            try
            {
                return formacionBonificadaDao.obtenerAreaProfesional(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, is kept only here in the
                // log.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // The original exception is not passed as InnerException. Code that catches this
                // sees only the message text and cannot tell which database error caused it.
                throw new Exception("Error al obtener las áreas profesionales");
            }
        }

        /// <summary>
        /// This uses the rethrowing error style: the log entry has the "Excepción no contemplada"
        /// prefix and the instancia, and the caller receives the original exception.
        /// </summary>
        public string obtenerCodigoAreaProfesional(string instancia, int numEmpresa, string areaprofesional)
        {
            try
            {
                return formacionBonificadaDao.obtenerCodigoAreaProfesional(instancia, numEmpresa, areaprofesional);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // A bare throw keeps the original exception type and stack trace, so callers can
                // still catch specific database exceptions.
                throw;
            }
        }

        /// <summary>
        /// Same replacing error style as obtenerAreaProfesional.
        /// </summary>
        public DataTable obtenerGrupoAcciones(string instancia, int numEmpresa)
        {
            try
            {
                return formacionBonificadaDao.obtenerGrupoAcciones(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los grupos de acciones");
            }
        }

        /// <summary>
        /// Returns nothing. Any failure reaches the caller only as the generic "Error al borrar
        /// grupo acciones" exception.
        /// </summary>
        public void borrarGrupoAcciones(string instancia, int numEmpresa, int idGrupo)
        {
            try
            {
                formacionBonificadaDao.borrarGrupoAcciones(instancia, numEmpresa, idGrupo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar grupo acciones");
            }
        }

        /// <summary>
        /// Returns the grupoacciones object exactly as the DAO builds it. A failure rethrows the
        /// original exception.
        /// </summary>
        public grupoacciones buscarGrupoPorId(string instancia, int numEmpresa, int id)
        {
            try
            {
                return formacionBonificadaDao.buscarGrupoPorId(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The whole grupoAccion object is handed to the DAO unchanged. Nothing is checked here
        /// first.
        /// </summary>
        public void actualizarGrupoAccion(string instancia, int numEmpresa, grupoacciones grupoAccion)
        {
            try
            {
                formacionBonificadaDao.actualizarGrupoAccion(instancia, numEmpresa, grupoAccion);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The integer comes straight from the DAO's crearGrupoAccion. Failures rethrow the
        /// original exception, so the caller can see why the insert failed.
        /// </summary>
        public int crearGrupoAccion(string instancia, int numEmpresa, grupoacciones grupoAccion)
        {
            try
            {
                return formacionBonificadaDao.crearGrupoAccion(instancia, numEmpresa, grupoAccion);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Passes the grupo text to the DAO and returns the string it gives back.
        /// </summary>
        public string obtenerCodGrupoAccion(string instancia, int numEmpresa, string grupo)
        {
            try
            {
                return formacionBonificadaDao.obtenerCodGrupoAccion(instancia, numEmpresa, grupo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Reads, deletes and inserts of tipo tutoría all take the same five values after
        /// instancia: numEmpresa, inumexp, iyear, linea and icodcli.
        /// </summary>
        public DataTable obtenerTipoTutoria(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            try
            {
                return formacionBonificadaDao.obtenerTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el Tipo de Tutoría");
            }
        }

        /// <summary>
        /// Takes the same key parameters as obtenerTipoTutoria. The DAO call is made directly, with
        /// no read or existence check before it.
        /// </summary>
        public void borrarTipoTutoria(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            try
            {
                formacionBonificadaDao.borrarTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar tipo tutoría");
            }
        }

        /// <summary>
        /// Adds tipotutoria and descripcion to the shared key parameters. No transaction links this
        /// call to borrarTipoTutoria; any ordering between them is up to the caller.
        /// </summary>
        public void altaTipoTutoria(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli, int tipotutoria, string descripcion)
        {
            try
            {
                formacionBonificadaDao.altaTipoTutoria(instancia, numEmpresa, inumexp, iyear, linea, icodcli, tipotutoria, descripcion);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al dar de alta tipo tutoría");
            }
        }

        /// <summary>
        /// Uses the same six-parameter key as the tipo tutoría methods, but for the bonus period
        /// and amount data.
        /// </summary>
        public DataTable obtenerImportePeriodoBonificacion(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            try
            {
                return formacionBonificadaDao.obtenerImportePeriodoBonificacion(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el periodo e importe de bonificación en Formación Bonificada");
            }
        }

        /// <summary>
        /// A delete keyed like obtenerImportePeriodoBonificacion. It replaces errors with a fixed
        /// message.
        /// </summary>
        public void borrarBonificacionFBonificada(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            try
            {
                formacionBonificadaDao.borrarBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar la bonfificación de formación bonificada");
            }
        }

        /// <summary>
        /// Takes one mes string and one double importe per call. A caller that stores several
        /// months must call it once per month.
        /// </summary>
        public void altaBonificacionFBonificada(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli, string mes, double importe)
        {
            try
            {
                formacionBonificadaDao.altaBonificacionFBonificada(instancia, numEmpresa, inumexp, iyear, linea, icodcli, mes, importe);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al dar de alta bonificación de formación bonificada");
            }
        }

        /// <summary>
        /// The Inicio Curso queries are keyed by numEmpresa, inumexp and iyear only, without linea
        /// or icodcli.
        /// </summary>
        public DataTable obtenerResponsableInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return formacionBonificadaDao.obtenerResponsableInicioCurso(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el responsable de Inicio Curso");
            }
        }

        /// <summary>
        /// This is the only method here without numEmpresa. The DAO gets just instancia and
        /// icodprocu.
        /// </summary>
        public DataTable obtenerCentroInicioCurso(string instancia, int icodprocu)
        {
            try
            {
                return formacionBonificadaDao.obtenerCentroInicioCurso(instancia, icodprocu);
            }
            catch (Exception e)
            {
                // This group mixes both error styles. It logs with the prefix and the instancia
                // like the rethrowing methods, but still throws a new Exception with a fixed
                // message.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el centro de xml Inicio Curso");
            }
        }

        public DataTable obtenerLugarImparticionInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return formacionBonificadaDao.obtenerLugarImparticionInicioCurso(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The same fixed message as obtenerCentroInicioCurso is used, so the caller cannot
                // tell from the text which of the two queries failed.
                throw new Exception("Error al obtener el centro de xml Inicio Curso");
            }
        }

        /// <summary>
        /// The extra tipoimparticionbonif string is passed through as is.
        /// </summary>
        public DataTable obtenerTutorInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear, string tipoimparticionbonif)
        {
            try
            {
                return formacionBonificadaDao.obtenerTutorInicioCurso(instancia, numEmpresa, inumexp, iyear, tipoimparticionbonif);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el tutor de xml Inicio Curso");
            }
        }

        /// <summary>
        /// Returns the DAO's table of participating companies for the course, keyed by numEmpresa,
        /// inumexp and iyear.
        /// </summary>
        public DataTable obtenerEmpresasParticipantesInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return formacionBonificadaDao.obtenerEmpresasParticipantesInicioCurso(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener empresas participantes de xml Inicio Curso");
            }
        }

        /// <summary>
        /// Calls a DAO query separate from obtenerTutorInicioCurso, taking no tipoimparticionbonif
        /// argument.
        /// </summary>
        public DataTable obtenerTutorSinTipoImparticion(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return formacionBonificadaDao.obtenerTutorSinTipoImparticion(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener tutores sin tipo de impartición de xml Inicio Curso");
            }
        }

        /// <summary>
        /// The Fin Curso queries go back to the replacing error style, with the log entry written
        /// without the instancia.
        /// </summary>
        public DataTable obtenerParticipantesFinCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return formacionBonificadaDao.obtenerParticipantesFinCurso(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener participantes de Fin Curso");
            }
        }

        /// <summary>
        /// Keyed by icodalumnos, not by course. The caller must supply the student code.
        /// </summary>
        public string obtenerNifEmpresaFinCurso(string instancia, int numEmpresa, int icodalumnos)
        {
            try
            {
                return formacionBonificadaDao.obtenerNifEmpresaFinCurso(instancia, numEmpresa, icodalumnos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el nif empresa de Fin Curso");
            }
        }

        /// <summary>
        /// Same course key as obtenerParticipantesFinCurso, but this one returns the client rows
        /// that the DAO query produces.
        /// </summary>
        public DataTable obtenerClientesFinCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return formacionBonificadaDao.obtenerClientesFinCurso(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los clientes para costes de Fin Curso");
            }
        }
    }
}
