/*
 * Manages saved queries and their saved filters: committing pending edits, reverting them, copying
 * a query with its related rows, and building default tabs. A query records pending edits in its
 * "Anterior" fields, and each saved filter records them in modificado, datosAnteriores and
 * incluirVaciosAnterior. GuardarConsulta keeps the current values and clears that record,
 * CerrarConsultaSinSalvar restores the previous values, and GuardarConsultaComo clears it on the
 * source while giving the new query the previous values. The copy methods create the query, reload
 * it to get its stored identifiers, then clone its filters, column configuration and dashboards.
 * The tab builders each create a query, order it, and set its columns and filter.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Gestor
{
    public partial class GestorContextoSinCache
    {
        #region CONSULTAS

        /// <summary>
        /// Commits pending edits: the query keeps its current values and its "Anterior" fields are
        /// cleared before it is updated. Only saved filters marked modificado are touched. One that
        /// still has data or a nonzero incluirVacios is kept with its previous state cleared. One
        /// that is now empty is deleted, so an empty filter never remains stored.
        /// </summary>
        public void GuardarConsulta(int idConsulta)
        {

            consulta consultaGuardar = BuscarConsulta(idConsulta);
            consultaGuardar.operacionAnterior = null;
            consultaGuardar.mantenerFechaAnterior = null;
            consultaGuardar.campoFechaAnterior = null;
            consultaGuardar.desdeAnterior = null;
            consultaGuardar.hastaAnterior = null;
            consultaGuardar.basedatosAnterior = null;
            Factorias.Servicios.ServicioGestorConsultas.actualizarConsulta(instancia, consultaGuardar);
            List<Entidades.filtrosalvado> lista = Factorias.Servicios.ServicioGestorConsultas.obtenerSalvas(instancia, idConsulta);
            foreach (Entidades.filtrosalvado filtro in lista)
            {
                if (filtro.modificado)
                {
                    if (!String.IsNullOrEmpty(filtro.datos) || filtro.incluirVacios != 0)
                    {
                        filtro.datosAnteriores = "";
                        filtro.incluirVaciosAnterior = 0;
                        filtro.modificado = false;
                        Factorias.Servicios.ServicioGestorConsultas.actualizarSalva(instancia, filtro);
                    }
                    else
                        Factorias.Servicios.ServicioGestorConsultas.borrarSalva(instancia, idConsulta, filtro.nombrefiltro);
                }
            }
        }

        /// <summary>
        /// Creates a new query for codusu under a new name, then updates the source. Every current
        /// value is saved in a local first, because the same object is changed to build the copy
        /// and then has to be restored before the source is updated.
        /// </summary>
        public void GuardarConsultaComo(int idConsulta, int codusu, string nombre,int orden = -1)
        {

            int idconsultaActual = idConsulta;
            consulta consultaGuardar = BuscarConsulta(idconsultaActual);
            int opAux = consultaGuardar.operacion;
            int? mantenerAux = consultaGuardar.mantenerFecha;
            string campoFechaAux = consultaGuardar.campoFecha;
            DateTime? desdeAux = consultaGuardar.desde;
            DateTime? hastaAux = consultaGuardar.hasta;
            string baseDatosAux = consultaGuardar.basedatos;
            string nombreAux = consultaGuardar.nombre;
            int? codusuAux = consultaGuardar.Codusu;

            consultaGuardar.nombre = nombre;
            consultaGuardar.Codusu = codusu;
            int tipo = consultaGuardar.tipoconsulta;
            // For each field with a recorded previous value, the copy gets that previous value,
            // and the record is cleared. A null "Anterior" field means no pending edit, so the
            // current value is kept.
            if (consultaGuardar.operacionAnterior != null)
            {
                consultaGuardar.operacion = (int)consultaGuardar.operacionAnterior;
                consultaGuardar.operacionAnterior = null;
            }
            if (consultaGuardar.mantenerFechaAnterior != null)
            {
                consultaGuardar.mantenerFecha = consultaGuardar.mantenerFechaAnterior;
                consultaGuardar.mantenerFechaAnterior = null;
            }
            if (consultaGuardar.campoFechaAnterior != null)
            {
                consultaGuardar.campoFecha = consultaGuardar.campoFechaAnterior;
                consultaGuardar.campoFechaAnterior = null;
            }
            if (consultaGuardar.desdeAnterior != null)
            {
                consultaGuardar.desde = consultaGuardar.desdeAnterior;
                consultaGuardar.desdeAnterior = null;
            }
            if (consultaGuardar.hastaAnterior != null)
            {
                consultaGuardar.hasta = consultaGuardar.hastaAnterior;
                consultaGuardar.hastaAnterior = null;
            }
            if (consultaGuardar.basedatosAnterior != null)
            {
                consultaGuardar.basedatos = consultaGuardar.basedatosAnterior;
                consultaGuardar.basedatosAnterior = null;
            }
            // The copy is always created as a Normal query, whatever the type of the source. The
            // source type is restored before the update below.
            consultaGuardar.tipoconsulta = (int)consulta.ETipoConsulta.Normal;
            int idConsultaSal = Factorias.Servicios.ServicioGestorConsultas.crearConsulta(instancia, consultaGuardar);                       
            // Putting the source id back makes the next update target the source row, whatever
            // crearConsulta left in this field. The update then stores the source's current values
            // with all its "Anterior" fields cleared.
            consultaGuardar.idconsulta = idConsulta;
            consultaGuardar.nombre = nombreAux;

            consultaGuardar.operacion = opAux;
            consultaGuardar.mantenerFecha = mantenerAux;
            consultaGuardar.campoFecha = campoFechaAux;
            consultaGuardar.desde = desdeAux;
            consultaGuardar.hasta = hastaAux;
            consultaGuardar.basedatos = baseDatosAux;

            consultaGuardar.Codusu = codusuAux;
            consultaGuardar.tipoconsulta = tipo;
            Factorias.Servicios.ServicioGestorConsultas.actualizarConsulta(instancia, consultaGuardar);
            // The filters are read from the source before consultaGuardar is replaced. The copy is
            // then reloaded so its guidConsulta and idcarpeta can be used for the new filters and
            // for SalvarConsultaUsuario.
            List<Entidades.filtrosalvado> lista = Factorias.Servicios.ServicioGestorConsultas.obtenerSalvas(instancia, idConsulta);
            consultaGuardar = BuscarConsulta(idConsultaSal, codusu);
            foreach (Entidades.filtrosalvado filtroElemento in lista)
            {
                Entidades.filtrosalvado filtroSal = new Entidades.filtrosalvado();
                filtroSal.idconsulta = idConsultaSal;
                filtroSal.guidConsulta = consultaGuardar.guidConsulta;
                filtroSal.nombrefiltro = filtroElemento.nombrefiltro;
                bool guardar = false;
                // A modified filter gives the copy its previous data, and the source filter loses
                // its pending state. If a modified filter had no previous data and
                // incluirVaciosAnterior is 0, the copy gets no such filter. An unmodified filter
                // is copied with its current data.
                if (filtroElemento.modificado)
                {
                    if (!String.IsNullOrEmpty(filtroElemento.datosAnteriores) || filtroElemento.incluirVaciosAnterior != 0)
                    {
                        filtroSal.datos = filtroElemento.datosAnteriores;
                        filtroSal.incluirVacios = filtroElemento.incluirVaciosAnterior;
                        guardar = true;
                    }
                    filtroElemento.datosAnteriores = null;
                    filtroElemento.incluirVaciosAnterior = 0;
                    filtroElemento.modificado = false;
                    Factorias.Servicios.ServicioGestorConsultas.actualizarSalva(instancia, filtroElemento);
                }
                else
                {
                    filtroSal.datos = filtroElemento.datos;
                    filtroSal.incluirVacios = filtroElemento.incluirVacios;
                    guardar = true;
                }
                if (guardar)
                    Factorias.Servicios.ServicioGestorConsultas.crearSalva(instancia, filtroSal);
            }
            // With the default orden of -1, or with 0, SalvarConsultaUsuario is skipped.
            if (orden > 0)
                SalvarConsultaUsuario(consultaGuardar.guidConsulta, idConsultaSal, codusu, orden, consultaGuardar.idcarpeta);
        }

        /// <summary>
        /// Copies the query as a CuadroMandos query linked to idCuadroMandos. Setting orden
        /// afterwards only changes the returned object, and nothing in this method stores it. If
        /// CopiarConsulta returns the source unchanged (same owner, empty nombre), that assignment
        /// lands on the source object.
        /// </summary>
        public consulta GuardarConsultaComoCuadroMandos(int idConsulta, int codusu, string nombre, int orden, int idCuadroMandos)
        {
            consulta created = CopiarConsulta(idConsulta, codusu, nombre, (int)consulta.ETipoConsulta.CuadroMandos, idCuadroMandos, null, orden);
            created.orden = orden;
            return created;
        }

        /// <summary>
        /// Copies a query and its related rows for codusu. The new row gets the given type,
        /// dashboard link, objective and current time. Its name falls back to the source name when
        /// nombre is null or empty, and its orden falls back to the source orden when orden is
        /// null.
        /// </summary>
        public consulta CopiarConsulta(int idConsulta, int codusu, string nombre = "", int tipoConsulta = (int)consulta.ETipoConsulta.Normal, int? idCuadroMandos = null, string objetivo = null, int? orden = null)
        {
            var consultaSal = BuscarConsulta(idConsulta);

            // No copy is made when the caller already owns the query and gives no new name. For
            // example, with codusu 5, a source Codusu of 5 and nombre "", the source itself is
            // returned, and its type and order are left unchanged.
            if (consultaSal.Codusu == codusu && string.IsNullOrEmpty(nombre))
            {
                return consultaSal;
            }
            var consultaEntrada = BuscarConsulta(idConsulta);
            if (string.IsNullOrEmpty(nombre))
                consultaEntrada.nombre = consultaSal.nombre;
            else
                consultaEntrada.nombre = nombre;
            consultaEntrada.operacion = consultaSal.operacion;
            consultaEntrada.mantenerFecha = consultaSal.mantenerFecha;
            consultaEntrada.campoFecha = consultaSal.campoFecha;
            consultaEntrada.desde = consultaSal.desde;
            consultaEntrada.hasta = consultaSal.hasta;
            consultaEntrada.basedatos = consultaSal.basedatos;
            consultaEntrada.Codusu = codusu;
            consultaEntrada.tipoconsulta = tipoConsulta;
            consultaEntrada.fechaconsulta = DateTime.Now;
            consultaEntrada.maximo = consultaSal.maximo;
            consultaEntrada.idCuadroMandos = idCuadroMandos;
            consultaEntrada.ObjetivoConsulta = objetivo;
            consultaEntrada.orden = orden ?? consultaSal.orden;
            // The created row is reloaded by its new id so that nuevaConsulta has the stored
            // guidConsulta and idtipogestor, which ClonarObjetosDeConsulta needs.
            var idConsultaNueva = Factorias.Servicios.ServicioGestorConsultas.crearConsulta(instancia, consultaEntrada);
            var nuevaConsulta = BuscarConsulta(idConsultaNueva, codusu);
            ClonarObjetosDeConsulta(idConsulta, nuevaConsulta, codusu);
            return nuevaConsulta;
        }

        /// <summary>
        /// Crea una consulta clonando un objeto de tipo consulta dado como sugerencia
        /// </summary>
        public consulta CrearConsultaDesdeSugerencia(consulta sugerencia, int codusu, int orden)
        {
            // The related objects are cloned from sugerencia.idconsulta, so the suggestion has to
            // carry the id of a stored query for its filters, columns and dashboards to be copied.
            // The new row is always of type Normal, whatever the suggestion's type.
            consulta nuevaConsulta = sugerencia.Clonar();
            nuevaConsulta.Codusu = codusu;
            nuevaConsulta.tipoconsulta = (int)consulta.ETipoConsulta.Normal;
            nuevaConsulta.fechaconsulta = DateTime.Now;
            nuevaConsulta.orden = orden;
            int idConsultaNueva = Factorias.Servicios.ServicioGestorConsultas.crearConsulta(instancia, nuevaConsulta);
            nuevaConsulta = BuscarConsulta(idConsultaNueva, codusu);
            ClonarObjetosDeConsulta(sugerencia.idconsulta, nuevaConsulta, codusu);
            return nuevaConsulta;
        }

        /// <summary>
        /// Clona los objetos relacionados con una consulta
        /// </summary>
        /// <param name="idConsulta">Id consulta origen</param>
        /// <param name="nuevaConsulta">Objeto de consulta nueva</param>
        /// <param name="codusu">Codigo Usuario</param>

        private void ClonarObjetosDeConsulta(int idConsulta, consulta nuevaConsulta, int codusu)
        {
            // nuevaConsulta has to be the reloaded stored row, because its idconsulta,
            // guidConsulta and idtipogestor are written into the copied rows.
            CopiarFiltrosSalvados(idConsulta, nuevaConsulta);
            CopiarColumnaConfig(idConsulta, nuevaConsulta.idconsulta, codusu);
            CopiarDashboardConsulta(idConsulta, nuevaConsulta.idconsulta, nuevaConsulta.idtipogestor);
        }

        /// <summary>
        /// Copia los filtros salvados de una consulta dada a una nueva
        /// </summary>
        /// <param name="idConsulta">Id consulta origen</param>
        /// <param name="nuevaConsulta">Objeto de consulta nueva</param>
        private void CopiarFiltrosSalvados(int idConsulta, consulta nuevaConsulta)
        {
            // Copies each filter's current datos, incluirVacios and negacion. Previous-state
            // fields are not copied, so copies start with no pending edit.
            List<Entidades.filtrosalvado> lista = Factorias.Servicios.ServicioGestorConsultas.obtenerSalvas(instancia, idConsulta);
            foreach (Entidades.filtrosalvado filtroElemento in lista)
            {
                Entidades.filtrosalvado filtroSal = new Entidades.filtrosalvado();
                filtroSal.idconsulta = nuevaConsulta.idconsulta;
                filtroSal.guidConsulta = nuevaConsulta.guidConsulta;
                filtroSal.nombrefiltro = filtroElemento.nombrefiltro;
                filtroSal.datos = filtroElemento.datos;
                filtroSal.incluirVacios = filtroElemento.incluirVacios;
                filtroSal.negacion = filtroElemento.negacion;
                Factorias.Servicios.ServicioGestorConsultas.crearSalva(instancia, filtroSal);
            }
        }


        /// <summary>
        /// Copia la definicion de columnas a una consulta
        /// </summary>
        /// <param name="idConsultaOriginal">Id consulta origen</param>
        /// <param name="idConsultaNueva">Id consulta destino</param>
        private void CopiarColumnaConfig(int idConsultaOriginal, int idConsultaNueva, int Codusu )
        {
            // The fetched rows are changed in place and inserted again under the new query and
            // user. If idcolumna repeats, only the first row is copied. For example, rows with
            // idcolumna 10, 10 and 12 produce two inserts. An exception from one insert is
            // discarded and the loop moves on to the next column.
            var columnas = servicio.obtenerColumnaConfig(instancia, idConsultaOriginal, false);
            var NoDuplicar = new HashSet<int>();
            foreach (var fila in columnas)
            {
                if (NoDuplicar.Contains(fila.idcolumna))
                    continue;
                NoDuplicar.Add(fila.idcolumna);
                try
                {
                    fila.idconsulta = idConsultaNueva;
                    fila.codusu = Codusu;
                    servicio.crearColumnaConfig(instancia, fila);
                }
                catch { }
            }
        }

        /// <summary>
        /// Copia la seleccion de dashboard de una consulta
        /// </summary>
        /// <param name="idConsultaOrigen">Id consulta origen</param>
        /// <param name="idConsultaDestino">Id consulta destino</param>
        /// <param name="tipo">Tipo de la consulta</param>
        private void CopiarDashboardConsulta(int idConsultaOrigen, int idConsultaDestino, int tipo)
        {
            // The groups are listed for the gestor type passed in, and each one is checked for a
            // dashboard on the source query. Groups without one are skipped. A found dashboard is
            // cloned, and only its idconsulta is changed before it is inserted.
            DataTable grupos = Factorias.Servicios.ServicioGestorConsultas.obtenerGrupos(instancia, tipo);

            foreach (DataRow row in grupos.Rows)
            {
                int codigoGrupo = Convert.ToInt32(row["idgrupo"]);
                var dashboard = Factorias.Servicios.ServicioGestorConsultas.buscarDashboard(instancia, idConsultaOrigen, codigoGrupo);
                if (dashboard != null)
                {
                    var nuevoDashboard = (gestordashboard)dashboard.Clone();
                    nuevoDashboard.idconsulta = idConsultaDestino;
                    Factorias.Servicios.ServicioGestorConsultas.crearDashboard(instancia, nuevoDashboard);
                }
            }
        }

        /// <summary>
        /// Discards pending edits. Each query field with a recorded previous value gets that value
        /// back, and the record is cleared before the update. Only filters marked modificado are
        /// changed.
        /// </summary>
        public void CerrarConsultaSinSalvar(int idConsulta)
        {
            int idconsultaActual = idConsulta;
            consulta consultaSinSalvar = BuscarConsulta(idconsultaActual);
            int? opAux = consultaSinSalvar.operacion;
            int? mantenerAux = consultaSinSalvar.mantenerFecha;
            string campoFechaAux = consultaSinSalvar.campoFecha;
            DateTime? desdeAux = consultaSinSalvar.desde;
            DateTime? hastaAux = consultaSinSalvar.hasta;
            string baseDatosAux = consultaSinSalvar.basedatos;
            if (consultaSinSalvar.operacionAnterior != null)
            {
                consultaSinSalvar.operacion = (int)consultaSinSalvar.operacionAnterior;
                consultaSinSalvar.operacionAnterior = null;
            }
            if (consultaSinSalvar.mantenerFechaAnterior != null)
            {
                consultaSinSalvar.mantenerFecha = consultaSinSalvar.mantenerFechaAnterior;
                consultaSinSalvar.mantenerFechaAnterior = null;
            }
            if (consultaSinSalvar.campoFechaAnterior != null)
            {
                consultaSinSalvar.campoFecha = consultaSinSalvar.campoFechaAnterior;
                consultaSinSalvar.campoFechaAnterior = null;
            }
            if (consultaSinSalvar.desdeAnterior != null)
            {
                consultaSinSalvar.desde = consultaSinSalvar.desdeAnterior;
                consultaSinSalvar.desdeAnterior = null;
            }
            if (consultaSinSalvar.hastaAnterior != null)
            {
                consultaSinSalvar.hasta = consultaSinSalvar.hastaAnterior;
                consultaSinSalvar.hastaAnterior = null;
            }
            if (consultaSinSalvar.basedatosAnterior != null)
            {
                consultaSinSalvar.basedatos = consultaSinSalvar.basedatosAnterior;
                consultaSinSalvar.basedatosAnterior = null;
            }
            Factorias.Servicios.ServicioGestorConsultas.actualizarConsulta(instancia, consultaSinSalvar);
            List<Entidades.filtrosalvado> lista = Factorias.Servicios.ServicioGestorConsultas.obtenerSalvas(instancia, idConsulta);
            foreach (Entidades.filtrosalvado filtro in lista)
            {
                // A modified filter with previous data gets that data back. A modified filter with
                // no previous data (empty datosAnteriores and incluirVaciosAnterior 0) is deleted,
                // because nothing existed before the edit.
                if (filtro.modificado)
                {
                    if (!String.IsNullOrEmpty(filtro.datosAnteriores) || filtro.incluirVaciosAnterior != 0)
                    {
                        filtro.datos = filtro.datosAnteriores;
                        filtro.incluirVacios = filtro.incluirVaciosAnterior;
                        filtro.modificado = false;
                        Factorias.Servicios.ServicioGestorConsultas.actualizarSalva(instancia, filtro);
                    }
                    else
                        Factorias.Servicios.ServicioGestorConsultas.borrarSalva(instancia, idConsulta, filtro.nombrefiltro);
                }
            }
        }

        /// <summary>
        /// CuadroMandos queries are never stored through this method. For them it returns without
        /// calling the service.
        /// </summary>
        public void SalvarConsulta(consulta objConsulta)
        {
            if (objConsulta.TipoConsulta == Entidades.consulta.ETipoConsulta.CuadroMandos)
                return;
            Factorias.Servicios.ServicioGestorConsultas.salvarConsulta(instancia, objConsulta);
        }
        public void EliminarConsultaActiva(consulta objConsulta, int codusu)
        {
            // A query whose tipoconsulta is 1 is not deleted. SalvarOrden is called with order 0
            // for this user instead. Every other type is deleted.
            if (objConsulta.tipoconsulta == 1)
                this.SalvarOrden(objConsulta.idconsulta, 0, codusu);
            else
            {
                Factorias.Servicios.ServicioGestorConsultas.borrarConsulta(instancia, objConsulta.idconsulta);
            }
        }

        public void EliminarConsulta(int idConsulta)
        {
            Factorias.Servicios.ServicioGestorConsultas.borrarConsulta(instancia, idConsulta);
        }


        /// <summary>
        /// Does the same single call as EliminarConsulta.
        /// </summary>
        public void EliminarConsultaSalvada(int idconsulta)
        {

            Factorias.Servicios.ServicioGestorConsultas.borrarConsulta(instancia, idconsulta);

        }


        public void EliminarConsultasNoActivas(int Codusu, int idTipoGestor)
        {
            throw new Exception();
        }
        private void CrearPestanhaTodos(int CodUsu, int idGrupo)
        {
            // idSubMenu is 7 only when IdTipoGestor is 51, and null otherwise. Each tab builder
            // follows the same sequence: CrearConsulta, then incrementarOrdenConsultasUsuario,
            // then SalvarTabOrder with the same position value that was given to CrearConsulta.
            int? idSubMenu = IdTipoGestor == 51 ? 7 : (int?)null;
            var objConsulta = CrearConsulta(Codusu, 1, idGrupo, DESCRIPCION_TAB_TODOS, consulta.ETipoConsulta.Pestaña_Todos, null, null, idSubMenu);

            servicio.incrementarOrdenConsultasUsuario(instancia, IdTipoGestor, CodUsu);
            SalvarTabOrder(CodUsu, 1);
        }

        private void CrearPestanhaRecobros(int CodUsu,int idGrupo)
        {
            var objConsulta = CrearConsulta(Codusu, 2, idGrupo, "Recobros", consulta.ETipoConsulta.Pestaña_Recobros);

            servicio.incrementarOrdenConsultasUsuario(instancia, IdTipoGestor, CodUsu);
            SalvarTabOrder(CodUsu, 2);

            //Mostramos unicamente las columnasa apropiadas

            int[] columnasRecobros = new int[] { 6136, 6137, 6139, 6140, 6143, 6159, 7268, 7269, 7270, 7271};

            // Only the fixed column ids in columnasRecobros are set visible, and every other
            // listed column is hidden. ActualizarColumnas stores the visibility.
            var listaColumnas = ListarColumnas(objConsulta.idconsulta, idGrupo, CodUsu);

            foreach (var col in listaColumnas)
            {
                if (columnasRecobros.Contains(col.idcolumna))
                    col.visible = true;
                else col.visible = false;
            }

            ActualizarColumnas(objConsulta.guidConsulta, objConsulta.idconsulta, idGrupo, listaColumnas, CodUsu);

            // Adds a stored filter that limits the tab to rows whose tipo matches "Recobros". It
            // has no pending edit, so incluirVaciosAnterior is 0 and modificado is false.
            Entidades.filtrosalvado f = new Entidades.filtrosalvado();
            f.idconsulta = objConsulta.idconsulta;
            f.nombrefiltro = "tipooportunidad";
            f.datos = String.Format("(tipo LIKE '{0}')", "Recobros");
            f.incluirVacios = 0;
            f.modificado = false;
            f.incluirVaciosAnterior = 0;
            f.guidConsulta = objConsulta.guidConsulta;
            f.negacion = false;
            f.idgrupo = idGrupo;
            servicio.crearSalva(instancia, f);


            // The CrearPestana result is the id the six fields are attached to. One persoCampos
            // object is reused for every CrearCampo call, and only columna and etiqueta change
            // between calls. Alternating columna 0 and 1 gives three pairs: name with Nif, address
            // with postal code, and town with province.
            int idPestana = Factorias.Servicios.ServicioPerso.CrearPestana(instancia, numEmpresa, "Titular de correspondencia", 6, ModulosControl.AtencionCliente, "Recobros", 2);

            Entidades.persoCampos cmp = new persoCampos();
            cmp.idPestana = idPestana;
            cmp.tipoCampo = 0;
            cmp.visualizar = 1;
            cmp.columna = 0;
            cmp.etiqueta = "Nombre y apellidos";
            Factorias.Servicios.ServicioPerso.CrearCampo(instancia, cmp);
            cmp.columna = 1;
            cmp.etiqueta = "Nif";
            Factorias.Servicios.ServicioPerso.CrearCampo(instancia, cmp);
            cmp.columna = 0;
            cmp.etiqueta = "Dirección";
            Factorias.Servicios.ServicioPerso.CrearCampo(instancia, cmp);
            cmp.columna = 1;
            cmp.etiqueta = "Código Postal";
            Factorias.Servicios.ServicioPerso.CrearCampo(instancia, cmp);
            cmp.columna = 0;
            cmp.etiqueta = "Población";
            Factorias.Servicios.ServicioPerso.CrearCampo(instancia, cmp);
            cmp.columna = 1;
            cmp.etiqueta = "Provincia";
            Factorias.Servicios.ServicioPerso.CrearCampo(instancia, cmp);
            // Runs after all six fields are created, so the generated SQL covers each of them.
            Factorias.Servicios.ServicioPerso.GenerarPersoCamposSQL(instancia, numEmpresa, ModulosControl.AtencionCliente, Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades.AtencionCliente, Modelo.Servicios.ServicioPerso.ServicioPerso.TipoPestañaPerso.TitularCorrespondencia);
            VerificarVersionPropia(instancia, numEmpresa, 50, origenScript.gestor);
        }

        private void CrearPestanhaImplantologia(int CodUsu,int idGrupo)
        {
            var objConsulta = CrearConsulta(Codusu, 2, idGrupo, "Implantología", consulta.ETipoConsulta.Pestaña_Implantologia);

            servicio.incrementarOrdenConsultasUsuario(instancia, IdTipoGestor, CodUsu);
            SalvarTabOrder(CodUsu, 2);

            #region COLUMNAS
            // The three columns are looked up by their text. A column that is not found becomes -1
            // and is left out, so the visible set has five fixed ids plus up to three found ones.
            var columnaFabricante = Factorias.Servicios.ServicioGestorConsultas.buscarColumnaPorTexto(instancia, 38, "Fabricante");
            var columnaModelo = Factorias.Servicios.ServicioGestorConsultas.buscarColumnaPorTexto(instancia, 38, "Modelo");
            var columnaNReferencia = Factorias.Servicios.ServicioGestorConsultas.buscarColumnaPorTexto(instancia, 38, "Núm. Referencia");

            int idFabricante = columnaFabricante == null ? -1 : columnaFabricante.idcolumna;
            int idModelo = columnaModelo == null ? -1 : columnaModelo.idcolumna;
            int idNReferencia = columnaNReferencia == null ? -1 : columnaNReferencia.idcolumna;


            List<int> columnasImplantologia = new List<int>();
            columnasImplantologia.Add(1264);
            columnasImplantologia.Add(1252);
            columnasImplantologia.Add(1248);
            columnasImplantologia.Add(1265);
            columnasImplantologia.Add(1255);
            if (idFabricante != -1)
                columnasImplantologia.Add(idFabricante);
            if (idModelo != -1)
                columnasImplantologia.Add(idModelo);
            if (idNReferencia != -1)
                columnasImplantologia.Add(idNReferencia);

            var listaColumnas = ListarColumnas(objConsulta.idconsulta, idGrupo,CodUsu);
            foreach (var col in listaColumnas)
            {
                if (columnasImplantologia.Contains(col.idcolumna))
                    col.visible = true;
                else col.visible = false;
            }

            ActualizarColumnas(objConsulta.guidConsulta, objConsulta.idconsulta,idGrupo,listaColumnas,CodUsu);
            #endregion
            #region FILTROS
            // Limits the tab to rows whose tipoodontograma is 'Implantología'.
            Entidades.filtrosalvado f = new Entidades.filtrosalvado();

            f.idconsulta = objConsulta.idconsulta;
            f.nombrefiltro = "Tipo Odontograma";
            f.datos = "tipoodontograma like 'Implantología'";
            f.incluirVacios = 0;
            f.modificado = false;
            f.incluirVaciosAnterior = 0;
            f.guidConsulta = objConsulta.guidConsulta;
            f.negacion = false;
            f.idgrupo = idGrupo;
            servicio.crearSalva(instancia, f);
            #endregion

        }

        private void CrearPestanhaCirugia(int CodUsu,int idGrupo)
        {
            var objConsulta = CrearConsulta(Codusu, 3, idGrupo, "Cirugía", consulta.ETipoConsulta.Pestaña_Cirugia);

            servicio.incrementarOrdenConsultasUsuario(instancia, IdTipoGestor, CodUsu);
            SalvarTabOrder(CodUsu, 3);

            #region COLUMNAS
            // As with Implantología, a missing column becomes -1 and is skipped, so four fixed ids
            // plus up to two found ones are shown.
            var columnaAsistente = Factorias.Servicios.ServicioGestorConsultas.buscarColumnaPorTexto(instancia, 38, "Asistente");
            var columnaAnestesista = Factorias.Servicios.ServicioGestorConsultas.buscarColumnaPorTexto(instancia, 38, "Anestesista");
            int idAsistente = columnaAsistente == null ? -1 : columnaAsistente.idcolumna;
            int idAnestesista = columnaAnestesista == null ? -1 : columnaAnestesista.idcolumna;
            List<int> columnasImplantologia = new List<int>();
            columnasImplantologia.Add(1264);
            columnasImplantologia.Add(1252);
            columnasImplantologia.Add(1248);
            columnasImplantologia.Add(1265);
            if (idAsistente != -1)
                columnasImplantologia.Add(idAsistente);
            if (idAnestesista != -1)
                columnasImplantologia.Add(idAnestesista);
            var listaColumnas = ListarColumnas(objConsulta.idconsulta, idGrupo, CodUsu);
            foreach (var col in listaColumnas)
            {
                if (columnasImplantologia.Contains(col.idcolumna))
                    col.visible = true;
                else col.visible = false;
            }

            ActualizarColumnas(objConsulta.guidConsulta, objConsulta.idconsulta, idGrupo,listaColumnas,CodUsu);
            #endregion
            #region FILTROS
            // Limits the tab to rows whose tipoodontograma is 'Cirugía'.
            Entidades.filtrosalvado f = new Entidades.filtrosalvado();
            f.idconsulta = objConsulta.idconsulta;
            f.nombrefiltro = "Tipo Odontograma";
            f.datos = "tipoodontograma like 'Cirugía'";
            f.incluirVacios = 0;
            f.modificado = false;
            f.incluirVaciosAnterior = 0;
            f.guidConsulta = objConsulta.guidConsulta;
            f.negacion = false;
            f.idgrupo = idGrupo;
            servicio.crearSalva(instancia, f);
            #endregion
        }

        /// <summary>
        /// Matches this type's tabs to the current list of order types by exact name. A tab is
        /// created for each value that has none, and each tab whose name is no longer in the list
        /// is deleted. For example, values {A, B} with existing tabs {B, C} create A and delete C.
        /// The caller's consultas list is changed to match.
        /// </summary>
        private void GestionarPestanhasTiposCompras(int CodUsu, List<consulta> consultas)
        {
            int grupo = 94;
            List<combovalores> tiposPedido = Factorias.Servicios.ServicioComun.ObtenerListaPestDinam(instancia, "oporclipedido", "tipo");
            // tiposPedidoConsulta is a snapshot taken before any tab is added. Tabs created in the
            // first loop are not added to it, so a value that appears twice in tiposPedido creates
            // one tab for each occurrence. The snapshot also means consultas.Remove in the second
            // loop does not change the collection being enumerated.
            List<consulta> tiposPedidoConsulta = consultas.Where(x => x.tipoconsulta == (int)consulta.ETipoConsulta.Pestañas_Dinamicas_Tipo_Compras).ToList();
            foreach (var tipo in tiposPedido)
            {
                var consultasFiltradas = tiposPedidoConsulta.Where(x => x.nombre == tipo.valor).ToList();
                if (consultasFiltradas.Count == 0)
                {
                    // Se crea la pestaña
                    consulta objConsulta = CrearConsulta(Codusu, 2, grupo, tipo.valor, consulta.ETipoConsulta.Pestañas_Dinamicas_Tipo_Compras);
                    servicio.incrementarOrdenConsultasUsuario(instancia, IdTipoGestor, CodUsu);
                    SalvarTabOrder(CodUsu, 2);
                    consultas.Add(objConsulta);

                    Entidades.filtrosalvado f = new Entidades.filtrosalvado();
                    f.idconsulta = objConsulta.idconsulta;
                    f.nombrefiltro = "Tipo";
                    // Single quotes in the value are doubled so the value stays inside the quoted
                    // literal. For example, O'Neil becomes tipo like 'O''Neil'. A null value gives
                    // an empty pattern.
                    f.datos = string.Format("tipo like '{0}'", (tipo.valor ?? "").Replace("'", "''"));
                    f.incluirVacios = 0;
                    f.modificado = false;
                    f.incluirVaciosAnterior = 0;
                    f.guidConsulta = objConsulta.guidConsulta;
                    f.negacion = false;
                    f.idgrupo = grupo;
                    servicio.crearSalva(instancia, f);
                }
            }
            // Si quitaron algún tipo del oporclipedido hay que quitar las consultas
            foreach (var consulta in tiposPedidoConsulta)
            {
                // Both loops compare names with ==, so the match is exact and case-sensitive. A
                // tab whose name differs only in case is deleted, and a new tab is created for the
                // value.
                var consultasFiltradas = tiposPedido.Where(x => x.valor == consulta.nombre).ToList();
                if (consultasFiltradas.Count == 0)
                {
                    EliminarConsulta(consulta.idconsulta);
                    consultas.Remove(consulta);
                }
            }
        }
        #endregion
    }
}
