/*
 * Coordinates the evaluation records of a company: gradeable tests, links between tests and the
 * averages built from them, per-student grades, predefined grades and periods, and personal
 * objectives. Every read and write goes through FactoriaDAOs.Evaluaciones and is scoped by the
 * instancia and numEmpresa pair. Any write that changes a student's grade ends in calcularMedias,
 * which recomputes the Media row and then the MediaGeneral rows found through
 * listaMediasAsociadas. Deleting a test follows a fixed order: remove its grades, read its linked
 * averages, remove the links, reweight and recompute each former average, then remove the test.
 * Failures are written to LogManager and rethrown as a plain Exception with a Spanish message,
 * usually keeping the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;




namespace Modelo.Servicios
{
    /// <summary>
    /// Has no fields, so it keeps no state between calls; each method works only on its arguments
    /// and the data layer.
    /// </summary>
    public class ServicioEvaluaciones
    {
        #region PRUEBAS EVALUABLES

        /// <summary>
        /// Crea una nueva prueba evaluable.
        /// </summary>
        /// <returns>
        /// El código asignado en la BBDD a la prueba.
        /// </returns>
        public int crearPruebasEvaluables(string instancia, int numEmpresa, PruebasEvaluables pruebasEvaluables)
        {
            // The returned id comes straight from the data layer; any failure is logged in full
            // and rethrown with the test's description in the message.
            try
            {
                return FactoriaDAOs.Evaluaciones.crearPruebasEvaluables(instancia, numEmpresa, pruebasEvaluables);                
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al crear la prueba {0}", pruebasEvaluables.descripcion), e);
            }
        }

        /// <summary>
        /// Elimina una prueba evaluable existente.
        /// </summary>
        public void eliminarPruebasEvaluables(string instancia, int numEmpresa, int id, TipoPruebaEvaluable tipo)
        {
            // Only InstanceNotFoundException is translated here, and without an inner exception;
            // any other exception from the steps below propagates unchanged and leaves earlier
            // steps already applied.
            try
            {
                //Se eliminan las evaluaciones de los alumnos asociadas a la prueba.
                FactoriaDAOs.Evaluaciones.eliminarEvaluacionesAlumnos(instancia, numEmpresa, id, null, null);

                //Antes de eliminar la prueba, se guarda la lista de medias con las que está relacionada.
                //Si el tipo de prueba a eliminar es MEDIA GENERAL, no se obtiene la lista y será una lista vacía.
                //con ello se evita recalcular en pruebas tipo Media General el resultado.
                List<int> lstMediasRelacionadas = new List<int>();
                // The linked averages must be read before the links are dropped in the next step,
                // because afterwards the lookup would return no rows and nothing would be
                // recalculated.
                if (tipo != TipoPruebaEvaluable.MediaGeneral) lstMediasRelacionadas = listaMediasAsociadas(instancia, numEmpresa, id);

                // Drops the link rows for this id through the same single-id overload that
                // eliminarPruebasEvaluablesMedias(idMedia) uses.
                FactoriaDAOs.Evaluaciones.eliminarPruebasEvaluablesMedias(instancia, numEmpresa, id);

                if (tipo != TipoPruebaEvaluable.MediaGeneral)
                {
                    foreach (int idmedia in lstMediasRelacionadas)
                    {
                        // Passing calcularMedia false stops calcularPonderacionMedia from
                        // recomputing on its own, so each average is recomputed exactly once by
                        // the next call; for example, deleting a PruebaEvaluable linked to
                        // averages 7 and 9 reweights 7 and recomputes it as Media, then does the
                        // same for 9.
                        calcularPonderacionMedia(instancia, numEmpresa, idmedia, tipo, false, false);
                        // A deleted PruebaEvaluable recomputes its former averages as Media, and
                        // with calculoPorRelacion false calcularMedias then also recomputes
                        // MediaGeneral for that same id; any other type recomputes them directly
                        // as MediaGeneral.
                        calcularMedias(instancia, numEmpresa, tipo == TipoPruebaEvaluable.PruebaEvaluable ? TipoPruebaEvaluable.Media : TipoPruebaEvaluable.MediaGeneral, idmedia, false);
                    }
                }

                // The test row is removed last, once no grades or links refer to it any more.
                FactoriaDAOs.Evaluaciones.eliminarPruebasEvaluables(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Prueba no encontrada");
            }
        }

        /// <summary>
        /// Actualiza una prueba evaluable existente.
        /// </summary>
        public void actualizarPruebasEvaluables(string instancia, int numEmpresa, PruebasEvaluables pruebasEvaluables)
        {
            try
            {
                // Any failure is logged and rethrown with the test's description in the message.
                FactoriaDAOs.Evaluaciones.actualizarPruebasEvaluables(instancia, numEmpresa, pruebasEvaluables);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al crear la prueba {0}", pruebasEvaluables.descripcion), e);
            }
        }

        /// <summary>
        /// Proceso que permite la recalcular la ponderación de la prueba evaluable
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="id"></param>
        /// <param name="tipo"></param>
        /// <param name="calculoPorRelacion"></param>
        /// <param name="calcularMedia"></param>
        public void calcularPonderacionMedia(string instancia, int numEmpresa, int id, TipoPruebaEvaluable tipo, bool calculoPorRelacion = false, bool calcularMedia = true)
        {
            // Reweights first and only then recomputes, so the averages are always built from the
            // new weights; passing calcularMedia false leaves the recomputation to the caller.
            try
            {
                //Proceso par recalcular la nueva ponderación de las pruebas seleccionadas.
                FactoriaDAOs.Evaluaciones.calcularPonderacionMedia(instancia, numEmpresa, id, calculoPorRelacion);

                //Se recalculan las medias afectadas.

                if (calcularMedia)
                {
                    // A plain test id is sent as Media with calculoPorRelacion true, so
                    // calcularMedias recomputes that id and then the MediaGeneral of every average
                    // linked to it.
                    if (tipo == TipoPruebaEvaluable.PruebaEvaluable)
                    {
                        calcularMedias(instancia, numEmpresa, TipoPruebaEvaluable.Media, id, true);
                    }
                    else
                    {
                        // With calculoPorRelacion left false, a Media id also gets MediaGeneral
                        // recomputed for the same id, while a MediaGeneral id gets only the single
                        // data-layer call.
                        calcularMedias(instancia, numEmpresa, tipo, id);
                    }
                }                
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al recalcular la ponderación", e);
            }
        }

        /// <summary>
        /// Each dictionary entry maps a test id (key) to its new position (value) and is saved with
        /// its own data-layer call; an empty dictionary saves nothing, and if one entry fails the
        /// entries before it have already been sent.
        /// </summary>
        public void ordenarPruebasEvaluables(string instancia, int numEmpresa, Dictionary<int, int> listaOrden)
        {
            try
            {
                foreach (KeyValuePair<int, int> entry in listaOrden)
                {
                    // Only id and orden are filled in; every other field keeps its default value.
                    PruebasEvaluables prueba = new PruebasEvaluables();
                    prueba.id = entry.Key;
                    prueba.orden = entry.Value;

                    FactoriaDAOs.Evaluaciones.ordenarPruebasEvaluables(instancia, numEmpresa, prueba);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al ordenar las pruebas."), e);
            }
        }

        /// <summary>
        /// Same pattern as the ordering method, but the dictionary value is the new column width
        /// (ancho) rather than a position.
        /// </summary>
        public void redimensionarPruebasEvaluables(string instancia, int numEmpresa, Dictionary<int, int> listaOrden)
        {
            try
            {
                foreach (KeyValuePair<int, int> entry in listaOrden)
                {
                    PruebasEvaluables prueba = new PruebasEvaluables();
                    prueba.id = entry.Key;
                    prueba.ancho = entry.Value;

                    FactoriaDAOs.Evaluaciones.redimensionarPruebasEvaluables(instancia, numEmpresa, prueba);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al redimensionar las pruebas."), e);
            }
        }

        /// <summary>
        /// Saves the order held in an already filled test object in a single call.
        /// </summary>
        public void ordenarPruebasEvaluables(string instancia, int numEmpresa, PruebasEvaluables pruebasEvaluables)
        {
            try
            {
                FactoriaDAOs.Evaluaciones.ordenarPruebasEvaluables(instancia, numEmpresa, pruebasEvaluables);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al ordenar las pruebas."), e);
            }
        }

        /// <summary>
        /// Obtiene todas las pruebas evaluables de una empresa.
        /// </summary>
        public DataTable obtenerPruebasEvaluables(string instancia, int numEmpresa, int inumexp, int iyear, int? tipoprueba, bool sinEvaluaciones = false, int icodcli = -1)
        {
            // Forwards all filters unchanged; the defaults ask for tests whatever their grades
            // (sinEvaluaciones false) and for no particular student (icodcli -1).
            return FactoriaDAOs.Evaluaciones.obtenerPruebasEvaluables(instancia, numEmpresa, inumexp, iyear, tipoprueba, sinEvaluaciones, icodcli);
        }

        /// <summary>
        /// Alumnos (icodcli) con alguna evaluación en las pruebas del expediente.
        /// </summary>
        public DataTable ObtenerAlumnosEvaluados(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear)
        {
            // Reads instancia and numEmpresa from the user context instead of taking them as
            // separate arguments.
            return FactoriaDAOs.Evaluaciones.obtenerAlumnosEvaluados(contexto.instancia, contexto.numEmpresa, inumexp, iyear);
        }

        /// <summary>
        /// Busca una prueba evaluable existente por id.
        /// </summary>
        public PruebasEvaluables buscarPruebasEvaluables(string instancia, int numEmpresa, int id)
        {
            // Returns whatever the data layer finds for this id.
            return FactoriaDAOs.Evaluaciones.buscarPruebasEvaluables(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Busca una prueba evaluable existente por descripcion.
        /// </summary>
        public PruebasEvaluables buscarPruebasEvaluables(string instancia, int numEmpresa, int inumexp, int iyear, string descripcion)
        {
            // Looks the test up by text within one expedient (inumexp) and year.
            return FactoriaDAOs.Evaluaciones.buscarPruebasEvaluables(instancia, numEmpresa, inumexp, iyear,descripcion);
        }

        #endregion

        #region PRUEBAS EVALUABLES MEDIAS

        /// <summary>
        /// Crea una nueva relación entre prueba evaluable y media, si no existe ya.
        /// </summary>
        public void crearPruebasEvaluablesMedias(string instancia, int numEmpresa, PruebasEvaluablesMedias PruebasEvaluablesMedias)
        {
            // Any failure in the check or the insert is logged and rethrown with a generic
            // message.
            try
            {
                // A link is created only when no row exists yet for this average and test pair, so
                // repeating the call with the same pair adds nothing.
                if (obtenerPruebasEvaluablesMedias(instancia, numEmpresa, PruebasEvaluablesMedias.idMedia, PruebasEvaluablesMedias.idPruebaEvaluableAsociada).Rows.Count == 0)
                {
                    FactoriaDAOs.Evaluaciones.crearPruebasEvaluablesMedias(instancia, numEmpresa, PruebasEvaluablesMedias);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al crear la prueba"), e);
            }
        }

        /// <summary>
        /// Elimina una relación prueba evaluable - media existente por codigo.
        /// </summary>
        public void eliminarPruebasEvaluablesMedias(string instancia, int numEmpresa, int idMedia, int idPruebasAsociadas)
        {
            try
            {
                // Removes only the link between this average and this one associated test.
                FactoriaDAOs.Evaluaciones.eliminarPruebasEvaluablesMedias(instancia, numEmpresa, idMedia, idPruebasAsociadas);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Prueba no encontrada");
            }
        }

        /// <summary>
        /// Elimina una relación prueba evaluable - media existente por codigo media.
        /// </summary>
        public void eliminarPruebasEvaluablesMedias(string instancia, int numEmpresa, int idMedia)
        {
            try
            {
                // Removes every link keyed by this average id; it is also the call that
                // eliminarPruebasEvaluables uses with a test id.
                FactoriaDAOs.Evaluaciones.eliminarPruebasEvaluablesMedias(instancia, numEmpresa, idMedia);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Prueba no encontrada");
            }
        }

        /// <summary>
        /// Obtiene las relaciones existentes entre prueba evaluable y media.
        /// </summary>
        public DataTable obtenerPruebasEvaluablesMedias(string instancia, int numEmpresa, int idMedia, int? idPruebaEvaluableAsociada)
        {
            // A null idPruebaEvaluableAsociada is passed on unchanged; listaMediasAsociadas
            // instead calls the data layer with a null idMedia and a set test id.
            return FactoriaDAOs.Evaluaciones.obtenerPruebasEvaluablesMedias(instancia, numEmpresa, idMedia, idPruebaEvaluableAsociada);
        }        

        #endregion

        #region EVALUACIONES ALUMNOS

        /// <summary>
        /// Crea una nueva evaluación de alumno.
        /// </summary>
        /// <returns>
        /// El código asignado en la BBDD a la evaluación, o -1 si ya existe.
        /// </returns>
        public int crearEvaluacionesAlumnos(string instancia, int numEmpresa, EvaluacionesAlumnos evaluacionesAlumnos)
        {
            // Returns the new id, or -1 when a grade already exists for this student, test and
            // objective; in that case nothing is written or recomputed.
            try
            {
                // The existence check uses only icodcli, idpruebaevaluable and idobjetivo;
                // expedient, year and test type are left null so they do not narrow the search.
                EvaluacionesAlumnos existe = FactoriaDAOs.Evaluaciones.buscarEvaluacionesAlumnos(instancia, numEmpresa, null, null, evaluacionesAlumnos.icodcli, evaluacionesAlumnos.idpruebaevaluable, null, evaluacionesAlumnos.idobjetivo);
                if (existe == null)
                {
                    int id= FactoriaDAOs.Evaluaciones.crearEvaluacionesAlumnos(instancia, numEmpresa, evaluacionesAlumnos);
                    // After the insert, the test's average and the general averages linked to it
                    // are brought up to date.
                    calcularMedias(instancia, numEmpresa, TipoPruebaEvaluable.Media, evaluacionesAlumnos.idpruebaevaluable, true);
                    return id;
                }
                else
                {
                    return -1;
                }
                    
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al crear la evaluación {0}", evaluacionesAlumnos.id), e);
            }
        }

        /// <summary>
        /// Elimina una evaluación de alumno existente.
        /// </summary>
        public void eliminarEvaluacionesAlumnos(string instancia, int numEmpresa, int id, int idPruebaEvaluable)
        {
            try
            {
                // Deletes by grade id; the caller must supply idPruebaEvaluable, because the
                // recomputation after the delete needs it.
                FactoriaDAOs.Evaluaciones.eliminarEvaluacionesAlumnos(instancia, numEmpresa, id);
                calcularMedias(instancia, numEmpresa, TipoPruebaEvaluable.Media, idPruebaEvaluable, true);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al eliminar la evaluación {0}", id), e);
            }
        }

        /// <summary>
        /// Elimina una evaluación de alumno existente.
        /// </summary>
        public void eliminarEvaluacionesAlumnos(string instancia, int numEmpresa, int idpruebaevaluable, int icodcli, int? idobjetivo)
        {
            try
            {
                // Deletes the grades matching the test and the student, narrowed by objective when
                // one is given, then recomputes like the other grade writes.
                FactoriaDAOs.Evaluaciones.eliminarEvaluacionesAlumnos(instancia, numEmpresa, idpruebaevaluable, icodcli, idobjetivo);
                calcularMedias(instancia, numEmpresa, TipoPruebaEvaluable.Media, idpruebaevaluable, true);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al eliminar la evaluación"), e);
            }
        }

        /// <summary>
        /// Actualiza una evaluación de alumno existente.
        /// </summary>
        public void actualizarEvaluacionesAlumnos(string instancia, int numEmpresa, EvaluacionesAlumnos evaluacionesAlumnos)
        {
            try
            {
                // Recomputes using the idpruebaevaluable held in the object passed in.
                FactoriaDAOs.Evaluaciones.actualizarEvaluacionesAlumnos(instancia, numEmpresa, evaluacionesAlumnos);
                calcularMedias(instancia, numEmpresa, TipoPruebaEvaluable.Media, evaluacionesAlumnos.idpruebaevaluable, true);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al actualizar la evaluación {0}", evaluacionesAlumnos.id), e);
            }
        }

        /// <summary>
        /// crear o actualizar una evaluación de alumno.
        /// </summary>
        public void crearActualizarEvaluacionesAlumnos(string instancia, int numEmpresa, int icodcli, int idpruebaevaluable, decimal nota, int? idobjetivo)
        {
            try
            {
                // The data layer decides whether to insert or update, so the caller doesn't need
                // to check first; the averages are recomputed in both cases.
                FactoriaDAOs.Evaluaciones.crearActualizarEvaluacionesAlumnos(instancia, numEmpresa, icodcli, idpruebaevaluable, nota, idobjetivo);
                calcularMedias(instancia, numEmpresa, TipoPruebaEvaluable.Media, idpruebaevaluable, true);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al actualizar la evaluación "), e);
            }
        }

        /// <summary>
        /// Always makes one data-layer call for the given type and id; only tipo Media goes
        /// further. For example, Media id 5 with calculoPorRelacion true and links from 5 to 12 and
        /// 14 recomputes 5, then MediaGeneral 12 and 14; with false it recomputes 5 and then
        /// MediaGeneral 5. Follow-up calls go straight to the data layer, so they never trigger
        /// more propagation.
        /// </summary>
        public void calcularMedias(string instancia, int numEmpresa, TipoPruebaEvaluable tipo, int idPrueba, bool calculoPorRelacion = false)
        {
            try
            {
                FactoriaDAOs.Evaluaciones.calcularMedias(instancia, numEmpresa, (int)tipo, idPrueba, calculoPorRelacion);

                if (tipo == TipoPruebaEvaluable.Media)
                {
                    //calcular las pruebas relacionadas si la media esta relacionada con una prueba evaluable
                    if (calculoPorRelacion)
                    {
                        // These are the averages that list this id as an associated test.
                        List<int> lstMediasRelacionadas = listaMediasAsociadas(instancia, numEmpresa, idPrueba);

                        foreach (int idmedia in lstMediasRelacionadas)
                        {
                            FactoriaDAOs.Evaluaciones.calcularMedias(instancia, numEmpresa, (int)TipoPruebaEvaluable.MediaGeneral, idmedia, true);
                        }
                    }
                    else //calcular la prueba genérica de todas las pruebas de la población
                    {
                        // The same id is recomputed as MediaGeneral.
                        FactoriaDAOs.Evaluaciones.calcularMedias(instancia, numEmpresa, (int)TipoPruebaEvaluable.MediaGeneral, idPrueba, true);
                    }
                }                
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error recalcular la media"), e);
            }
        }

        /// <summary>
        /// Collects the distinct idMedia values from the link rows whose associated test is this
        /// id, in the order first seen; no links gives an empty list.
        /// </summary>
        public List<int> listaMediasAsociadas(string instancia, int numEmpresa, int id)
        {
            List<int> lstMedias = new List<int>();
            DataTable pruebas = FactoriaDAOs.Evaluaciones.obtenerPruebasEvaluablesMedias(instancia, numEmpresa, null, id);
            foreach (DataRow prueba in pruebas.Rows)
            {
                // The cast requires the idMedia column to hold an int; the Contains check drops
                // duplicates when an average is linked to the test more than once.
                if (!lstMedias.Contains((int)prueba["idMedia"])) lstMedias.Add((int)prueba["idMedia"]);
            }

            return lstMedias;
        }

        /// <summary>
        /// Obtiene todas las evaluaciones de alumnos de una empresa.
        /// </summary>
        public DataTable obtenerEvaluacionesAlumnos(string instancia, int numEmpresa)
        {
            // Returns every student grade of the company, with no filter.
            return FactoriaDAOs.Evaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa);
        }

        /// <summary>
        /// Obtiene las evaluaciones de alumnos de una empresa según los filtros indicados.
        /// </summary>
        public DataTable obtenerEvaluacionesAlumnos(string instancia, int numEmpresa, int? inumexp, int? iyear, int? icodcli, int? idpruebaevaluablea, int? tipoprueba, int? idobjetivo, DateTime? fechaini, DateTime? fechafin, string filtroEstado, int tipobd = 0)
        {
            // Every filter is nullable and passed on unchanged; filtroEstado is sent as given
            // here, unlike obtenerEvaluaciones.
            return FactoriaDAOs.Evaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa, inumexp, iyear, icodcli, idpruebaevaluablea, tipoprueba, idobjetivo, fechaini, fechafin, filtroEstado, tipobd);
        }

        public DataTable obtenerEvaluacionesPorCurso(string instancia, int numEmpresa, int icodcli)
        {
            // Lists the student's grades as the data layer groups them per course.
            return FactoriaDAOs.Evaluaciones.obtenerEvaluacionesPorCurso(instancia, numEmpresa, icodcli);
        }

        /// <summary>
        /// Busca una evaluación de alumno existente por id.
        /// </summary>
        public EvaluacionesAlumnos buscarEvaluacionesAlumnos(string instancia, int numEmpresa, int id)
        {
            // Returns whatever the data layer finds for this id.
            return FactoriaDAOs.Evaluaciones.buscarEvaluacionesAlumnos(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Busca una evaluación de alumno existente por codigo.
        /// </summary>
        public EvaluacionesAlumnos buscarEvaluacionesAlumnos(string instancia, int numEmpresa, int? inumexp, int ? iyear, int? icodcli, int? idpruebaevaluable, int? tipoprueba, int? idobjetivo)
        {
            // Null arguments are passed on as null; crearEvaluacionesAlumnos uses this lookup to
            // detect an existing grade.
            return FactoriaDAOs.Evaluaciones.buscarEvaluacionesAlumnos(instancia, numEmpresa, inumexp, iyear, icodcli, idpruebaevaluable, tipoprueba, idobjetivo);
        }

        public DataTable obtenerEvaluaciones(string instancia, int numEmpresa, TipoControlEvaluaciones tipo, int inumexp, int iyear, bool vistaRapida, DateTime? fechaini, DateTime? fechafin, string filtroEstado, bool verNotas = true, bool verFoto = true, int tipobd = 0, bool verPonderacion = false)
        {
            // For the student view only, a non-empty list of states is turned into a query
            // fragment, so "1,2" becomes " AND estadocurso IN (1,2) "; for other views the string
            // is passed on as given.
            if (tipo == TipoControlEvaluaciones.ControlAlumnos && filtroEstado != "")
            {
                filtroEstado = " AND estadocurso IN ("+filtroEstado+") ";
            }

            DataTable retorno = FactoriaDAOs.Evaluaciones.obtenerEvaluaciones(instancia, numEmpresa, inumexp, iyear, vistaRapida, fechaini, fechafin, filtroEstado, verNotas, verFoto, tipobd, verPonderacion);

            return retorno;
        }

        /// <summary>
        /// Appends one summary row holding the average of each test column; an empty table comes
        /// back unchanged, with no row added.
        /// </summary>
        public DataTable incluirMedia(DataTable tabla, string instancia, int numEmpresa, TipoControlEvaluaciones tipo, int inumexp, int iyear, DateTime? fechaini, DateTime? fechafin, string filtroEstado, string filtroAdicional = null)
        {
            // Builds the state filter the same way as obtenerEvaluaciones, so both queries
            // restrict the same students.
            if (tipo == TipoControlEvaluaciones.ControlAlumnos && filtroEstado != "")
            {
                filtroEstado = " AND estadocurso IN (" + filtroEstado + ") ";
            }

            // The averages come back keyed by the test id as a string, which is why the lookups
            // below convert the parsed id with ToString.
            Dictionary<string, decimal?> tablaPruebasEvaluables = Modelo.Factorias.FactoriaDAOs.Evaluaciones.obtenerNotaMediaPruebasEvaluables(instancia, numEmpresa, inumexp, iyear, fechaini, fechafin, filtroEstado, filtroAdicional);

            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.NewRow();
                foreach(DataColumn columna in tabla.Columns)
                {
                    // Test columns carry a name in the form name*id;tipo;ancho. For example,
                    // "Examen*12;1;80" is looked up under key "12", and a test with no entry
                    // leaves its cell empty.
                    if (columna.ColumnName.Contains("*"))
                    {
                        if (tablaPruebasEvaluables.ContainsKey(devuelveIdPruebaEvaluable(columna.ColumnName).ToString()))
                            fila[columna.ColumnName] = tablaPruebasEvaluables[devuelveIdPruebaEvaluable(columna.ColumnName).ToString()];
                    }
                    else if (columna.ColumnName.Equals("Codigo"))
                    {
                        // The summary row gets code 0 so it can be told apart from real student
                        // rows.
                        fila[columna.ColumnName] = 0;
                    }
                }
                // The row is added last, after every column has been filled in.
                tabla.Rows.Add(fila);
            }

            return tabla;
        }

        /// <summary>
        /// Parses the id from a name in the form name*id;tipo;ancho, so "Examen*12;1;80" gives 12;
        /// a name with no '*' makes the index access throw, and a non-numeric part makes Convert
        /// throw.
        /// </summary>
        public int devuelveIdPruebaEvaluable(string cadenaColumna)
        {
            string [] cadenaSplit = cadenaColumna.Split('*');
            return Convert.ToInt32(cadenaSplit[1].Split(';')[0]);
        }

        /// <summary>
        /// Takes the second field after '*', so "Examen*12;1;80" gives 1, which is PruebaEvaluable;
        /// the cast accepts any integer, even one with no matching member.
        /// </summary>
        public TipoPruebaEvaluable devuelveTipoPruebaEvaluable(string cadenaColumna)
        {
            string[] cadenaSplit = cadenaColumna.Split('*');
            return (TipoPruebaEvaluable)Convert.ToInt32(cadenaSplit[1].Split(';')[1]);
        }

        /// <summary>
        /// Takes the third field after '*', so "Examen*12;1;80" gives a width of 80; a name with
        /// fewer fields throws.
        /// </summary>
        public int devuelveAnchoColumna(string cadenaColumna)
        {
            string[] cadenaSplit = cadenaColumna.Split('*');
            return Convert.ToInt32(cadenaSplit[1].Split(';')[2]);
        }

        #endregion

        #region CALIFICACIONES PREDEFINIDAS

        public DataTable obtenerCalificacionesPredef(string instancia, int numEmpresa)
        {
            // Returns every predefined grade of the company.
            return FactoriaDAOs.Evaluaciones.obtenerCalificacionesPredef(instancia, numEmpresa);
        }
        

        /// <summary>
        /// Busca una calificación predefinida existente por id.
        /// </summary>
        public CalificacionesPredef buscarCalificacionesPredef(string instancia, int numEmpresa, int id)
        {
            // Returns whatever the data layer finds for this id.
            return FactoriaDAOs.Evaluaciones.buscarCalificacionesPredef(instancia, numEmpresa,id);
        }

        /// <summary>
        /// Elimina una calificación predefinida existente.
        /// </summary>
        public void eliminarCalificacionesPredef(string instancia, int numEmpresa, int id)
        {
            // Only a not-found error is logged and translated; other exceptions propagate
            // unchanged.
            try
            {
                FactoriaDAOs.Evaluaciones.eliminarCalificacionesPredef(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Calificación no encontrada");
            }
        }

        /// <summary>
        /// Actualiza una calificación predefinida existente.
        /// </summary>
        public void actualizarCalificacionesPredef(string instancia, int numEmpresa, CalificacionesPredef calificacionesPredef)
        {
            try
            {
                // Any failure is logged and rethrown with the grade's id in the message.
                FactoriaDAOs.Evaluaciones.actualizarCalificacionesPredef(instancia, numEmpresa, calificacionesPredef);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al actualizar la calificación {0}", calificacionesPredef.id), e);
            }
        }

        /// <summary>
        /// Crea una calificación predefinida.
        /// </summary>
        public void crearCalificacionesPredef(string instancia, int numEmpresa, CalificacionesPredef calificacionesPredef)
        {
            try
            {
                // Unlike crearPruebasEvaluables, no id is returned to the caller.
                FactoriaDAOs.Evaluaciones.crearCalificacionesPredef(instancia, numEmpresa, calificacionesPredef);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al crear la calificación "), e);
            }
        }

        #endregion

        #region EVALUACION PREDEFINIDAS

        public DataTable obtenerEvaluacionPredef(string instancia, int numEmpresa)
        {
            // Returns every predefined period of the company.
            return FactoriaDAOs.Evaluaciones.obtenerEvaluacionPredef(instancia, numEmpresa);
        }


        /// <summary>
        /// Busca una evaluación predefinida existente por id.
        /// </summary>
        public EvaluacionPredef buscarEvaluacionPredef(string instancia, int numEmpresa, int id)
        {
            // Returns whatever the data layer finds for this id.
            return FactoriaDAOs.Evaluaciones.buscarEvaluacionPredef(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Elimina una evaluación predefinida existente.
        /// </summary>
        public void eliminarEvaluacionPredef(string instancia, int numEmpresa, int id)
        {
            try
            {
                // A not-found error is translated to a period-not-found message, without an inner
                // exception; other exceptions propagate unchanged.
                FactoriaDAOs.Evaluaciones.eliminarEvaluacionPredef(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Periodo no encontrado");
            }
        }

        /// <summary>
        /// Actualiza una evaluación predefinida existente.
        /// </summary>
        public void actualizarEvaluacionPredef(string instancia, int numEmpresa, EvaluacionPredef evaluacionPredef)
        {
            try
            {
                // Any failure is logged and rethrown with the period's id in the message.
                FactoriaDAOs.Evaluaciones.actualizarEvaluacionPredef(instancia, numEmpresa, evaluacionPredef);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al actualizar la evaluación {0}", evaluacionPredef.id), e);
            }
        }

        /// <summary>
        /// Crea una evaluación predefinida.
        /// </summary>
        public void crearEvaluacionPredef(string instancia, int numEmpresa, EvaluacionPredef evaluacionPredef)
        {
            try
            {
                // Any failure is logged and rethrown with a generic message.
                FactoriaDAOs.Evaluaciones.crearEvaluacionPredef(instancia, numEmpresa, evaluacionPredef);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al crear la evaluación "), e);
            }
        }

        #endregion


        #region OBJETIVOS PERSONALES

        public DataTable obtenerobjetivosPersonales(string instancia, int numEmpresa, int icodcli)
        {
            // Lists the objectives of one student (icodcli).
            return FactoriaDAOs.Evaluaciones.obtenerobjetivosPersonales(instancia, numEmpresa, icodcli);
        }


        /// <summary>
        /// Busca un objetivo personal existente por id.
        /// </summary>
        public objetivosPersonales buscarobjetivosPersonales(string instancia, int numEmpresa, int id)
        {
            // Returns whatever the data layer finds for this id.
            return FactoriaDAOs.Evaluaciones.buscarobjetivosPersonales(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Elimina un objetivo personal existente.
        /// </summary>
        public void eliminarobjetivosPersonales(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Only a not-found error is translated; other exceptions propagate unchanged.
                FactoriaDAOs.Evaluaciones.eliminarobjetivosPersonales(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Objetivo no encontrado");
            }
        }

        /// <summary>
        /// Actualiza un objetivo personal existente.
        /// </summary>
        public void actualizarobjetivosPersonales(string instancia, int numEmpresa, objetivosPersonales objetivosPersonales)
        {
            try
            {
                // Any failure is logged and rethrown with the objective's id in the message.
                FactoriaDAOs.Evaluaciones.actualizarobjetivosPersonales(instancia, numEmpresa, objetivosPersonales);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al actualizar el objetivo {0}", objetivosPersonales.id), e);
            }
        }

        /// <summary>
        /// Crea un objetivo personal.
        /// </summary>
        public void crearobjetivosPersonales(string instancia, int numEmpresa, objetivosPersonales objetivosPersonales)
        {
            try
            {
                // Any failure is logged and rethrown with a generic message; no id is returned.
                FactoriaDAOs.Evaluaciones.crearobjetivosPersonales(instancia, numEmpresa, objetivosPersonales);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception(String.Format("Error al crear el objetivo "), e);
            }
        }

        #endregion

        #region ENUMS

        /// <summary>
        /// In this class only ControlAlumnos changes behaviour, by turning filtroEstado into an
        /// estadocurso filter.
        /// </summary>
        public enum TipoControlEvaluaciones
        {
            ControlAlumnos = 0,
            ControlObjetivos = 1,
            Cliente = 2
        }

        /// <summary>
        /// calcularMedias sends these values to the data layer as plain integers, and
        /// devuelveTipoPruebaEvaluable reads them back from column names, so the numbers must stay
        /// as they are.
        /// </summary>
        public enum TipoPruebaEvaluable
        {
            PruebaEvaluable = 1,
            Media = 2,
            MediaGeneral = 3,
            Objetivo = 4
        }

        #endregion

    }
}
