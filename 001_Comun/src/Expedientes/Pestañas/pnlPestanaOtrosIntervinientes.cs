/*
 * Shows and edits the people and records linked either to a case, keyed by inumexp and iyear, or
 * to an opportunity, keyed by icodopor. A CargarDatos overload picks the relation and key and
 * stores the context in bco. It then builds the grid once, and the base list asks the
 * parameterless CargarDatos for its DataTable. The button overrides add links through a selection
 * dialog, remove a link, mark one as principal, or open the linked record's editor by its kind. An
 * edited Rol cell is written back after the grid's end-edit event. One of the public CargarDatos
 * overloads must run before any grid load or action, because these paths read bco and the nullable
 * keys with .Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Contactos;
using Comun.Expedientes.Auxiliar;
using Comun.Juridico;
using Comun.Vehiculos;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Clientes;
using RelacionInterviniente = Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes.RelacionInterviniente;
using TipoInterviniente = Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes.TipoInterviniente;
using TipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestanaOtrosIntervinientes : MNElementList
    {
        /// <summary>
        /// Name of the link's key column, used as PK_UNO, to read the selected row and to reselect
        /// a row after a reload.
        /// </summary>
        private const string campoClave = "id";

        /// <summary>
        /// Stops the columns from being built again. The Rol combo is filtered by the TipoRelacion
        /// in force on the first call, so later calls with another relation keep those first
        /// choices.
        /// </summary>
        private bool rejillaIniciada = false;
        /// <summary>
        /// Only the keys of the current relation are set. Calling the other overload does not clear
        /// them, so TipoRelacion alone decides which keys are read.
        /// </summary>
        private int? inumexp;
        private int? iyear;
        private int? icodopor;

        // Parámetros para saber a qué vamos a asociar el interviniente
        public RelacionInterviniente TipoRelacion { get; set; }

        private IContainer components = null;

        /// <summary>
        /// All editing starts off. The case overload later turns on PermiteModificar, and the
        /// opportunity overload leaves it off.
        /// </summary>
        public pnlPestanaOtrosIntervinientes()
        {
            InitializeComponent();

            // CAMPO CLAVE
            PK_UNO = campoClave;
            MostrarBotonesAsociar = false;
            PermiteModificar = false;
            MostrarBotonModificar = false;

            this.HabilitarEdicion = false;
            this.MostrarBotonPrincipal = true;
            _ignorarValidacionPKs = true;
        }

        /// <summary>
        /// forzarRecarga asks for a reload right away, for example when the panel is reused for
        /// another case. Without it, this method requests no reload.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, bool forzarRecarga = false)
        {
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.TipoRelacion = RelacionInterviniente.Expediente;
            this.PermiteModificar = true; // Siempre se puede modificar el Rol

            CargarIntervinientes(contexto);

            if (forzarRecarga) CargarTabla(true);
        }

        /// <summary>
        /// Unlike the case overload, this one never reloads the table itself and leaves
        /// PermiteModificar as it was.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodopor)
        {
            this.icodopor = icodopor;
            this.TipoRelacion = RelacionInterviniente.Oportunidad;
            CargarIntervinientes(contexto);
        }

        private void CargarIntervinientes(ContextoUsu contexto)
        {
            bco = contexto;

            CrearRejilla();
        }

        /// <summary>
        /// TipoRelacion must already be set, because its name filters the Rol combo values. Both
        /// public overloads set it before calling here.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaIniciada) return;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridTexto("", campoClave, 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 150));

            FormulariosValoresCombo comboRol = new FormulariosValoresCombo(((ContextoCom)bco).instancia, bco.numEmpresa, "rolInterviniente", TipoRelacion.ToString(), false);
            columnas.Add(new ColumnaGridComboBox("Rol", "rol", 150, true, 50, comboRol.parametrosBBDD));

            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono1", 50));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 50));
            columnas.Add(new ColumnaGridTexto("Correo electrónico", "email", 100));
            columnas.Add(new ColumnaGridTexto("Tipo Fichero", "relacion", 100));
            // Only rows whose principal value is true get the image, so other values show an empty
            // cell.
            columnas.Add(new ColumnaGridImagen("Principal", "principal", 50, new Dictionary<dynamic, Image> { { true, Comun.Properties.Resources.importante } }));

            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(((ContextoCom)bco).instancia, bco.numEmpresa), "nif", 50, false));
            columnas.Add(new ColumnaGridTexto("Dirección", "direccion", 100, false));
            columnas.Add(new ColumnaGridTexto("C. Postal", "codpostal", 50, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 100, false));
            columnas.Add(new ColumnaGridTexto("País", "pais", 100, false));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 100, false));
            columnas.Add(new ColumnaGridFecha("F.Nacimiento", "fnacimiento", false));
            // The hidden codigo and tipointerviniente columns feed CodigoSeleccionado and
            // TipoIntervSeleccionado, which ModificarElemento uses to open the right editor.
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            columnas.Add(new ColumnaGridTexto("", "tipointerviniente", 10, false));

            CrearRejilla(columnas, "Comun\\Expedientes\\pnlIntervinientes", "nombre");
            rejillaIniciada = true;
        }

        /// <summary>
        /// The base list calls this to fetch rows. Any relation other than case or opportunity
        /// gives null.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            if (TipoRelacion == RelacionInterviniente.Expediente) // Expediente
                return ServicioIntervinientes.ObtenerIntervinientes(bco, inumexp.Value, iyear.Value);
            else if (TipoRelacion == RelacionInterviniente.Oportunidad)
                return ServicioIntervinientes.ObtenerIntervinientes(bco, icodopor.Value);
            else
                return null;
        }

        /// <summary>
        /// The selected id is read before the reload, since the reload replaces the rows. For
        /// example, id 42 is reselected afterwards only when mantenerSeleccion is true and 42 is
        /// not -1.
        /// </summary>
        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            int idSeleccionado = IdSeleccionado();

            try
            {
                // The finally block resets GridRefreshing even if the base load throws.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            if (mantenerSeleccion && idSeleccionado != -1)
                SetFilaSeleccionada(campoClave, idSeleccionado);
        }

        /// <summary>
        /// Gives -1 when no row is selected, and the callers treat that as "nothing to do".
        /// </summary>
        private int IdSeleccionado()
        {
            return getElementoGrid<int>(campoClave, -1);
        }

        private int CodigoSeleccionado()
        {
            return getElementoGrid<int>("codigo", -1);
        }

        private int TipoIntervSeleccionado()
        {
            return getElementoGrid<int>("tipointerviniente", -1);
        }

        #region EVENTOS CLICK DE BOTONES
        /// <summary>
        /// Nothing happens unless the dialog returns OK. Every chosen code gets one link row, all
        /// with the single type picked in the dialog. The table is reloaded once after all the
        /// inserts.
        /// </summary>
        protected override void Altas()
        {
            using (frmSeleccionarInterviniente f = new frmSeleccionarInterviniente(bco))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    foreach (var codigo in f.Seleccion)
                    {
                        if (TipoRelacion == RelacionInterviniente.Expediente)
                        {
                            expIntervinientes expInterv = new Modelo.Entidades.expIntervinientes();
                            expInterv.inumexp = inumexp.Value;
                            expInterv.iyear = iyear.Value;
                            expInterv.tipo = (int)f.TipoSeleccionado;
                            expInterv.codigo = codigo;
                            ServicioIntervinientes.CrearInterviniente(bco, expInterv);
                        }
                        else if (TipoRelacion == RelacionInterviniente.Oportunidad)
                        {
                            oporIntervinientes oporInterv = new Modelo.Entidades.oporIntervinientes();
                            oporInterv.icodopor = icodopor.Value;
                            oporInterv.tipo = (int)f.TipoSeleccionado;
                            oporInterv.codigo = codigo;
                            ServicioIntervinientes.CrearInterviniente(bco, oporInterv);
                        }
                    }

                    CargarTabla(true);
                }
            }
        }

        /// <summary>
        /// Ids below 1 are ignored. This method requests no reload itself.
        /// </summary>
        protected override void EliminarElemento()
        {
            int id = IdSeleccionado();

            if (id < 1) return;

            ServicioIntervinientes.QuitarInterviente(bco, TipoRelacion, id);
        }

        /// <summary>
        /// The reload keeps the selection, so the row just made principal stays selected after its
        /// image moves.
        /// </summary>
        protected override void Principal()
        {
            int id = IdSeleccionado();

            if (id < 1) return;

            if (TipoRelacion == RelacionInterviniente.Expediente)
                ServicioIntervinientes.HacerPrincipalDeExpediente(bco, inumexp.Value, iyear.Value, id);
            else if (TipoRelacion == RelacionInterviniente.Oportunidad)
                ServicioIntervinientes.HacerPrincipalDeOportunidad(bco, icodopor.Value, id);

            CargarTabla(true, true);
        }

        /// <summary>
        /// Only changes to the rol column are saved. The link's id from campoClave is sent, not the
        /// linked record's codigo, so the service updates the link row.
        /// </summary>
        private void ActualizarRolInterviniente(int rowIndex, int colIndex)
        {
            DataRowView fila = GetFila(rowIndex);

            if (fila == null) return;

            string campo = GetNombreColumna(colIndex);

            if (campo == "rol")
            {
                int codigo = getElementoGrid<int>(campoClave, rowIndex);
                string valor = getElementoGrid<string>(campo, rowIndex);

                ServicioIntervinientes.ActualizarRolInterviniente(bco, TipoRelacion, codigo, valor);
            }
        }

        /// <summary>
        /// Uses codigo, the linked record's own code, rather than the link id, because the editors
        /// open the record itself. With no selection codigo is -1 and the method returns.
        /// </summary>
        protected override void ModificarElemento()
        {
            int id = CodigoSeleccionado();
            int tipo = TipoIntervSeleccionado();
            TipoInterviniente tipointervSeleccionado = (TipoInterviniente)tipo;

            if (id < 0)
                return;

            switch (tipointervSeleccionado)
            {
                // All these kinds open the client record editor.
                case TipoInterviniente.Cliente:
                case TipoInterviniente.Trabajador:
                case TipoInterviniente.Potencial:
                case TipoInterviniente.Tercero:
                case TipoInterviniente.Paciente:
                case TipoInterviniente.Alumno:
                case TipoInterviniente.Compania:
                case TipoInterviniente.Mascota:
                case TipoInterviniente.Mutua:
                case TipoInterviniente.Proveedor:
                case TipoInterviniente.Voluntario:
                case TipoInterviniente.Financiera:
                    // Client kinds all open the client record. The callback reloads
                    // the grid so edited contact data shows.
                    Comun.Auxiliar.AbrirFichasNet.abrirFichaCliente(bco, id, null, null, (object s, clientes cliente) => CargarTabla(true));
                    break;
                default:
                    // The file type is worked out for every kind in this branch, but only the
                    // legal-record editor below uses it.
                    TipoFichero tipofic = devolverEquivalenciaTipoFic(tipointervSeleccionado);

                    // Vehicle and accounting-contact edits open modal editors that, unlike the
                    // client branch, do not reload the grid afterwards.
                    if ((int)tipointervSeleccionado == (int)TipoInterviniente.FicheroPersonalizado4)
                    {
                        frmEditarVehiculo frm = new frmEditarVehiculo(bco, id);
                        frm.ShowDialog(this);
                    }
                    else if ((int)tipointervSeleccionado == (int)TipoInterviniente.FicheroContabilidad)
                    {
                        // The contact is looked up with the base panel's _instancia and
                        // _numEmpresa before its editor opens.
                        Modelo.Entidades.contacto con = Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(_instancia, _numEmpresa, id, true);
                        frmEditarContacto frm = new frmEditarContacto(bco, con);
                        frm.ShowDialog(this);
                    }
                    else
                    {
                        using (frmEditarJuridico f = new frmEditarJuridico(bco, tipofic, id))
                        {
                            f.ShowDialog(this);
                        }
                    }
                    break;
            }
        }

        private TipoFichero devolverEquivalenciaTipoFic(TipoInterviniente tipointerv)
        {
            // Kinds with no file type fall back to Fisico.
            return Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes.TipoFicheroPorTipoInterviniente(tipointerv) ?? TipoFichero.Fisico;
        }

        protected override void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // BeginInvoke posts the update, so it runs after the grid has finished handling
            // end-edit and the cell holds its committed value.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                ActualizarRolInterviniente(e.RowIndex, e.ColumnIndex);
            }));
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose. The base class then releases its
            // own resources in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
