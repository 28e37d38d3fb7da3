using Comun;
using Comun.Auxiliar;
using Comun.Comisiones.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Conversores;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Entidades.KeyManager;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComisiones;
using Modelo.Servicios.ServicioComun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Comisiones.Auxiliar {
    /// <summary>
    /// Singleton. contexto is captured from AppContext once, when the instance is created, while
    /// _instancia, _numEmpresa and _operador are read from AppContext on every access.
    /// </summary>
    public class AuxComisiones {

        #region Constantes

        private const string REG_COMBO_SEL_FICHA = "SelComboFichaComisiones";
        private const string TEXTO_CONFIRMAR_TRASPASAR = "Este cliente tiene comisionistas asociados. ¿Deseas vincular a los comisionistas con este expediente? ";

        #endregion

        #region Propiedades

        /// <summary>
        /// Toma del AppContext
        /// </summary>
        private string _instancia {
            get {
                return AppContext.AppContext.instancia;
            }
        }

        /// <summary>
        /// Toma del AppContext
        /// </summary>
        private int _numEmpresa {
            get {
                return AppContext.AppContext.numEmpresa;
            }
        }

        /// <summary>
        /// Toma del AppContext
        /// </summary>
        private Operador _operador {
            get {
                return AppContext.AppContext.operador;
            }
        }

        private Modelo.Servicios.ServicioComun.ServicioComun SvcComun {
            get {
                return Modelo.Factorias.Servicios.ServicioComun;
            }
        }

        private Modelo.Servicios.ServicioClientes.ServicioClientes SvcClientes {
            get {
                return Modelo.Factorias.Servicios.ServicioClientes;
            }
        }

        private Modelo.Servicios.ServicioComisiones.ServicioComisiones SvcComisiones {
            get {
                return Modelo.Factorias.Servicios.ServicioComisiones;
            }
        }

        /// <summary>
        /// Tipos de cliente permitidos en las comisiones
        /// </summary>
        /// <returns></returns>
        public static List<tipoCliente> ClientesPermitidosComisiones {
            // Every tipoCliente value except Proveedor, so a new enum member is included
            // automatically.
            get {
                return ((tipoCliente[]) Enum.GetValues(typeof(tipoCliente))) //Todos los tipos de clientes posibles. No introducir particulares ni empresas ni proveedores
                        .Except(new List<tipoCliente>()
                                            {
                                                tipoCliente.Proveedor
                                            })
                        .ToList();
            }
        }

        #endregion

        #region Métodos: Constructor y patrón singleton

        /// <summary>
        /// Created on the first call and reused afterwards.
        /// </summary>
        public static AuxComisiones GetInstance() {
            if (_instance == null)
                _instance = new AuxComisiones();
            return _instance;
        }

        #endregion

        #region Atributos

        private ContextoUsu contexto = AppContext.AppContext.ContextoUsu;

        private List<string> tiposComision = null;

        #endregion

        #region Métodos privados: Constructor -> patrón singleton

        private AuxComisiones() {
            tiposComision = new List<string>();
        }

        #endregion

        #region Métodos: combos de tipo de comisión

        /// <summary>
        /// DropDown style lets the user type a type that is not in the list yet;
        /// RegistrarTipoComision stores it.
        /// </summary>
        public void CargarTiposComision(MNCampo cbTipoComision) {
            // Seteamos los estilos del combo
            cbTipoComision.EstiloCombo = ComboBoxStyle.DropDown;
            cbTipoComision.SoloLectura = false;

            // Cargamos los tipos de comisión

            CargarTiposComisionDS(cbTipoComision.CampoCombo);

            // Asignamos los eventos necesarios para administrar los tipos de comision
            cbTipoComision.crearContextMenu("Gestión de Estados...", gestionTiposComision);
            ((CustomizableComboBox) cbTipoComision.CampoCombo).OnAnhadirElementoCombo += gestionTiposComision;
        }

        /// <summary>
        /// The loaded list is kept in tiposComision, where RegistrarTipoComision looks for
        /// duplicates. The first item is selected only when the list is not empty.
        /// </summary>
        private void CargarTiposComisionDS(MNComboBox combo) {
            // Llenamos los estados que ya están en la base de datos
            this.tiposComision = SvcComun.obtenerComboValores(_instancia, _numEmpresa, "comision", "tipo");
            combo.Items.Clear();
            combo.AsignarDataSource(tiposComision);
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
        }

        public void SetDataSourceCombo<T>(MNComboBox combo) where T : struct, IConvertible {
            // Keys are the enum descriptions, so two members with the same description make
            // ToDictionary throw ArgumentException.
            var dicc = Enum.GetValues(typeof(T)).Cast<Enum>().ToDictionary(x => x.ToDescription(), y => y);
            combo.ValueMember = "Value";
            combo.DisplayMember = "Key";
            combo.DataSource = new BindingSource(dicc, null);
        }

        public void SetDataSourceCombo<T>(MNComboBox combo, List<T> permitidos) where T : struct, IConvertible {
            var valoresPermitidos = permitidos.Select(z => z).Cast<Enum>().ToList();
            // Items follow the enum's declaration order, not the order of permitidos; repeated
            // values in permitidos add nothing.
            var dicc = Enum.GetValues(typeof(T)).Cast<Enum>().Where(z => valoresPermitidos.Contains(z)).ToDictionary(x => x.ToDescription(), y => y);
            combo.ValueMember = "Value";
            combo.DisplayMember = "Key";
            combo.DataSource = new BindingSource(dicc, null);
        }

        public void RegistrarTipoComision(MNCampo cbTipoComision) {
            // Blank text is ignored, and a text already in the loaded list is not stored again.
            // The comparison is case-sensitive, so "Venta" and "venta" count as different types.
            if (!string.IsNullOrWhiteSpace(cbTipoComision.Text) && !tiposComision.Contains(cbTipoComision.Text)) {
                combovaloresusu cvu = new combovaloresusu() {
                    tabla = "comision",
                    campo = "tipo",
                    valor = cbTipoComision.Text
                };
                SvcComun.crearComboValoresUsu(_instancia, _numEmpresa, cvu);
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Abre el frm de selección de ficha de clientes sólo para agencias, delegaciones y colaboradores
        /// </summary>
        /// <returns></returns>
        public clientes SeleccionarComisionista() {
            var tiposPermitidos = ClientesPermitidosComisiones;
            frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloClientes) {
                MostrarBotonAltas = true,
                tiposClienteAOcultar = ((tipoCliente[]) Enum.GetValues(typeof(tipoCliente))).Except(tiposPermitidos).ToList(),
                seleccionMultiple = false,
                ClaveComboFiltroPerso = REG_COMBO_SEL_FICHA,
                CargarFiltroTipoCliente = true
            };

            // Returns null when the dialog is cancelled.
            if (frm.ShowDialog() == DialogResult.OK)
                return SvcClientes.buscarCliente(_instancia, _numEmpresa, frm.icodcliSeleccionado, false);
            else
                return null;
        }

        /// <summary>
        /// Comprueba si la fila dada en el diccionario tiene el campo nombre
        /// </summary>
        /// <param name="fila">Fila de datos a comprobar</param>
        /// <param name="nombre">Clave a encontrar en la fila</param>
        /// <returns></returns>
        private bool ExisteFila(DataRow fila, string nombre) {
            return fila.Table.Columns.Contains(nombre);
        }

        /// <summary>
        /// Obtiene un integer de la fila introducida mediante la clave dada
        /// </summary>
        /// <param name="fila">Fila de datos. Debe contener la clave en cuestión</param>
        /// <param name="nombre">Nombre de la clave</param>
        /// <returns></returns>
        private int? ObtenerValorInteger(DataRow fila, string nombre) {
            // Null for a missing column, DBNull (which formats as an empty string), non-numeric
            // text, zero or negative values. For example "12" gives 12, and "0" or "-3" give null.
            int salida = -1;
            if (ExisteFila(fila, nombre) && int.TryParse($"{fila[nombre]}", out salida) && salida > 0)
                return salida;
            else
                return null;
        }

        /// <summary>
        /// Obtiene el diccionario de claves para poder buscar el documento o actuación correcto 
        /// </summary>
        /// <param name="fila">Fila de datos que debe contener los campos adecuados: inumfacturarelacionado, yearfactrelacionado, subusufactrelacionado (o serie), inumexp, icodcli, iyear</param>
        /// <returns></returns>
        public Dictionary<string, object> ObtenerLlaves(DataRow fila) {
            // The result always contains origenactuacion. The invoice and case-file keys are added
            // in whole groups or not at all.
            var llaves = new Dictionary<string, object>() { { "origenactuacion", "comision" } };
            try {
                int? iNumFactura = ObtenerValorInteger(fila, "inumfacturarelacionado");
                int? iYearFactura = ObtenerValorInteger(fila, "yearfactrelacionado");
                int? iCodUsu = ExisteFila(fila, "subusufactrelacionado") && int.TryParse($"{fila["subusufactrelacionado"]}", out int codUsu) ? codUsu : (int?)null;
                string serieFactura = ExisteFila(fila, "serie") ? $"{fila["serie"]}" : null;

                int? iNumExp = ObtenerValorInteger(fila, "inumexp");
                int? iYearExp = ObtenerValorInteger(fila, "iyear");

                // Llaves para factura --> origenfactura  "F"/"C"
                if ((iNumFactura ?? -1) > 0 && (iYearFactura ?? -1) > 0 && (iCodUsu ?? -1) >= 0) {
                    llaves.Add("inumfactura", iNumFactura.Value);  // Se añade sólo si todas las claves están puestas y son >0
                    llaves.Add("yearfact", iYearFactura.Value);
                    llaves.Add("codsubusu", iCodUsu.Value);
                    llaves.Add("serie", serieFactura);
                }

                // Llaves para expediente   ->  origenactuacion "exp"
                if ((iNumExp ?? -1) > 0 && (iYearExp ?? -1) > 0) {
                    llaves.Add("inumexp", iNumExp.Value);
                    llaves.Add("iyear", iYearExp.Value);
                }

            } catch (Exception ex) {
                MessageBoxHelper.ShowInfo("Ha ocurrido un error al procesar la operación");
                LogManager.RecordMessage($@"Excepción no contemplada: {ex.ToString()}");
            }
            return llaves;
        }

        /// <summary>
        ///  Obtiene el diccionario de entidades pklantilla según las claves de la fila dada
        /// </summary>
        /// <param name="fila">Fila de datos que debe contener los campos adecuados: inumfacturarelacionado, yearfactrelacionado, subusufactrelacionado (o serie), inumexp, icodcli, iyear</param>
        /// <returns></returns>
        public Dictionary<EntidadPlantilla, Key> ObtenerEntidadesPlantilla(DataRow fila) {
            var entidadesPlantillas = new Dictionary<EntidadPlantilla, Key>();
            Comun.PlantillasCorreo.Auxiliar.AuxPlantillasCorreo.AnhadirEntidadesPlantilla(entidadesPlantillas, ModulosControl.AlmacenDatos, ObtenerLlaves(fila));
            return entidadesPlantillas;
        }

        /// <summary>
        /// Abre un nuevo mensaje con los datos seleccionadas en el gridDatos
        /// </summary>
        /// <param name="gridDatos">DataGridView que contiene el cliente y el expediente si fuera el caso en los campos "icodcli", "iyear" e "inumexp"</param>
        public void EnviarCorreo(DataGridView gridDatos, bool interno = false) {
            // Acts only when exactly one row is selected; any other selection does nothing.
            if (gridDatos.SelectedRows.Count != 1)
                return;
            var row = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;
            var dic = ObtenerLlaves(row);

            // Missing keys default to 0 for the client and -1 for the case number and year.
            int icodcli = ObtenerValorInteger(row, "icodcli") ?? 0,
                inumexp = dic.ContainsKey("inumexp") ? (int)dic["inumexp"] : -1,
                iyear = dic.ContainsKey("iyear") ? (int)dic["iyear"] : -1;

            // The internal message gets the case number when a year is present, otherwise the
            // client code.
            if (interno)
                Comun.Correo.Mensajes_Internos.AuxMensajesInternos.EnviarNuevoMensaje(iyear > 0 ? inumexp : icodcli, iyear);
            else
                AuxCorreos.EnviarCorreo(_numEmpresa, inumexp: inumexp, iyear: iyear, icodcli: icodcli);
        }

        /// <summary>
        /// Abre AuxCorreos para seleccionar plantilla y anhadir las entidades necesarias en función del contexto de las claves del diccionario
        /// </summary>
        /// <param name="gridDatos">DataGridView que contiene el cliente y el expediente si fuera el caso en los campos "icodcli", "iyear" e "inumexp"</param>
        /// <param name="tipoSel">El tipo de plantilla seleccionable. Por defecto, solo la propia de comisiones</param>
        public void EnviarCorreoConPlantilla(DataGridView gridDatos, TipoSeleccionPlantilla tipoSel = TipoSeleccionPlantilla.ModuloEspecifico) {
            DataRow selectedRow = null;
            if (gridDatos.SelectedRows.Count != 1)
                return;
            selectedRow = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;

            int icodplan = -1;
            // -1 means no template was chosen.
            icodplan = AuxCorreos.SeleccionarPlantillaCorreo(tipoSel, null, null, true);
            if (icodplan == -1)
                return;

            int icodpre = Convert.ToInt32(selectedRow["icodcli"] ?? "-1");
            var entidadesPlantilla = ObtenerEntidadesPlantilla(selectedRow);
            AuxCorreos.EnviarCorreoConPlantilla(_numEmpresa, entidadesPlantilla, icodpre, icodplan, "");
        }

        /// <summary>
        /// With completa, one row opens the full action editor, and several rows open one editor
        /// form with all selected clients and one with all selected cases. Without completa,
        /// exactly one row is required.
        /// </summary>
        public void CrearActuacion(Control sender, DataGridView gridDatos, bool completa = false) {
            DataRow row = null;
            if (completa) {
                if (gridDatos.SelectedRows.Count == 0)
                    return;
                else if (gridDatos.SelectedRows.Count == 1) {
                    row = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;
                    AuxActuaciones.CrearActuacion(sender, row);
                }
                else {
                    List<int> clientes = new List<int>();
                    List<int[]> expedientes = new List<int[]>();
                    for (int i = 0; i < gridDatos.SelectedRows.Count; i++) {
                        row = ((DataRowView)gridDatos.SelectedRows[i].DataBoundItem).Row;
                        int indice = gridDatos.SelectedRows[i].Index;

                        var llaves = ObtenerLlaves(row);
                        if (llaves.ContainsKey("inumexp")) {
                            // Reading iyear is safe here because ObtenerLlaves adds inumexp and
                            // iyear together.
                            expedientes.Add(new[] { (int)llaves["inumexp"], (int)llaves["iyear"] });
                        } else if (ObtenerValorInteger(row, "icodcli").HasValue) {
                            clientes.Add(ObtenerValorInteger(row, "icodcli").Value);
                        }
                    }

                    if (clientes.Count > 0)
                        frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto,
                            clientes,
                            frmEditarActuacion.módulo.GestorConsultas
                        ).Show();
                    if (expedientes.Count > 0)
                        frmEditarActuacion.CrearFrmEditarActuacionExpediente(contexto,
                        expedientes,
                        frmEditarActuacion.módulo.GestorConsultas
                        ).Show();
                }
            } else {
                if (gridDatos.SelectedRows.Count != 1)
                    return;
                row = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;
                AuxActuaciones.CrearActuacionRapida(sender, row, _numEmpresa);
            }
        }

        /// <summary>
        /// Devuelve el diccionario de claves primarias de comision para el gestor de fichas
        /// </summary>
        /// <param name="row">Fila de la comisión</param>
        /// <returns></returns>
        public static Dictionary<string, object> GetClavesGestorFichaComision(DataRow row) {
            // Returns an empty dictionary when inumexp is missing, blank, non-numeric or not
            // positive.
            string pkIdEx = "inumexp";
            string pkYearEx = "iyear";
            string pkCli = "icodcli";

            var dic = new Dictionary<string, object>();
            int numExp = -1;
            int yearExp = -1;
            if (row.Table.Columns.Contains(pkIdEx) &&  //Debe tener el campo inumexp Y NO SER ""
                !string.IsNullOrWhiteSpace(row[pkIdEx]?.ToString()) && int.TryParse(row[pkIdEx]?.ToString(), out numExp) && numExp > 0) {
                bool existeYear = row.Table.Columns.Contains(pkYearEx) && 
                    !string.IsNullOrWhiteSpace(row[pkYearEx]?.ToString()) && int.TryParse(row[pkYearEx]?.ToString(), out yearExp) && yearExp > 0;
                if (existeYear)
                    dic.Add(pkYearEx, yearExp);
                // The direct (int) cast needs inumexp typed as Int32 in the table.
                dic.Add(existeYear ? pkIdEx : pkCli, (int)row[pkIdEx]);
            }
            return dic;
        }

        #endregion

        #region Comisionistas

        /// <summary>
        /// sender must be the MNComboBox itself. The list is reloaded after the dialog closes,
        /// whatever its result.
        /// </summary>
        protected void gestionTiposComision(object sender, EventArgs args) {
            var combo = (MNComboBox) sender;
            frmSeleccionarComboValores frmST = new frmSeleccionarComboValores(_instancia, _numEmpresa, ServicioComisiones.TABLA_COMBOVALORES, ServicioComisiones.TIPO_COMISION_COMBOVALORES);
            frmST.ShowDialog();
            combo.Items.Clear();
            CargarTiposComisionDS(combo);
        }

        /// <summary>
        /// Does nothing when the client has no agents (null or empty list) or when the user
        /// declines the confirmation. An error is shown only when the transfer service returns
        /// false.
        /// </summary>
        public void TraspasarComisionesCliAExp(int icodcli, int inumexp, int iyear, bool confirmar = true) {
            List<comisionista> lComisionistasEncontrados = SvcComisiones.ObtenerRepartoDeFicha(_instancia, _numEmpresa, icodcli);
            if ((lComisionistasEncontrados?.Count ?? 0) == 0)
                return;

            if (confirmar) {
                if (MessageBoxHelper.ShowQuestion(TEXTO_CONFIRMAR_TRASPASAR) != DialogResult.Yes)
                    return;
            }

            bool existenTraspasados = SvcComisiones.TraspasarComisionistasAFicha(_instancia, _numEmpresa, inumexp, iyear, lComisionistasEncontrados);
            if (!existenTraspasados)
                MessageBoxHelper.ShowError("Ha ocurrido un error al intentar traspasar los comisionistas.");
        }

        #endregion


        #region Instancia estática

        private static AuxComisiones _instance = null;

        #endregion
    }
}
