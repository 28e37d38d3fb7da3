using System;
using System.Collections.Generic;
using Modelo.Logs;
using Modelo.Entidades;
using Modelo.Class;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioControlesMedicos
{
    /// <summary>
    /// Service layer for assigned medical checks, their predefined templates and their follow-ups.
    /// Every public method forwards to the SQL Server DAO and, on any failure, logs the full
    /// exception and throws a new generic Exception whose message names only the operation, so
    /// callers never see the original exception type or inner cause.
    /// </summary>
    public class ServicioControlesMedicos
    {

        #region METODOS
        /// <summary>
        /// Inserta de manera estándar un registro de controlesmedicosasignados en base de datos
        /// </summary>
        /// <param name="controlesmedicosasignados">registro a insertar</param>
        /// <returns>El id del registro insertado</returns>
        public int crearControlesmedicosasignados(String instancia, int numEmpresa, ControlesMedicosAsignados ControlesMedicosAsignados)
        {
            try
            {
                // Returns whatever id the DAO reports for the inserted row, unchanged.
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.crearControlesmedicosasignados(instancia, numEmpresa, ControlesMedicosAsignados);
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, exists only in the log, because
                // the rethrown exception carries no inner exception.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Actualiza los datos de un registro de controlesmedicosasignados en base de datos
        /// </summary>
        /// <param name="controlesmedicosasignados">registro a actualizar</param>     
        public void actualizarControlesmedicosasignados(String instancia, int numEmpresa, ControlesMedicosAsignados ControlesMedicosAsignados)
        {
            try
            {
                FactoriaDAOs.ControlesMedicosDaoSqlServer.actualizarControlesmedicosasignados(instancia, numEmpresa, ControlesMedicosAsignados);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Elimina de manera estándar un registro de controlesmedicosasignados en base de datos.
        /// Si tiene registros relacionados, habrá que eliminarlos antes que el registro padre.
        /// </summary>
        /// <param name="id">El identificador del registro a eliminar</param>   
        public void eliminarControlesmedicosasignados(String instancia, int numEmpresa, int id)
        {
            try
            {                               
                // Only the single row is deleted here; related rows are not removed first, so the
                // caller must delete them beforehand.
                FactoriaDAOs.ControlesMedicosDaoSqlServer.eliminarControlesmedicosasignados(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Obtiene un registro de controlesmedicosasignados a través de su identificador
        /// </summary>
        /// <param name="id">El id de la controlesmedicosasignados a cargar</param>
        /// <returns>El objeto controlesmedicosasignados correspondiente a ese id</returns>
        public ControlesMedicosAsignados buscarControlesmedicosasignados(String instancia, int numEmpresa, int id)
        {
            try
            {
                // Whatever the DAO returns for an unknown id is passed through unchanged.
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.buscarControlesmedicosasignados(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Método especializado en la obtención de los controles médicos asignados.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public List<ControlesMedicosAsignados> listarControlesMedicosAsignados(String instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                // Lists the checks for the given date, while the EnAdelante variant below takes
                // the same date as the start of a range.
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.listarControlesMedicosAsignados(instancia, numEmpresa, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al listar ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Método especializado en la obtención de los controles médicos asignados.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public List<ControlesMedicosAsignados> listarControlesMedicosAsignadosEnAdelante(String instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.listarControlesMedicosAsignadosEnAdelante(instancia, numEmpresa, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al listar ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Método especializado en la obtención de los controles médicos asignados.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public DataTable obtenerControlesMedicosAsignados(String instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.obtenerControlesMedicosAsignados(instancia, numEmpresa, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener ControlesMedicosAsignados");
            }
        }


        /// <summary>
        /// Método especializado en la obtención listado de pacientes.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public DataTable obtenerListadoPacientes(String instancia, int numEmpresa, DateTime fecha)
        {
            try
            {
                // This overload selects patients by date, and the int overload below selects by
                // client code; a call with a literal argument binds by its type.
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.obtenerListadoPacientes(instancia, numEmpresa, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Método especializado en la obtención listado de pacientes. Con la opción de seleccionar un único paciente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerListadoPacientes(String instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.obtenerListadoPacientes(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener ControlesMedicosAsignados");
            }
        }

        /// <summary>
        /// Actualiza el vínculo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idAsignado"></param>
        /// <param name="idSeg"></param>
        public void actualizarVínculoSegControlesMedicos(String instancia, int numEmpresa, int idAsignado, int idSeg)
        {
            try
            {
                // Links the assigned check idAsignado to the follow-up idSeg, and nothing else in
                // this class is changed.
                FactoriaDAOs.ControlesMedicosDaoSqlServer.actualizarVínculoSegControlesMedicos(instancia, numEmpresa, idAsignado, idSeg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar ControlesMedicosAsignados");
            }
        }

        #endregion

        #region CONTROLESMEDICOSPREDEF
        /// <summary>
        /// Inserta de manera estándar un registro de controlesmedicospredef en base de datos
        /// </summary>
        /// <param name="controlesmedicospredef">registro a insertar</param>
        /// <returns>El id del registro insertado</returns>
        public int crearControlesmedicospredef(String instancia, int numEmpresa, ControlesMedicosPredef ControlesMedicosPredef)
        {
            try
            {
                // Predefined checks follow the same pass-through and log-then-rethrow pattern as
                // the assigned ones.
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.crearControlesmedicospredef(instancia, numEmpresa, ControlesMedicosPredef);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear ControlesMedicosPredef");
            }
        }

        /// <summary>
        /// Actualiza los datos de un registro de controlesmedicospredef en base de datos
        /// </summary>
        /// <param name="controlesmedicospredef">registro a actualizar</param>     
        public void actualizarControlesmedicospredef(String instancia, int numEmpresa, ControlesMedicosPredef ControlesMedicosPredef)
        {
            try
            {
                FactoriaDAOs.ControlesMedicosDaoSqlServer.actualizarControlesmedicospredef(instancia, numEmpresa, ControlesMedicosPredef);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar ControlesMedicosPredef");
            }
        }

        /// <summary>
        /// Elimina de manera estándar un registro de controlesmedicospredef en base de datos.
        /// Si tiene registros relacionados, habrá que eliminarlos antes que el registro padre.
        /// </summary>
        /// <param name="id">El identificador del registro a eliminar</param>   
        public void eliminarControlesmedicospredef(String instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.ControlesMedicosDaoSqlServer.eliminarControlesmedicospredef(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar ControlesMedicosPredef");
            }
        }

        /// <summary>
        /// Obtiene un registro de controlesmedicospredef a través de su identificador
        /// </summary>
        /// <param name="id">El id de la controlesmedicospredef a cargar</param>
        /// <returns>El objeto controlesmedicospredef correspondiente a ese id</returns>
        public ControlesMedicosPredef buscarControlesmedicospredef(String instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.buscarControlesmedicospredef(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ControlesMedicosPredef");
            }
        }

        /// <summary>
        /// Método especializado en la obtención de los controles médicos predefinidos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public List<ControlesMedicosPredef> listarControlesMedicosPredefinidos(String instancia, int numEmpresa)
        {
            try
            {
                // Forwards to the DAO's obtener method, although this wrapper is named listar.
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.obtenerControlesMedicosPredefinidos(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar ControlesMedicosPredef");
            }
        }

        #endregion

        #region SEGCONTROLESMEDICOS
        /// <summary>
        /// Inserta de manera estándar un registro de segcontrolesmedicos en base de datos
        /// </summary>
        /// <param name="segcontrolesmedicos">registro a insertar</param>
        /// <returns>El id del registro insertado</returns>
        public int crearSegcontrolesmedicos(String instancia, int numEmpresa, ControlesMedicosSeg seg)
        {
            // Creating a follow-up has two steps: first a client-history entry, then the follow-up
            // row that points to that entry.
            try
            {
                // The history entry must exist first so its id can be stored in lineaSegCli before
                // insert. If the follow-up insert then fails, the history entry is already written
                // and is not undone here.
                seg.lineaSegCli = crearActuacionHistorial(instancia, numEmpresa, seg);
                // Only the date part of fecha is kept, so the stored action date matches the
                // history entry's dfechaact. If fecha is null, .Value throws and the error
                // surfaces as "Error al crear SegControlesMedicos".
                seg.dfechaactSegcli = seg.fecha.Value.Date;
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.crearSegcontrolesmedicos(instancia, numEmpresa, seg);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear SegControlesMedicos");
            }
        }

        /// <summary>
        /// Actualiza los datos de un registro de segcontrolesmedicos en base de datos
        /// </summary>
        /// <param name="segcontrolesmedicos">registro a actualizar</param>     
        public void actualizarSegcontrolesmedicos(String instancia, int numEmpresa, ControlesMedicosSeg SegControlesMedicos)
        {
            try
            {
                // Unlike creation, updating a follow-up does not touch or regenerate its
                // client-history entry or its notes.
                FactoriaDAOs.ControlesMedicosDaoSqlServer.actualizarSegcontrolesmedicos(instancia, numEmpresa, SegControlesMedicos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar SegControlesMedicos");
            }
        }

        /// <summary>
        /// Elimina de manera estándar un registro de segcontrolesmedicos en base de datos.
        /// Si tiene registros relacionados, habrá que eliminarlos antes que el registro padre.
        /// </summary>
        /// <param name="id">El identificador del registro a eliminar</param>   
        public void eliminarSegcontrolesmedicos(String instancia, int numEmpresa, int id)
        {
            try
            {
                // Deleting a follow-up does not delete the client-history entry created for it.
                FactoriaDAOs.ControlesMedicosDaoSqlServer.eliminarSegcontrolesmedicos(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar SegControlesMedicos");
            }
        }

        /// <summary>
        /// Obtiene un registro de segcontrolesmedicos a través de su identificador
        /// </summary>
        /// <param name="id">El id de la segcontrolesmedicos a cargar</param>
        /// <returns>El objeto segcontrolesmedicos correspondiente a ese id</returns>
        public ControlesMedicosSeg buscarSegcontrolesmedicos(String instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.ControlesMedicosDaoSqlServer.buscarSegcontrolesmedicos(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar SegControlesMedicos");
            }
        }

        /// <summary>
        /// Comprueba que un Control Médico tenga algún valor informado. Si es posible éste debe ser mayor que 0.
        /// </summary>
        /// <param name="seg"></param>
        /// <returns></returns>
        public bool esControlMedicoValido(ControlesMedicosSeg seg)
        {
            // tipoControlMedico must exactly match a ControlMedico member name, since the parse is
            // case-sensitive. Null throws ArgumentNullException and an unknown name throws
            // ArgumentException, and this method has no try/catch to wrap either one.
            ControlMedico tipoControlMedico = (ControlMedico)Enum.Parse(typeof(ControlMedico), seg.tipoControlMedico);
            
            // A check counts as valid when at least one of its type's fields holds a value.
            // Numeric fields need a value above zero, and text fields need at least one non-blank
            // character.
            switch(tipoControlMedico)
            {
                case ControlMedico.Tension:
                    // Example: sistolica 120 with diastolica 0 and pam 0 is still valid, because
                    // one field is enough.
                    return (seg.sistolica > 0 || seg.diastolica > 0 || seg.pam > 0);
                case ControlMedico.PesoTalla:
                    return (seg.peso > 0 || seg.talla > 0 || seg.imc > 0);
                case ControlMedico.Diuresis:
                    return (seg.cantidadPanhales > 0 || seg.numPanales > 0);
                case ControlMedico.Sintrom:
                    return (seg.dosisSintrom > 0 || seg.inrSintrom > 0);
                case ControlMedico.IngestaSolidos:
                    return (seg.porDesayuno > 0 || seg.porMerienda > 0 || seg.porComida > 0 || seg.porCena > 0 || seg.porResopon > 0 || seg.porIngesta > 0);
                case ControlMedico.Curas:
                    // For wound care, whitespace-only text counts as empty.
                    return (seg.origenCura != null && seg.origenCura.Trim() != "") || (seg.estadioCura != null && seg.estadioCura.Trim() != "") || (seg.estadioLocalCura != null && seg.estadioLocalCura.Trim() != "")
                            || (seg.localizacionCura != null && seg.localizacionCura.Trim() != "") || (seg.ttoEnfermeriaCura != null && seg.ttoEnfermeriaCura.Trim() != "") || (seg.ttoMedicoCura != null && seg.ttoMedicoCura.Trim() != "");
                case ControlMedico.Deposiciones:
                    return seg.numeroDeposiciones > 0;
                case ControlMedico.Sonda:
                    return seg.numSonda > 0;
                // Resultado, Cantidad and any later enum member fall back to the free-text
                // resultado field.
                default:
                    return (seg.resultado != null && seg.resultado.Trim() != "");
            }
        }

        /// <summary>
        /// Cuando se crea un acutación para un control médico, se crea automáticamente una actuación en el historial del cliente,
        /// al igual que lo hace el browse de historial del cliente para las tablas maestras. 
        /// </summary>
        /// <param name="seg"></param>
        /// <returns></returns>
        private int crearActuacionHistorial(String instancia, int numEmpresa, ControlesMedicosSeg seg)
        {
            // The history entry is stamped as already performed on the check's own date, with
            // start and end time both set to the check's hour. Only the notification date uses
            // today's date.
            segcli actuacion = new segcli
            {
                icodcli = seg.icodcli,
                dfechaact = seg.fecha.Value.Date,
                dfechanotificacion = DateTime.Today,
                sactuacion = "Control Médico. " + seg.descripcionControlMedico,
                horafinact = seg.hora,
                horainiact = seg.hora,
                tipoactu = "Actuación",
                tipo = "Control Médico",
                subusu = seg.codsubusu,
                acturealizada = 1,
                realizada = 1,
                fecharealizacion = seg.fecha.Value.Date,
                notas = obtenerNotasActuacion(seg)
            };

            // The id returned here becomes the follow-up's lineaSegCli link.
            return Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Obtiene el texto a guardar en las notas de la actuación en el historial de cliente.
        /// </summary>
        /// <param name="seg"></param>
        /// <returns></returns>
        private string obtenerNotasActuacion(ControlesMedicosSeg seg)
        {
            // Same parse rule as in esControlMedicoValido: an unknown or null type throws, and the
            // caller wraps the failure.
            ControlMedico tipoControlMedico = (ControlMedico)Enum.Parse(typeof(ControlMedico), seg.tipoControlMedico);
            string resultado = "";
            
            // Every field of the type gets a "Title: value" line, even when the field is empty, so
            // the notes always show the full set of labels in a fixed order.
            switch(tipoControlMedico)
            {
                case ControlMedico.Tension:
                    incluirLineaNotas(ref resultado, "Sistólica", seg.sistolica);
                    incluirLineaNotas(ref resultado, "Diastólica", seg.diastolica);
                    incluirLineaNotas(ref resultado, "PAM", seg.pam);
                    break;
                case ControlMedico.PesoTalla:
                    incluirLineaNotas(ref resultado, "Peso", seg.peso);
                    incluirLineaNotas(ref resultado, "Talla", seg.talla);
                    incluirLineaNotas(ref resultado, "IMC", seg.imc);
                    break;
                case ControlMedico.Diuresis:
                    incluirLineaNotas(ref resultado, "Cantidad", seg.cantidadPanhales);
                    incluirLineaNotas(ref resultado, "Nº Pañales", seg.numPanales);
                    break;
                case ControlMedico.Sintrom:
                    incluirLineaNotas(ref resultado, "Dosis", seg.dosisSintrom);
                    incluirLineaNotas(ref resultado, "INR", seg.inrSintrom);
                    break;
                case ControlMedico.IngestaSolidos:
                    incluirLineaNotas(ref resultado, "Desayuno", seg.porDesayuno);
                    incluirLineaNotas(ref resultado, "Merienda", seg.porMerienda);
                    incluirLineaNotas(ref resultado, "Comida", seg.porComida);
                    incluirLineaNotas(ref resultado, "Cena", seg.porCena);
                    incluirLineaNotas(ref resultado, "Resopón", seg.porResopon);
                    incluirLineaNotas(ref resultado, "Ingesta", seg.porIngesta);
                    break;
                case ControlMedico.Curas:
                    incluirLineaNotas(ref resultado, "Origen", seg.origenCura);
                    incluirLineaNotas(ref resultado, "Estadio", seg.estadioCura);
                    incluirLineaNotas(ref resultado, "Estadio Local", seg.estadioLocalCura);
                    incluirLineaNotas(ref resultado, "Localización", seg.localizacionCura);
                    incluirLineaNotas(ref resultado, "Tto. Enfermería", seg.ttoEnfermeriaCura);
                    incluirLineaNotas(ref resultado, "Tto. Médico", seg.ttoMedicoCura);
                    break;
                case ControlMedico.Deposiciones:
                    incluirLineaNotas(ref resultado, "Nº Deposiciones", seg.numeroDeposiciones);
                    incluirLineaNotas(ref resultado, "Aspecto", seg.aspectoDeposiciones);
                    break;
                case ControlMedico.Sonda:
                    // Dates are formatted with the current culture's short date pattern. A missing
                    // date becomes null so that the line prints a blank value.
                    incluirLineaNotas(ref resultado, "Fecha Revisión", seg.fechaRevisionSonda.HasValue ? seg.fechaRevisionSonda.Value.ToShortDateString() : null);
                    incluirLineaNotas(ref resultado, "Número de Sonda", seg.numSonda);
                    incluirLineaNotas(ref resultado, "Tto. Antibiótico", seg.ttoAntibioticoSondaVesical);
                    break;
                // Cantidad shares the resultado field with the default branch and differs only in
                // the label.
                case ControlMedico.Cantidad:
                    incluirLineaNotas(ref resultado, "Cantidad", seg.resultado);
                    break;
                default:
                    incluirLineaNotas(ref resultado, "Resultado", seg.resultado);
                    break;
            }

            // Free-text notes are added after one blank line under a "Notas:" heading, and only
            // when the notes are non-empty.
            if(!String.IsNullOrEmpty(seg.notas))
            {
                resultado += Environment.NewLine;
                resultado += Environment.NewLine;

                resultado += "Notas:" + Environment.NewLine;
                resultado += seg.notas;
            }

            return resultado;
        }

        /// <summary>
        /// Llena un registro en las notas de actuacionsegcli, de manera que quede reflejado en el historial de cliente
        /// </summary>
        /// <param name="resultado"></param>
        /// <param name="titulo"></param>
        /// <param name="valor"></param>
        private void incluirLineaNotas(ref string resultado, string titulo, object valor)
        { 
            string saltoLinea = Environment.NewLine;

            // A value that is null or all whitespace prints as an empty value, so the label still
            // appears.
            bool tieneValor = valor != null && valor.ToString().Trim() != "";

            // Each line ends with Environment.NewLine. Example: ("Peso", 72.5) appends "Peso:
            // 72.5" plus a newline, and the number is formatted with the current culture.
            resultado += String.Format("{0}: {1}" + saltoLinea, titulo, tieneValor ? valor.ToString() : "");
        }

        #endregion
    }

    /// <summary>
    /// Member names must match the stored tipoControlMedico strings exactly, because Enum.Parse
    /// maps those strings to these members by name.
    /// </summary>
    public enum ControlMedico { [NombreValor("Tension")] Tension, [NombreValor("PesoTalla")]PesoTalla, [NombreValor("Diuresis")]Diuresis, [NombreValor("Sintrom")]Sintrom, [NombreValor("IngestaSolidos")]IngestaSolidos,
    [NombreValor("Curas")]Curas, [NombreValor("Deposiciones")]Deposiciones, [NombreValor("Sonda")]Sonda, [NombreValor("Resultado")]Resultado, [NombreValor("Cantidad")]Cantidad};

}
