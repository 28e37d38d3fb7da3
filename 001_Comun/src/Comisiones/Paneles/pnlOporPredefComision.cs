/*
 * Lists the predefined items linked to one commission type (idComisionTipo), where the kind of
 * item (products, treatments or predefined actuations) comes from TipoElemento. TipoElemento must
 * be set before the first CargarDatos call, because the grid is built only once and its key
 * column, name column and saved-layout key all depend on it. Loading, adding and deleting each
 * branch on TipoElemento to the matching service calls. Adding opens a selection dialog limited by
 * a filter of what the client icodcli can do, and every add or delete reloads the table with a
 * forced refresh. Editing is disabled.
 */
using Comun.Auxiliar;
using Comun.Odontograma;
using Comun.Odontograma.Auxiliar;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Servicios.ServicioComisiones;
using Modelo.Servicios.ServicioHistorial;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioComisiones.ServicioComisiones;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Comun.Comisiones.Paneles
{
    using static Modelo.Factorias.Servicios;
    public class pnlOporPredefComision : MNElementList
    {
        #region Atributos privados 

        /// <summary>
        /// These three are filled by ConfigurarCamposSegunTipo and stay null for any TipoElemento
        /// value other than the three handled kinds.
        /// </summary>
        private string CLAVE;
        private string NOMBRE;
        private string COLUMNA;

        private ContextoUsu contexto;
        private int idComisionTipo;
        private int icodcli;

        /// <summary>
        /// Set once the grid has been created, so later CargarDatos calls only update the context
        /// and ids.
        /// </summary>
        private bool iniciado = false;

        /// <summary>
        /// Created on the first treatment add and reused by every later one.
        /// </summary>
        private SesionOdontograma sesion = null;

        #endregion

        #region Propiedades

        /// <summary>
        /// Changing this after the grid has been built does not rebuild its columns; loading and
        /// adding will use the new kind but the old key column.
        /// </summary>
        public TipoElementoComision TipoElemento { get; set; }

        #endregion

        #region Constructores

        public pnlOporPredefComision()
        {
            InitializeComponent();
            HabilitarEdicion = false;
            MostrarFiltros = EMostrarFiltros.Nunca;
            // The edit button is hidden, which matches the empty ModificarElemento.
            MostrarBotonModificar = false;
            MostrarBotonesAsociar = false;
            _ignorarValidacionPKs = true;
        }
        #endregion

        #region Métodos públicos

        public void CargarDatos(ContextoUsu contexto, int idComisionTipo, int icodcli)
        {
            this.contexto = contexto;
            this.idComisionTipo = idComisionTipo;
            this.icodcli = icodcli;

            // Only builds the grid; this method does not trigger a table load itself.
            CrearRejilla();

            iniciado = true;
        }

        #endregion

        #region Métodos privados

        private void ConfigurarCamposSegunTipo()
        {
            // There is no default branch, so any other value leaves CLAVE, NOMBRE and COLUMNA
            // unset.
            switch (TipoElemento)
            {
                case TipoElementoComision.Producto:
                    CLAVE = "icodproducto";
                    NOMBRE = "nombre";
                    COLUMNA = "Oportunidad Predefinida";
                    break;
                case TipoElementoComision.Tratamiento:
                    CLAVE = "id";
                    NOMBRE = "descripcion";
                    COLUMNA = "Tratamiento Predefinido";
                    break;
                case TipoElementoComision.ActuacionPredef:
                    CLAVE = "codigo";
                    NOMBRE = "descripcion";
                    COLUMNA = "Actuación Predefinida";
                    break;
            }
        }

        private void CrearRejilla()
        {
            if (iniciado)
                return;

            ConfigurarCamposSegunTipo();

            // The numeric value of the kind is appended so each kind keeps its own saved grid
            // layout; for example, a value of 2 gives "Comun\Oportunidades\PredefComision2".
            string claveConfigGrid = @"Comun\Oportunidades\PredefComision" + ((short)TipoElemento).ToString();

            List<IColumnaGrid> listaColumnas = new List<IColumnaGrid>();

            listaColumnas.Add(new ColumnaGridTexto("", CLAVE, 10, false));
            listaColumnas.Add(new ColumnaGridTexto(COLUMNA, NOMBRE, 300));      

            CrearRejilla(listaColumnas, claveConfigGrid, NOMBRE, true, DataGridViewAutoSizeColumnsMode.None);
        }

        protected override DataTable CargarDatos()
        {
            // Returns null for any kind other than the three handled ones.
            if (TipoElemento == TipoElementoComision.Producto)
                return Modelo.Factorias.Servicios.ServicioComisiones.ObtenerOporPredefDeComisionTipo(contexto, idComisionTipo);
            else if (TipoElemento == TipoElementoComision.Tratamiento)
                return Modelo.Factorias.Servicios.ServicioComisiones.ObtenerTratamientosPredefDeComisionTipo(contexto, idComisionTipo);
            else if (TipoElemento == TipoElementoComision.ActuacionPredef)
                return Modelo.Factorias.Servicios.ServicioComisiones.ObtenerActuPredefDeComisionTipo(contexto, idComisionTipo);
            else
                return null;
        }

        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            // The selection is captured before the reload replaces the rows.
            var idSeleccionado = IdSeleccionado();

            try
            {
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            if (mantenerSeleccion && idSeleccionado != -1)
                SetFilaSeleccionada(CLAVE, idSeleccionado);
        }

        private int IdSeleccionado()
        {
            // Returns -1 when no row is selected; CLAVE must already be set by CrearRejilla.
            return getElementoGrid<int>(CLAVE, -1);
        }

        protected override void Altas()
        {
            if (TipoElemento == TipoElementoComision.Producto)
                AltaProducto();
            else if (TipoElemento == TipoElementoComision.Tratamiento)
                AltaTratamiento();
            else if (TipoElemento == TipoElementoComision.ActuacionPredef)
                AltaActuPredef();
        }

        private void AltaProducto()
        {          
            // Obtenemos el filtro de los productos que puede hacer el cliente
            var filtroProductos = Modelo.Factorias.Servicios.ServicioComisiones.ObtenerFiltroProductosCliente(contexto, icodcli);
            using (var frmListaPresupuestosOpor = new frmSeleccionItemPredefinido(contexto, false, TipoOportunidad.Oportunidad, false))
            {
                // Limits the selectable products to those allowed by the client's filter.
                frmListaPresupuestosOpor.FiltroProductos = filtroProductos;
                if (frmListaPresupuestosOpor.ShowDialog() == DialogResult.OK)
                {
                    // Podríamos utilizar el RowItemSeleccionado de la propiedad, pero podemos pulsar el sí en un mensaje tipo: “¿Desea seleccionar el siguiente producto?”.
                    foreach (DataRow rowProducto in frmListaPresupuestosOpor.RowItemsSeleccionados)
                    {
                        // Reads the product id from the dialog's row using CLAVE, which is
                        // "icodproducto" for products, so the row must contain that column.
                        var icodproducto = Convert.ToInt32(rowProducto[CLAVE]);
                        Modelo.Factorias.Servicios.ServicioComisiones.CrearOporPredefDeComisionTipo(contexto, idComisionTipo, icodproducto);
                    }
                    // The table is reloaded once, after all the inserts.
                    CargarTabla(true, false);
                }
            }
        }

        private void AltaTratamiento()
        {
            // Inicializamos la sesión el odontograma
            ObtenerSesionOdontograma();
            // Obtenemos el filtro de los tratamientos que puede hacer el cliente
            var filtroTratamientos = Modelo.Factorias.Servicios.ServicioComisiones.ObtenerFiltroTratamientosCliente(contexto, icodcli);
            // The odontogram session is required by this dialog, which is why it is created just
            // before.
            using (var frmSelPredef = new frmSeleccionarPredefinida(contexto, sesion))
            {
                frmSelPredef.FiltroExterno = filtroTratamientos;
                if (frmSelPredef.ShowDialog() == DialogResult.OK)
                {
                    // Only one predefined treatment is linked per dialog.
                    var idPredefinida = frmSelPredef.Predefinida.id;
                    Modelo.Factorias.Servicios.ServicioComisiones.CrearTratamientoPredefDeComisionTipo(contexto, idComisionTipo, idPredefinida);
                    CargarTabla(true, false);
                }
            }
        }

        private void AltaActuPredef()
        {
            // Obtenemos el filtro de las actuaciones que puede hacer el cliente
            var filtroActuaciones = Modelo.Factorias.Servicios.ServicioComisiones.ObtenerFiltroActuaciCliente(contexto, icodcli);
            using (var formActuacionesPredefinidas = new frmActuacionesPredefinidas(contexto, null, false, false, true, TipoListaActuaciones.General, "", false))
            {
                formActuacionesPredefinidas.FiltroExterno = filtroActuaciones;
                if (formActuacionesPredefinidas.ShowDialog() == DialogResult.OK)
                {
                    // Each selected actuation is linked by its codigo, one service call per
                    // actuation.
                    foreach (var actuacion in formActuacionesPredefinidas.obtenerActuacionesSeleccionadas())
                        Modelo.Factorias.Servicios.ServicioComisiones.CrearActuPredefDeComisionTipo(contexto, idComisionTipo, actuacion.codigo);
                    CargarTabla(true, false);
                }
            }
        }

        private void ObtenerSesionOdontograma()
        {
            if (sesion == null)
            {
                // Casts the context to ContextoCom; if contexto is any other type, this throws an
                // InvalidCastException.
                Config conf = new Config(((ContextoCom)contexto).instancia, contexto.numEmpresa, contexto.Codusu);
                sesion = new SesionOdontograma(contexto.configuracion, contexto.operador, conf, Modelo.Odontogramas.Enums.ModuloOdontologico.Comisiones, 0, 0, Modelo.Servicios.ServicioOdontogramas.TipoHistorialOdont.Anterior, 0, false);
            }
        }

        protected override void EliminarElemento()
        {
            var idSeleccionado = IdSeleccionado();

            // Deletes the link between this commission type and the selected item; for any other
            // kind nothing is deleted, but the table is still reloaded.
            if (TipoElemento == TipoElementoComision.Producto)
                Modelo.Factorias.Servicios.ServicioComisiones.BorrarOporPredefDeComisionTipo(contexto, idComisionTipo, idSeleccionado);
            else if (TipoElemento == TipoElementoComision.Tratamiento)
                Modelo.Factorias.Servicios.ServicioComisiones.BorrarTratamientoPredefDeComisionTipo(contexto, idComisionTipo, idSeleccionado);
            else if (TipoElemento == TipoElementoComision.ActuacionPredef)
                Modelo.Factorias.Servicios.ServicioComisiones.BorrarActuPredefDeComisionTipo(contexto, idComisionTipo, idSeleccionado);

            CargarTabla(true, false);
        }

        protected override void ModificarElemento()
        {
            // No hace nada, ya que no hay nada que modificar. 
        }

        #endregion
        #region Componentes

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
