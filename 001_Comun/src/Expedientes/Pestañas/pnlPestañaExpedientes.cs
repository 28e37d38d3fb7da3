/*
 * Lists expedientes linked to a record, to another expediente or to an actuación. Which of these
 * applies is set by the CargarDatos* entry point that was called. Each entry point copies the
 * context into the base fields, stores its keys and mode, and calls Inicializar, which builds the
 * columns and loads the table. The CargarDatos override then picks the data source according to
 * the mode. In Expediente mode, adding and removing are written through the service at once and
 * the grid is reloaded. In Actuacion mode, changes stay in the in-memory table until
 * grabarCambiosRelacionSegexprelexp writes them. Ficha and Cliente modes are read-only lists,
 * except that Cliente can create a new expediente for the client.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lista de expedientes relacionados con una ficha (cliente, contacto, banco, contrario...),
    /// con otro expediente o con una actuación de expediente (tabla segexprelexp). En los dos
    /// últimos modos se pueden asociar y quitar expedientes.
    /// </summary>
    public class pnlPestañaExpedientes : MNElementList
    {
        /// <summary>
        /// Ficha and Cliente only read; Expediente and Actuacion are the two modes that EsEditable
        /// lets the user change.
        /// </summary>
        private enum ModoCarga { Ficha, Cliente, Expediente, Actuacion }

        /// <summary>
        /// Raised from Altas in Cliente mode, before the permission check and before the
        /// new-expediente form opens.
        /// </summary>
        public event EventHandler GuardarDatosFichaEventHandler;

        private ModoCarga _modo = ModoCarga.Ficha;
        private AdjuntosAuxiliar.TipoAdjunto _tipo = AdjuntosAuxiliar.TipoAdjunto.Ninguno;
        /// <summary>
        /// Record code used in Ficha and Cliente modes; in Ficha mode a value below 1 loads an
        /// empty table without calling any service.
        /// </summary>
        private int _icod = -1;
        private int _inumexp = -1;
        private int _iyear = -1;
        /// <summary>
        /// Actuación date; whether it has a value is the only thing that chooses Actuacion over
        /// Expediente mode in CargarDatosExpediente.
        /// </summary>
        private DateTime? _dfechaact = null;
        /// <summary>
        /// Actuación line; in Actuacion mode a negative value gives an empty table instead of a
        /// query.
        /// </summary>
        private int _linea = -1;

        [DefaultValue(false)]
        public bool EsPestañaDinamica { get; set; }

        [DefaultValue(true)]
        public bool MostrarFiltro
        {
            // Any filter setting other than Nunca counts as shown; setting true always selects the
            // filter button.
            get { return MostrarFiltros != EMostrarFiltros.Nunca; }
            set { MostrarFiltros = value ? EMostrarFiltros.BotonFiltrar : EMostrarFiltros.Nunca; }
        }

        public pnlPestañaExpedientes()
        {
            PK_UNO = "inumexp";
        }

        #region Funciones públicas

        public void CargarDatos(ContextoUsu contexto, int icod, AdjuntosAuxiliar.TipoAdjunto tipo)
        {
            AsignarContexto(contexto);
            _modo = ModoCarga.Ficha;
            _icod = icod;
            _tipo = tipo;
            // Grid buttons are hidden in Ficha mode, where Altas and EliminarElemento do nothing.
            MostrarBotonesGrid = false;
            Inicializar();
        }

        public void CargarDatosCliente(ContextoUsu contexto, int icodcli, string filtroBase = null)
        {
            AsignarContexto(contexto);
            _modo = ModoCarga.Cliente;
            _icod = icodcli;
            _tipo = AdjuntosAuxiliar.TipoAdjunto.Cliente;
            if (!string.IsNullOrEmpty(filtroBase))
                this.filtroBase = $"sTipoExp = '{filtroBase.Replace("'", "''")}'";
            Inicializar();
        }

        public void CargarDatosExpediente(ContextoUsu contexto, int inumexp, int iyear, DateTime? dfechaact = null, int linea = -1)
        {
            AsignarContexto(contexto);
            _inumexp = inumexp;
            _iyear = iyear;
            _dfechaact = dfechaact;
            _linea = linea;
            // Passing a date gives Actuacion mode (segexprelexp links of that actuación); without
            // one the list shows expedientes related to the expediente itself.
            _modo = dfechaact.HasValue ? ModoCarga.Actuacion : ModoCarga.Expediente;
            Inicializar();
        }

        /// <summary>
        /// Carga las filas de segexprelexp que llegan de fuera (copia de otra actuación) como
        /// expedientes de la lista.
        /// </summary>
        public new void CargarDatosExternos(DataTable datos)
        {
            // Only the related number and year are read from the incoming rows; AñadirExpediente
            // looks up the rest and skips duplicates, so the result has the grid's own columns.
            DataTable tablaExp = CrearTablaVacia();
            foreach (DataRow fila in datos.Rows)
                AñadirExpediente(tablaExp, Convert.ToInt32(fila["inumexprel"]), Convert.ToInt32(fila["iyearrel"]));
            // Because this method is declared new, the conversion runs only when called through
            // this type; the base receives the already converted table.
            base.CargarDatosExternos(tablaExp);
        }

        public DataTable obtenerCopiaDatos()
        {
            DataTable dtaux = null;
            if (tabla != null)
            {
                // Clone copies only the schema; ImportRow then copies each row with its values and
                // row state. The result is detached from the grid's table, or null when no table
                // has been loaded.
                dtaux = tabla.Clone();
                foreach (DataRow row in tabla.Rows)
                    dtaux.ImportRow(row);
            }
            return dtaux;
        }

        /// <summary>
        /// Deja en segexprelexp los expedientes de la lista para la actuación dada. Con copia, la
        /// actuación se crea también en cada expediente relacionado.
        /// </summary>
        public void grabarCambiosRelacionSegexprelexp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea, segexp copia)
        {
            // Without a loaded table, the existing links are left untouched.
            if (tabla == null) return;

            // All links of the actuación are removed first and then re-created from the current
            // rows, so the list on screen becomes the whole set and rows removed from the grid
            // disappear.
            ServicioHistorial.desasociarExpedientesSegExpRelExp(instancia, numEmpresa, inumexp, iyear, fecha, linea);
            foreach (DataRow fila in tabla.Rows)
            {
                int inumexprel = Convert.ToInt32(fila["inumexp"]);
                int iyearrel = Convert.ToInt32(fila["iyear"]);
                ServicioHistorial.asociarExpedienteSegExpRelExp(instancia, numEmpresa, inumexp, iyear, fecha, linea, inumexprel, iyearrel);

                // The same copia object is reused: its number and year are overwritten for each
                // related expediente before each create call, so after the loop it holds the last
                // row's keys.
                if (copia != null)
                {
                    copia.inumexp = inumexprel;
                    copia.iyear = iyearrel;
                    ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, copia);
                }
            }
        }

        /// <summary>
        /// Abre la selección de expedientes (los del cliente cuando se da) y devuelve los elegidos
        /// como {número, año}; vacía si se cancela.
        /// </summary>
        public static List<int[]> SeleccionarExpedientes(ContextoUsu contexto, AdjuntosAuxiliar.TipoAdjunto tipo, clientes cliente)
        {
            // The selector is limited to the client only when tipo is Expediente and a client is
            // given; otherwise -1 is passed as the client code.
            int icodcli = (tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente && cliente != null) ? cliente.icodcli : -1;
            using (frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, icodcli, false, false))
            {
                frm.seleccionMultiple = true;
                // Cancelling and a null selection both return an empty list, so callers only need
                // to check Count.
                if (frm.ShowDialog() != DialogResult.OK || frm.expedientesSeleccionados == null)
                    return new List<int[]>();
                return frm.expedientesSeleccionados;
            }
        }

        #endregion

        #region Funciones privadas

        private void AsignarContexto(ContextoUsu contexto)
        {
            // Fills the base-class fields that every service call in this panel reads; it must run
            // before Inicializar.
            bco = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _configuracion = contexto.configuracion;
            _operador = contexto.operador;
        }

        private void Inicializar()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The number and year columns carry the keys that EliminarElemento and
            // ModificarElemento read back from the selected row.
            columnas.Add(new ColumnaGridNumero("", "inumexp", 50, false));
            columnas.Add(new ColumnaGridNumero("", "iyear", 50, false));
            columnas.Add(new ColumnaGridTexto("Expediente", "expediente", 80));
            columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 250));
            columnas.Add(new ColumnaGridTexto("Cliente", "snombrecli", 150));
            columnas.Add(new ColumnaGridTexto("Tipo", "sTipoExp", 100));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 80));
            columnas.Add(new ColumnaGridFecha("Fecha Alta", "dfechaalta", 70, true));

            // The column names must match those built by CrearTablaVacia, because in Actuacion
            // mode and for external data the grid shows tables built here.
            CrearRejilla(columnas, @"Comun\Expedientes\ExpedientesRelacionados", "descripcion");
            CargarTabla(true);
        }

        protected override DataTable CargarDatos()
        {
            switch (_modo)
            {
                case ModoCarga.Cliente:
                    return ServicioExpedientes.obtenerExpedientesCliente(_instancia, _numEmpresa, _icod);
                case ModoCarga.Expediente:
                    return ServicioExpedientes.obtenerExpedientesRelacionados(_instancia, _numEmpresa, _inumexp, _iyear);
                case ModoCarga.Actuacion:
                    // A negative line leaves nothing to query, so an empty table with the grid's
                    // columns is returned.
                    if (_linea < 0) return CrearTablaVacia();
                    return ServicioHistorial.obtenerExpedientesSegExpRelExp(_instancia, _numEmpresa, _inumexp, _iyear, _dfechaact.Value, _linea);
                default:
                    return CargarDatosFicha();
            }
        }

        private DataTable CargarDatosFicha()
        {
            // Codes below 1 never reach a service; the empty table still has the grid's columns.
            if (_icod < 1) return CrearTablaVacia();
            switch (_tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                    return ServicioExpedientes.obtenerExpedientesCliente(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                    return ServicioContactos.obtenerExpedientesDeContacto(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                    return ServicioContrarios.obtenerExpedientesContrario(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Procurador:
                    return ServicioProcuradores.obtenerExpedientesProcurador(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                    return ServicioColaboradores.obtenerExpedientesColaborador(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.juzgados:
                    return ServicioJuzgados.obtenerExpedientesJuzgado(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Abogado:
                    return FactoriaDAOs.AbogadosDAO.obtenerExpedientesAbogado(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                    return FactoriaDAOs.BancosDAO.obtenerExpedientesBanco(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Perito:
                    return FactoriaDAOs.FicherosPersonalesDAO.obtenerExpedientesPerito(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                    return FactoriaDAOs.OrganismosDAO.obtenerExpedientesOrganismo(_instancia, _numEmpresa, _icod);
                case AdjuntosAuxiliar.TipoAdjunto.Colitigante:
                    return FactoriaDAOs.ColitigantesDAO.obtenerExpedientesColitigante(_instancia, _numEmpresa, _icod, "");
                // Types not listed, including Ninguno, show an empty list.
                default:
                    return CrearTablaVacia();
            }
        }

        private DataTable CrearTablaVacia()
        {
            // Schema matching the grid columns. It is used whenever nothing can be loaded, and as
            // the target for expedientes added in memory.
            DataTable t = new DataTable();
            t.Columns.Add("inumexp", typeof(int));
            t.Columns.Add("iyear", typeof(int));
            t.Columns.Add("expediente", typeof(string));
            t.Columns.Add("descripcion", typeof(string));
            t.Columns.Add("snombrecli", typeof(string));
            t.Columns.Add("sTipoExp", typeof(string));
            t.Columns.Add("estado", typeof(string));
            t.Columns.Add("dfechaalta", typeof(DateTime));
            return t;
        }

        private void AñadirExpediente(DataTable destino, int inumexp, int iyear)
        {
            // A number and year already present are skipped, so selecting the same expediente
            // twice adds only one row.
            if (destino.AsEnumerable().Any(r => Convert.ToInt32(r["inumexp"]) == inumexp && Convert.ToInt32(r["iyear"]) == iyear))
                return;
            DataRow fila = destino.NewRow();
            fila["inumexp"] = inumexp;
            fila["iyear"] = iyear;
            // Only expediente and descripcion are looked up; client, type, state and alta date
            // stay empty for rows added this way.
            fila["expediente"] = Convert.ToString(ServicioExpedientes.obtenerExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear, "expediente"));
            fila["descripcion"] = Convert.ToString(ServicioExpedientes.obtenerExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear, "descripcion"));
            destino.Rows.Add(fila);
        }

        /// <summary>
        /// Only the two expediente-based modes let the user add or remove rows.
        /// </summary>
        private bool EsEditable => _modo == ModoCarga.Expediente || _modo == ModoCarga.Actuacion;

        #endregion

        #region Acciones Barra Botones

        protected override void Altas()
        {
            if (!EsEditable)
            {
                // In Ficha mode adding does nothing; in Cliente mode it creates a new expediente
                // instead of linking an existing one.
                if (_modo != ModoCarga.Cliente) return;
                // The event fires before the permission check, so it is raised even when the user
                // is then refused.
                GuardarDatosFichaEventHandler?.Invoke(this, EventArgs.Empty);
                // Only a value of 0 refuses; a null value does not equal 0 and is let through.
                if ((int?)_operador.AltaExp == 0)
                {
                    MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción.");
                    return;
                }
                using (Formularios.frmAltaExpediente frm = new Formularios.frmAltaExpediente(bco, _configuracion, _operador, true, null, _icod))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                        CargarTabla(true);
                }
                return;
            }

            // With no client given, SeleccionarExpedientes passes -1 as the client code.
            List<int[]> seleccionados = SeleccionarExpedientes(bco, AdjuntosAuxiliar.TipoAdjunto.Expediente, null);
            if (seleccionados.Count == 0) return;

            if (_modo == ModoCarga.Expediente)
            {
                // The current expediente is skipped so it is never linked to itself; each link is
                // saved at once, and the grid is reloaded a single time after the loop.
                foreach (int[] exp in seleccionados)
                    if (!(exp[0] == _inumexp && exp[1] == _iyear))
                        ServicioExpedientes.asociarExpedientes(_instancia, _numEmpresa, _inumexp, _iyear, exp[0], exp[1]);
                CargarTabla(true);
            }
            else
            {
                // Actuacion mode: the selection is only added to the in-memory table, and
                // grabarCambiosRelacionSegexprelexp saves it later.
                if (tabla == null) tabla = CrearTablaVacia();
                foreach (int[] exp in seleccionados)
                    AñadirExpediente(tabla, exp[0], exp[1]);
                // Calls the base method directly, because this class's CargarDatosExternos reads
                // inumexprel/iyearrel columns that this table does not have.
                base.CargarDatosExternos(tabla);
            }
        }

        protected override void EliminarElemento()
        {
            DataRowView fila = GetFilaSeleccionada();
            // Does nothing without a selected row or outside the editable modes.
            if (fila == null || !EsEditable) return;

            int inumexp = Convert.ToInt32(fila["inumexp"]);
            int iyear = Convert.ToInt32(fila["iyear"]);
            if (_modo == ModoCarga.Expediente)
            {
                ServicioExpedientes.desasociarExpedientes(_instancia, _numEmpresa, _inumexp, _iyear, inumexp, iyear);
                CargarTabla(true);
            }
            else
            {
                // In Actuacion mode the row leaves only the table. Delete followed by
                // AcceptChanges removes it from tabla.Rows, so the later save, which walks those
                // rows, no longer sees it.
                fila.Row.Delete();
                tabla.AcceptChanges();
            }
        }

        protected override void ModificarElemento()
        {
            DataRowView fila = GetFilaSeleccionada();
            if (fila == null) return;
            // Opens the selected expediente in every mode, including the read-only ones.
            AbrirFichasNet.abrirFichaExpediente(bco, Convert.ToInt32(fila["inumexp"]), Convert.ToInt32(fila["iyear"]), null, null);
        }

        #endregion
    }
}
