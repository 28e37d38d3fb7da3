using Controles;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modelo.Conversores;
using static Modelo.Configuracion.Visualizacion;
using Modelo.DAOs.ComunDao;

namespace Comun.Expedientes.Pestañas
{
    /// <summary>
    /// Panel que muestra datos ("personalizados") de la pestaña <strong>
    /// Datos del Expediente - Otros Datos</strong>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Se distribuyen los controles por tipo y se colocan en diversos 
    /// paneles distribuidos de manera vertical.
    /// </para>
    /// </remarks>
    public partial class pnlPestañaOtrosDatosPerso : UserControl
    {
        private string instancia;
        private int numEmpresa;
        private Modelo.Entidades.Operador operador;
        private int inumexp;
        private int iyear;
        private bool valorTextoCambiado;
        private Dictionary<Control, string> controlesCampos = new Dictionary<Control, string>();
        private ComunDaoSqlServer etiquetasExcel = new ComunDaoSqlServer();
        private bool _soloLectura = false;
        private bool _habilitarEdicion = true;

        /// <summary>
        /// Inicializa un nuevo panel de la pestaña <strong>
        /// Datos del Expediente - Otros Datos</strong>.
        /// </summary>
        public pnlPestañaOtrosDatosPerso()
        {
            // The fields are created here, so this must run before the map is built.
            InitializeComponent();

            crearRelacionControlesCampos();
        }

        /// <summary>
        /// Indica si los campos de este panel son de solo lectura.
        /// </summary>
        [DefaultValue(false)]
        public bool soloLectura
        {
            get
            {
                return _soloLectura;
            }
            set
            {
                // Read-only is applied to every mapped field, whether visible or not.
                foreach (MNCampo campo in controlesCampos.Keys)
                {
                    campo.SoloLectura = value;
                }
                _soloLectura = value;
            }
        }

        /// <summary>
        /// Datos del expediente asociado a las pestañas.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Se asigna en la llamada al método <see cref="Inicializar(string, int, Modelo.Entidades.Operador, int, int, Modelo.Entidades.expedien, Modelo.Entidades.config)"/>;
        /// si el parámetro de expediente es null, se carga el expediente desde la base de datos.
        /// </para>
        /// </remarks>
        public Modelo.Entidades.expedien expediente { get; set; }

        /// <summary>
        /// Configuración de la empresa. Se asigna en cada llamada al método
        /// <see cref="Inicializar(string, int, Modelo.Entidades.Operador, int, int, Modelo.Entidades.expedien, Modelo.Entidades.config)"/>.
        /// </summary>
        public Modelo.Entidades.config configuracion { get; set; }



        /// <summary>
        /// Habilita o deshabilita la edición de los campos
        /// </summary>
        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get
            {
                return _habilitarEdicion;
            }
            set
            {
                _habilitarEdicion = value;
            }
        }


        /// <summary>
        /// Inicializa el panel con la configuración. Debe ser llamado antes de ser visibile.
        /// </summary>
        /// <param name="instancia">Instancia de base de datos a usar.</param>
        /// <param name="numEmpresa">Número de la empresa en la que se debe buscar el expediente.</param>
        /// <param name="operador">Operador que accede al expediente.</param>
        /// <param name="inumexp">Número de expediente.</param>
        /// <param name="iyear">Año del expediente.</param>
        /// <param name="expediente">Expediente ya cargado. Si es null, el método
        /// lo cargará. Puede interesar asignarlo en caso de que el sitio que llame 
        /// ya tenga el expediente creado.</param>
        /// <param name="configuracion">Configuración de la empresa.</param>
        /// <remarks>
        /// <para>Este método debe ser llamado antes de que el panel pueda verse y también
        /// cada vez que se cambie <see cref="HabilitarEdicion"/> para que se aplique.</para>
        /// </remarks>
        public void Inicializar(string instancia, int numEmpresa, Modelo.Entidades.Operador operador, int inumexp, int iyear,
            Modelo.Entidades.expedien expediente, Modelo.Entidades.config configuracion)
        {
            // The previous company is read before the fields are overwritten. Labels, list values
            // and visibility are reloaded only when the company differs from the last call.
            // numEmpresa starts at 0, so the first call loads only when the company is not 0.
            int empresaAntes = this.numEmpresa;

            // The case record is loaded only when the caller passes null.
            this.expediente = expediente ?? Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(
                instancia, numEmpresa, inumexp, iyear, true);

            this.configuracion = configuracion;

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;

            // Solo realizamos la carga si la carga es para otra empresa, por lo que
            // no hay que volver a cargar los campos con los datos correspondientes
            if (empresaAntes != numEmpresa)
            {
                cargarEtiquetasExpediente();
                rellenarCamposCombo();
                configurarVisibilidadCampos();
            }

            // This runs on every call, because setting HabilitarEdicion alone does not enable or
            // disable the grid.
            DeshabilitarEdicion();
        }

        private void DeshabilitarEdicion()
        {
            flowLayoutPanelGrid.Enabled = _habilitarEdicion;
        }

        private void crearRelacionControlesCampos()
        {
            // This maps each control to its expedien column. The map is used for labels,
            // visibility, loading and saving. Adding the same control twice would throw.
            controlesCampos.Clear();

            controlesCampos.Add(mnCampo01, "perso21");
            controlesCampos.Add(mnCampo02, "perso22");
            controlesCampos.Add(mnCampo03, "perso23");
            controlesCampos.Add(mnCampo04, "perso24");
            controlesCampos.Add(mnCampo05, "perso25");
            controlesCampos.Add(mnCampo06, "perso26");
            controlesCampos.Add(mnCampo07, "perso27");

            controlesCampos.Add(mnCampo11, "perso28");
            controlesCampos.Add(mnCampo12, "perso29");
            controlesCampos.Add(mnCampo13, "perso30");
            controlesCampos.Add(mnCampo14, "perso31");
            controlesCampos.Add(mnCampo15, "perso32");
            controlesCampos.Add(mnCampo16, "perso33");
            controlesCampos.Add(mnCampo17, "perso34");

            controlesCampos.Add(mnCampoNum01, "personum11");
            controlesCampos.Add(mnCampoNum02, "personum12");
            controlesCampos.Add(mnCampoNum03, "personum13");
            controlesCampos.Add(mnCampoNum04, "personum14");
            controlesCampos.Add(mnCampoNum05, "personum15");
            controlesCampos.Add(mnCampoNum06, "personum16");
            controlesCampos.Add(mnCampoNum07, "personum17");
        }

        private void configurarVisibilidadCampos()
        {
            foreach (MNCampo campo in controlesCampos.Keys)
            {
                string nombreCampo = controlesCampos[campo];
                string nombreConfiguracion = "VerOtrosDatosExpediente" + nombreCampo.Substring(0, 1).ToUpper() + nombreCampo.Substring(1);
                // The setting name is built from the column name with its first letter
                // upper-cased. For example, "perso21" gives "VerOtrosDatosExpedientePerso21" and
                // "personum11" gives "VerOtrosDatosExpedientePersonum11". true is passed as the
                // default, and configuracion must not be null here.
                campo.Visible = configuracion.GetValor(nombreConfiguracion, true);
            }
        }

        private void rellenarCamposCombo()
        {
            foreach (MNCampo campo in controlesCampos.Keys)
                auxRellenarComboEmpresa(campo, "expedien", controlesCampos[campo]);
        }

        private void auxRellenarComboEmpresa(MNCampo combo, string nombreTabla, string campo)
        {
            // TEXTO fields, which include the numeric ones, have no list values and return here.
            if (combo.Tipo != TipoCampo.COMBOMASTABLA &&
                combo.Tipo != TipoCampo.COMBOSELECCIONMULTIPLE)
                return;
            
            cargarValoresCombo(combo, nombreTabla, campo);

            // Asgniar menú contextual para no asignar e inicializar acciones cada vez
            combo.crearContextMenu("Modificar Lista Selección", (sender, args) =>
            {
                modificarCombo(combo, nombreTabla, campo);
            });
        }

        /// <summary>
        /// Fills a list or multi-select field with the values stored for the table's field.
        /// </summary>
        private void cargarValoresCombo(MNCampo control, string nombreTabla, string campo)
        {
            List<string> etiquetas = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, nombreTabla, campo);

            switch (control.Tipo)
            {
                case TipoCampo.COMBOMASTABLA:
                    control.CampoCombo.AsignarDataSource(etiquetas);
                    break;
                case TipoCampo.COMBOSELECCIONMULTIPLE:
                    control.CampoComboSeleccionMultiple.AsignarDataSource(etiquetas);
                    break;
            }
        }

        private void modificarCombo(MNCampo control, string nombreTabla, string campo)
        {
            object valorAnterior = control.Valor;

            frmSeleccionarComboValores frm = new frmSeleccionarComboValores(
                instancia, numEmpresa, nombreTabla, campo);

            // The dialog result is ignored, and the list is reloaded whether the user accepted or
            // cancelled.
            frm.ShowDialog();

            // Volver a cargar combo
            cargarValoresCombo(control, nombreTabla, campo);

            // El sistema borra el valor seleccionado al editar el combo, por lo que se 
            // intenta recuperar
            control.Valor = valorAnterior;
        }

        private void cargarEtiquetasExpediente()
        {
            foreach(MNCampo control in controlesCampos.Keys)
            {
                string etiquetaExcel = etiquetasExcel.obtenerEtiquetaExcel(instancia, "expedien", controlesCampos[control]);
                // The designer placeholder label is kept when no stored label is found.
                if (!Cadenas.strVacio(etiquetaExcel)) control.Etiqueta = etiquetaExcel;

                // Since C# 5 each foreach iteration has its own control variable, so each menu
                // handler renames the field it was created for.
                control.CrearContextMenuEtiqueta("Modificar Etiqueta", (sender, args) =>
                {
                    cambiarEtiquetaCampo(control);
                });
            }
        }

        private void cambiarEtiquetaCampo(MNCampo campo)
        {
            frmCambiarLabel frm = new frmCambiarLabel(campo.Etiqueta);
            // The label is changed and saved only when the user accepts with OK.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                campo.Etiqueta = frm.Texto;
                guardarEtiquetaCampo(campo);
            }
        }

        private void guardarEtiquetaCampo(MNCampo control)
        {
            if (controlesCampos.ContainsKey(control))
            {
                string campoSql = controlesCampos[control];
                // This updates the stored label if one exists and inserts it otherwise.
                if (etiquetasExcel.existeEtiquetaExcel(instancia, "expedien", campoSql))
                    etiquetasExcel.escribirEtiquetaExcel(instancia, "expedien", campoSql, control.Etiqueta);
                else etiquetasExcel.insertarEtiquetaExcel(instancia, "expedien", campoSql, control.Etiqueta);
            }
        }

        /// <summary>
        /// Carga los datos en el panel
        /// </summary>
        public void CargarDatos()
        {
            CargarDatosExpediente();
        }

        private void CargarDatosExpediente()
        {
            // Column names differ in case (PersoNum11, personum17). The map uses lower case, which
            // still resolves because DataRow lookup by name falls back to a case-insensitive
            // match.
            string sql = @"SELECT perso21, perso22, perso23, perso24, perso25, perso26, perso27, perso28, perso29, perso30,
                           perso31, perso32, perso33, perso34, PersoNum11, PersoNum12, PersoNum13, PersoNum14, PersoNum15, PersoNum16, personum17 FROM expedien
                           WHERE inumexp = @inumexp AND iyear = @iyear";

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));

            DataTable tablaExpediente = Modelo.Factorias.Servicios.ServicioConsultas.Obtener(instancia, numEmpresa, sql, parametros);

            // With no row, the fields keep their current values and no save handlers are attached.
            if (tablaExpediente != null && tablaExpediente.Rows.Count > 0)
            {
                DataRow filaExpediente = tablaExpediente.Rows[0];

                foreach (MNCampo campo in controlesCampos.Keys)
                {
                    string nombreCampo = controlesCampos[campo];
                    // A NULL column becomes an empty string. Valor is set before the TextChanged
                    // handlers are attached, so on the first load it does not mark the field as
                    // changed.
                    campo.Valor = Convert.ToString(filaExpediente[nombreCampo]);

                    switch (campo.Tipo)
                    {
                        case TipoCampo.COMBOMASTABLA:
                            campo.CampoCombo.Tag = controlesCampos[campo];
                            campo.CampoCombo.TextChanged += cambioTextoCampo;
                            campo.CampoCombo.LostFocus += guardarTextoCombo;
                            break;
                        case TipoCampo.COMBOSELECCIONMULTIPLE:
                            campo.CampoComboSeleccionMultiple.Tag = controlesCampos[campo];
                            campo.CampoComboSeleccionMultiple.TextChanged += cambioTextoCampo;
                            campo.CampoComboSeleccionMultiple.LostFocus += guardarTextoCombo;
                            break;
                        // In the designer only the numeric fields are TEXTO, so only they get the
                        // key filter. Tag carries the column name that the lost-focus handler
                        // saves to.
                        case TipoCampo.TEXTO:
                            campo.CampoTexto.Tag = controlesCampos[campo];
                            campo.CampoTexto.KeyPress += teclaPulsada;
                            campo.CampoTexto.TextChanged += cambioTextoNumero;
                            campo.CampoTexto.LostFocus += guardarTextoCampo;
                            break;
                    }
                }
            }
        }

        private void teclaPulsada(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace always pass. A '.' is accepted only when the text is non-empty
            // and has no '.' or ','. Every other key, including '-' and ',', is rejected. For
            // example, "12" plus '.' is accepted, while "" or "12.5" plus '.' is rejected. The
            // check looks at the whole text, not the caret position.
            const char Backspace = (char)8;

            char tecla = e.KeyChar;
            if (!char.IsDigit(tecla)) {
                if (tecla != Backspace)
                {
                    string text = ((MNTextEdit)sender).Text;
                    if (tecla != '.' || (tecla == '.' && (Cadenas.strVacio(text) || text.Contains(".")) || text.Contains(",")))
                        // Primero validamos que, en caso de tratarse de un punto, no haya otro punto en el campo
                        e.Handled = true;
                }
            }
            
        }

        private void cambioTextoCampo(object sender, EventArgs e)
        {
            // One flag is shared by every field. It is cleared when the focused field loses focus,
            // so only the field being edited is saved.
            valorTextoCambiado = true;
        }

        private void cambioTextoNumero(object sender, EventArgs e)
        {
            valorTextoCambiado = true;
        }

        private void guardarTextoCombo(object sender, EventArgs e)
        {
            if (valorTextoCambiado)
            {
                Control combo = (Control)sender;
                string valor = combo.Text;
                string campo = Convert.ToString(combo.Tag);
                // With an empty Tag nothing is written, but the flag is still cleared.
                if (!Cadenas.strVacio(campo))
                    Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, campo, valor);
                valorTextoCambiado = false;
            }
        }

        private void guardarTextoCampo(object sender, EventArgs e)
        {
            if (valorTextoCambiado)
            {
                MNTextEdit texto = (MNTextEdit)sender;
                string valor = texto.Text;
                string campo = Convert.ToString(texto.Tag);
                if (!Cadenas.strVacio(campo))
                {
                    // Only the personum columns contain "num". For example, "12," becomes "12."
                    // and then "12.0", while "12" is left unchanged.
                    if (campo.Contains("num"))
                    {
                        // Si se tratara de un código númerico, cambiamos la coma por punto
                        valor = (valor ?? "").Replace(',', '.');
                        // Verificamos que se trata de un número entero, en caso de ser decimal, si en la última posición
                        // queda un punto, le añadimos un cero al final.
                        // Este caso se produce cuando tenemos el valor sin decimales, pero al quitar el foco, nos añade el ".00"
                        // Por ejemplo, si tenemos el valor "12" y le añadimos el punto "12.", solo nos queda por introducir
                        // los decimales, pero si perdemos el foco, nos convierte este valor en "12.00", rompiéndonos luego la edición.
                        if (valor.EndsWith("."))
                        {
                            valor += "0";
                        }
                    }
                    Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, campo, valor);
                }
                valorTextoCambiado = false;
            }
        }
    }
}
