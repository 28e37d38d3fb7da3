using static Comun.Adjuntos.AdjuntosAuxiliar;
using Comun.Auxiliar;
using Comun.Seleccion;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Clase que contiene la logica de l aplicacion de las evaluaciones de cursos de formacion
    /// </summary>
    public class AuxEvaluaciones
    {
        /// <summary>
        /// Metodo que crea la actuacion de la calificacion en el cliente
        /// </summary>
        /// <param name="contexto">Contexto con los datos del usuario</param>
        /// <param name="filename">Fichero de la calificacion</param>
        /// <param name="icodcli">Codigo de cliente</param>
        /// <param name="iyear">Ejercicio del expediente</param>
        /// <param name="expedienteVer">Codigo del Expediente</param>
        public static void CrearCalifiacionAlumno(ContextoUsu contexto, string filename,int icodcli, int iyear, int? expedienteVer=null)
        {
            // Only an empty string skips the work. A null filename still enters the block and
            // creates the activity.
            if (filename != "")
            {
                // Me creo una actuacion con los datos de la evaluacion
                string tituloDoc = "Calificaciones Curso ";
                // The reference is appended only when expedienteVer is given, e.g. 12 and iyear 24
                // give "Calificaciones Curso 12/24". Otherwise the title keeps its trailing space.
                if (expedienteVer != null) tituloDoc = tituloDoc + expedienteVer.ToString() + "/" + iyear.ToString();

                segcli actuacion = new segcli();
                actuacion.sactuacion = tituloDoc;
                actuacion.acturealizada = 1;
                actuacion.dfechanotificacion = DateTime.Today;
                actuacion.fecharealizacion = DateTime.Today;
                actuacion.dfechaact = DateTime.Today;
                actuacion.horainiact = DateTime.Now;
                actuacion.horafinact = DateTime.Now;
                actuacion.agenda = 0;
                actuacion.subusu = contexto.Codusu;
                ServicioHistorial.ColocarValoresPredeterminados(actuacion);

                // Set after the defaults are applied, so the client code, type and non-billable
                // flag take precedence over any default.
                actuacion.icodcli = icodcli;

                actuacion.tipo = "Calificación";
                actuacion.facturable = 0;
                // The activity is created before the import because the import is passed
                // actuacion.linea.
                ServicioHistorial.crearActuacionCliente(contexto.instancia, contexto.numEmpresa, actuacion);

                // -1 fills the year slot, since client activities have no case-file year.
                AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.AdjuntosActuacionCliente,
                    AdjuntoHelper.convertirAdjuntoClase(filename),
                    ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial,
                    false, icodcli, -1, actuacion.dfechaact, actuacion.linea);
            }
        }

        /// <summary>
        /// Metodo que crea la actuacion de la calificacion en el expediente
        /// </summary>
        /// <param name="contexto">Contexto con los datos de usuario</param>
        /// <param name="filename">Fichero de la calificacion</param>
        /// <param name="inumexp">Numeor de expediente</param>
        /// <param name="iyear">Ejercicio de expediente</param>
        /// <param name="expedienteVer">Codigo de Expediente</param>
        public static void CrearCalifiacionExpediente(ContextoUsu contexto, string filename, int inumexp, int iyear, int? expedienteVer )
        {
            // Same rule as the client method: only an empty string skips the work.
            if (filename != "")
            {
                // Me creo una actuacion con los datos de la evaluacion
                segexp actuacion = new segexp();
                actuacion.dfechaact = DateTime.Today;
                // Unlike the client method, these dates keep the current time, not just today's
                // date.
                actuacion.fechaaltar = DateTime.Now;
                actuacion.fecharealizacion = DateTime.Now;
                actuacion.dfechanotificacion = DateTime.Now;
                actuacion.horainiact = DateTime.Now;
                actuacion.horafinact = DateTime.Now;

                string tituloDoc = "Calificaciones Curso ";
                if (expedienteVer != null) tituloDoc = tituloDoc + expedienteVer.ToString() + "/" + iyear.ToString();

                actuacion.sactuacion = tituloDoc;
                actuacion.acturealizada = 1;
                actuacion.agenda = 0;
                actuacion.subusu = contexto.Codusu;
                ServicioHistorial.ColocarValoresPredeterminados(actuacion);

                // Set after the defaults are applied, so the case-file keys, type and non-billable
                // flag take precedence.
                actuacion.inumexp = inumexp;
                actuacion.iyear = iyear;

                actuacion.tipo = "Calificación";
                actuacion.facturable = 0;
                ServicioHistorial.crearActuacionExpediente(contexto.instancia, contexto.numEmpresa, actuacion);

                List<AdjuntoClase> adjuntos = new List<AdjuntoClase>();
                AdjuntoClase adj = new AdjuntoClase();
                adj.rutaAdjunto = filename;
                // Source and destination are the same path.
                adj.rutaDestino = filename;
                // The original grading file is removed once it is imported.
                adj.eliminarOrigen = true;
                adj.titulo = tituloDoc;
                adj.fechaDocumento = DateTime.Now;
                adj.contenido = null;

                adjuntos.Add(adj);

                AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.AdjuntosActuacionExpediente,
                    adjuntos.ToArray(),
                    ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial,
                    false, inumexp, iyear, actuacion.dfechaact, actuacion.linea,
                    -1, -1, -1, -1, null, -1, true);
            }
        }
    }
}
