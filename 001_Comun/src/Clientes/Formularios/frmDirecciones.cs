/*
 * A modal Windows Forms dialog that creates or edits one address of a client, kept as a clipersX
 * record whose numbered Perso fields hold the address parts. The constructor stores the
 * identifiers and calls Inicializar, which fills the state, geographic, type and free-field
 * combos. When linea is not -1 it then loads the existing row; otherwise it presets today's
 * registration date and the "Alta" state. guardarDatos copies every field back into the record,
 * creates it when linea is -1 and updates it otherwise, then sets DialogResult to OK.
 */
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Clientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    public class frmDirecciones : LorreVik
    {
        #region Variables

        private Modelo.Entidades.config configuracion;
        private Modelo.Entidades.Operador operador;

        private string instancia;
        private int numEmpresa;
        private int icodcli;
        private int linea;
        private int numCliPers;

        
        private Modelo.Entidades.clipersX cliper;

        private Panel panelDatos;
        private MNCampo mnCodigoPostal;
        private MNCampo mnPoblacion;
        private MNCampo mnDireccion;
        private MNCampo mnTlfn;
        private MNCampo mnProvincia;
        private Panel panelBotonera;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private MNCampo mnPais;
        private MNCampo mnTipo;
        private MNCampo mnFechaAlta;
        private MNCampo mnFechaBaja;
        private MNCampo mnEstado;
        private MNCampo mnNacionalidad;

        /// <summary>
        /// Default address types, written to tiposdireccion.dat by cargarTipos only when that file
        /// reads back with no entries.
        /// </summary>
        private List<string> ValoresDefecto = new List<string>() { "Dirección Fiscal", "Dirección Social", "Centro de Trabajo" };        

        private IContainer components = null;
        #endregion 
  
        #region Constructor
        /// <summary>
        /// A linea of -1 marks a new address; any other value is the existing row to load and later
        /// update.
        /// </summary>
        public frmDirecciones(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, Modelo.Entidades.Operador operador, int numCliPers, int icodcli, int linea = -1)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.operador = operador;
            this.numCliPers = numCliPers;
            this.icodcli = icodcli;
            this.linea = linea;

            Inicializar();

            
        }

        // Inicializar
        private void Inicializar()
        {
            
            // State values come from column perso7, the same field that cargarDatos and
            // guardarDatos map to mnEstado.
            List<string> estados = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "clipers6", "perso7");
            mnEstado.CampoCombo.DataSource = estados;            

            GestionGeografica.InicializarDatosGeograficos(instancia, mnPoblacion, mnProvincia, mnCodigoPostal, mnPais);

            cargarTipos();
            mnTipo.CampoCombo.Name = mnTipo.Name;

            if (linea != -1)
                cargarDatos();
            else
            {
                mnFechaAlta.Valor = DateTime.Now;
                mnEstado.Valor = "Alta";                
            }

            CargarNacionalidades();

            // Subscribing after the initial values are set keeps the assignments made while
            // loading from firing the "Baja" handler.
            mnEstado.CampoCombo.SelectedIndexChanged += mnEstado_SelectedIndexChanged;
            
        }

        void CargarNacionalidades()
        {
            List<string> nacionalidades = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "clientes", "Nacionalidad");
            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mnNacionalidad, "clientes", "Nacionalidad", nacionalidades, TipoComboEditable.ComboValores);

            // A stored label for the free field, when non-empty, replaces the designer text "Campo
            // Libre".
            string etiqueta = Modelo.Gestor.Etiquetas.ObtenerEtiqueta(instancia, 0, "clientes", "Nacionalidad", (int)TipoEtiqueta.campoLibre);
            if (!string.IsNullOrEmpty(etiqueta))
            {
                mnNacionalidad.Etiqueta = etiqueta;
            }
            // The right-click option renames the label, and the new text is persisted only when
            // the rename dialog returns OK.
            mnNacionalidad.CrearContextMenuEtiqueta("Modificar Etiqueta", (sender, args) =>
            {
                Controles.frmCambiarLabel etiquetas = new Controles.frmCambiarLabel(mnNacionalidad.Etiqueta);
                if (etiquetas.ShowDialog() == DialogResult.OK)
                {
                    mnNacionalidad.Etiqueta = etiquetas.Texto;
                    Modelo.Gestor.Etiquetas.GuardarEtiquetas(instancia, 0, "clientes", "Nacionalidad", (int)TipoEtiqueta.campoLibre, etiquetas.Texto);
                }
            });
        }

        void cargarTipos()
        {
            // If the file yields no entries, the defaults are appended one by one before the combo
            // is built from that same file.
            List<string> tipos = Modelo.Factorias.Servicios.ServicioHistorial.loadFromFile(instancia, numEmpresa, "tiposdireccion.dat");

            if (tipos.Count == 0)
            {
                foreach (string tipo in ValoresDefecto)
                {
                    Modelo.Configuracion.Parametr.anhadirLineaAFichero(instancia, "tiposdireccion.dat", tipo, true);
                }
            }

            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(instancia, mnTipo, "tiposdireccion.dat", null);
        }

        // cargarDatos
        private void cargarDatos()
        {
            // The row is located by company, client code, line and numCliPers, and its fields are
            // spread over the controls in Perso order.
            cliper = Modelo.Factorias.Servicios.ServicioCliPersX.buscarCliPersX(instancia,numEmpresa, this.icodcli, this.linea, numCliPers);

            mnDireccion.Valor = cliper.Perso1;             
            mnProvincia.Valor = cliper.Perso2;
            mnCodigoPostal.Valor = cliper.Perso3;
            mnPoblacion.Valor = cliper.Perso4;            
            mnNacionalidad.Valor = cliper.Perso5;
            mnTlfn.Valor = cliper.Perso6;

            // A row without a stored state is shown as "Alta", matching the default for new
            // addresses.
            if(cliper.Perso7==null)
                mnEstado.Valor = "Alta";
            else mnEstado.Valor = cliper.Perso7;

            mnPais.Valor = cliper.Perso8;
            mnFechaAlta.Valor = cliper.PersoFecha1;
            mnFechaBaja.Valor = cliper.PersoFecha2;
            mnTipo.Valor = cliper.Perso16;
        }

        private void guardarDatos()
        {
            // Appending "" turns null into an empty string, so both fail this check. Returning
            // here leaves DialogResult unset, so the dialog stays open.
            if (mnDireccion.Valor + "" == "")
            {
                MessageBoxHelper.ShowInfo("No se puede dejar la dirección en blanco.");
                mnDireccion.Focus();
                return;
            }                        

            if (linea == -1)
            {
                // A new record gets only the client code here; Linea is assigned only on the
                // update path below.
                cliper = new clipersX();
                cliper.CodCli = icodcli;
            }

            // Each Valor + "" stores an empty string instead of null for a blank field.
            cliper.Perso1 = mnDireccion.Valor + "";
            cliper.Perso2 = mnProvincia.Valor + "";
            cliper.Perso3 = mnCodigoPostal.Valor + "";
            cliper.Perso4 = mnPoblacion.Valor + "";
            cliper.Perso5 = mnNacionalidad.Valor + "";
            cliper.Perso6 = mnTlfn.Valor + "";
            cliper.Perso7 = mnEstado.Valor + "";
            cliper.Perso8 = mnPais.Valor + "";
            // The dates are cast, not formatted, so an empty date field is saved as null.
            cliper.PersoFecha1 = (DateTime?)mnFechaAlta.Valor;
            cliper.PersoFecha2 = (DateTime?)mnFechaBaja.Valor;
            cliper.Perso16 = mnTipo.Valor + "";

            if (linea == -1)
                ServicioCliPersX.crearCliPersX(instancia,numEmpresa, cliper, numCliPers);
            else 
            {
                cliper.Linea = linea;
                ServicioCliPersX.actualizarCliPersX(instancia,numEmpresa, cliper, numCliPers);
            }

            // Setting DialogResult closes the modal dialog; btnCancelar closes it with Cancel
            // through its own DialogResult.
            this.DialogResult = DialogResult.OK;
        }
        #endregion


        #region Eventos

        // botonAceptar
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            guardarDatos();
        }

        #endregion

       
        void mnEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking "Baja" stamps the current date into Fecha Baja; switching back to another
            // state does not clear it.
            if (mnEstado.Valor.ToString() == "Baja")
            {
                mnFechaBaja.Valor = DateTime.Now;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: eleven fields in three rows inside panelDatos, with the buttons docked
        /// below. AcceptButton makes Enter run the save, and CancelButton maps Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDatos = new Panel();
            this.mnFechaAlta = new MNCampo();
            this.mnFechaBaja = new MNCampo();
            this.mnEstado = new MNCampo();
            this.mnTipo = new MNCampo();
            this.mnTlfn = new MNCampo();
            this.mnPais = new MNCampo();
            this.mnCodigoPostal = new MNCampo();
            this.mnPoblacion = new MNCampo();
            this.mnDireccion = new MNCampo();
            this.mnProvincia = new MNCampo();
            this.panelBotonera = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.mnNacionalidad = new MNCampo();
            this.panelDatos.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDatos
            // 
            this.panelDatos.AutoScroll = true;
            this.panelDatos.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelDatos.BackColor = Color.White;
            this.panelDatos.Controls.Add(this.mnNacionalidad);
            this.panelDatos.Controls.Add(this.mnFechaAlta);
            this.panelDatos.Controls.Add(this.mnFechaBaja);
            this.panelDatos.Controls.Add(this.mnEstado);
            this.panelDatos.Controls.Add(this.mnTipo);
            this.panelDatos.Controls.Add(this.mnTlfn);
            this.panelDatos.Controls.Add(this.mnPais);
            this.panelDatos.Controls.Add(this.mnCodigoPostal);
            this.panelDatos.Controls.Add(this.mnPoblacion);
            this.panelDatos.Controls.Add(this.mnDireccion);
            this.panelDatos.Controls.Add(this.mnProvincia);
            this.panelDatos.Location = new Point(12, 12);
            this.panelDatos.Name = "panelDatos";
            this.panelDatos.Size = new Size(898, 185);
            this.panelDatos.TabIndex = 1;
            // 
            // mnFechaAlta
            // 
            this.mnFechaAlta.AutoHideBorder = false;
            this.mnFechaAlta.BackColor = SystemColors.Window;
            this.mnFechaAlta.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaAlta.ColumnasQueOcupa = 0;
            this.mnFechaAlta.Etiqueta = "Fecha Alta";
            this.mnFechaAlta.FilasQueOcupa = 0;
            this.mnFechaAlta.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaAlta.Location = new Point(154, 14);
            this.mnFechaAlta.MaxLength = 30;
            this.mnFechaAlta.MinimumSize = new Size(0, 45);
            this.mnFechaAlta.Name = "mnFechaAlta";
            this.mnFechaAlta.Size = new Size(140, 46);
            this.mnFechaAlta.SoloLectura = false;
            this.mnFechaAlta.TabIndex = 2;
            this.mnFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaAlta.Valor = null;
            // 
            // mnFechaBaja
            // 
            this.mnFechaBaja.AutoHideBorder = false;
            this.mnFechaBaja.BackColor = SystemColors.Window;
            this.mnFechaBaja.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaBaja.ColumnasQueOcupa = 0;
            this.mnFechaBaja.Etiqueta = "Fecha Baja";
            this.mnFechaBaja.FilasQueOcupa = 0;
            this.mnFechaBaja.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaBaja.Location = new Point(300, 14);
            this.mnFechaBaja.MaxLength = 30;
            this.mnFechaBaja.MinimumSize = new Size(0, 45);
            this.mnFechaBaja.Name = "mnFechaBaja";
            this.mnFechaBaja.Size = new Size(140, 46);
            this.mnFechaBaja.SoloLectura = false;
            this.mnFechaBaja.TabIndex = 3;
            this.mnFechaBaja.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaBaja.Valor = null;
            // 
            // mnEstado
            // 
            this.mnEstado.AutoHideBorder = false;
            this.mnEstado.BackColor = SystemColors.Window;
            this.mnEstado.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEstado.ColumnasQueOcupa = 0;
            this.mnEstado.Etiqueta = "Estado";
            this.mnEstado.FilasQueOcupa = 0;
            this.mnEstado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstado.Location = new Point(8, 14);
            this.mnEstado.MaxLength = 30;
            this.mnEstado.MinimumSize = new Size(0, 45);
            this.mnEstado.Name = "mnEstado";
            this.mnEstado.Size = new Size(140, 46);
            this.mnEstado.SoloLectura = false;
            this.mnEstado.TabIndex = 1;
            this.mnEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnEstado.Valor = "";
            // 
            // mnTipo
            // 
            this.mnTipo.AutoHideBorder = false;
            this.mnTipo.BackColor = SystemColors.Window;
            this.mnTipo.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "Tipo dirección";
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new Point(596, 14);
            this.mnTipo.MaxLength = 30;
            this.mnTipo.MinimumSize = new Size(0, 45);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Size = new Size(288, 46);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 5;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipo.Valor = "";
            // 
            // mnTlfn
            // 
            this.mnTlfn.AutoHideBorder = false;
            this.mnTlfn.BackColor = SystemColors.Window;
            this.mnTlfn.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTlfn.ColumnasQueOcupa = 0;
            this.mnTlfn.Etiqueta = "Teléfono Dirección";
            this.mnTlfn.FilasQueOcupa = 0;
            this.mnTlfn.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTlfn.Location = new Point(451, 14);
            this.mnTlfn.MaxLength = 20;
            this.mnTlfn.MinimumSize = new Size(0, 45);
            this.mnTlfn.Name = "mnTlfn";
            this.mnTlfn.Size = new Size(139, 46);
            this.mnTlfn.SoloLectura = false;
            this.mnTlfn.TabIndex = 4;
            this.mnTlfn.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTlfn.Valor = "";
            // 
            // mnPais
            // 
            this.mnPais.AutoHideBorder = false;
            this.mnPais.BackColor = SystemColors.Window;
            this.mnPais.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPais.ColumnasQueOcupa = 0;
            this.mnPais.Etiqueta = "País";
            this.mnPais.FilasQueOcupa = 0;
            this.mnPais.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPais.Location = new Point(451, 118);
            this.mnPais.MaxLength = 30;
            this.mnPais.MinimumSize = new Size(0, 45);
            this.mnPais.Name = "mnPais";
            this.mnPais.Size = new Size(139, 46);
            this.mnPais.SoloLectura = false;
            this.mnPais.TabIndex = 10;
            this.mnPais.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnPais.Valor = "";
            // 
            // mnCodigoPostal
            // 
            this.mnCodigoPostal.AutoHideBorder = false;
            this.mnCodigoPostal.BackColor = SystemColors.Window;
            this.mnCodigoPostal.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCodigoPostal.ColumnasQueOcupa = 0;
            this.mnCodigoPostal.Etiqueta = "Código Postal";
            this.mnCodigoPostal.FilasQueOcupa = 0;
            this.mnCodigoPostal.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodigoPostal.Location = new Point(596, 66);
            this.mnCodigoPostal.MaxLength = 10;
            this.mnCodigoPostal.MinimumSize = new Size(0, 45);
            this.mnCodigoPostal.Name = "mnCodigoPostal";
            this.mnCodigoPostal.Size = new Size(288, 46);
            this.mnCodigoPostal.SoloLectura = false;
            this.mnCodigoPostal.TabIndex = 7;
            this.mnCodigoPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCodigoPostal.Valor = "";
            // 
            // mnPoblacion
            // 
            this.mnPoblacion.AutoHideBorder = false;
            this.mnPoblacion.BackColor = SystemColors.Window;
            this.mnPoblacion.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPoblacion.ColumnasQueOcupa = 0;
            this.mnPoblacion.Etiqueta = "Población";
            this.mnPoblacion.FilasQueOcupa = 0;
            this.mnPoblacion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPoblacion.Location = new Point(8, 118);
            this.mnPoblacion.MaxLength = 40;
            this.mnPoblacion.MinimumSize = new Size(0, 45);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new Size(288, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 8;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnPoblacion.Valor = "";
            // 
            // mnDireccion
            // 
            this.mnDireccion.AutoHideBorder = false;
            this.mnDireccion.BackColor = SystemColors.Window;
            this.mnDireccion.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDireccion.ColumnasQueOcupa = 1;
            this.mnDireccion.Etiqueta = "Dirección";
            this.mnDireccion.FilasQueOcupa = 0;
            this.mnDireccion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDireccion.Location = new Point(8, 66);
            this.mnDireccion.MaxLength = 70;
            this.mnDireccion.MinimumSize = new Size(0, 45);
            this.mnDireccion.Name = "mnDireccion";
            this.mnDireccion.Size = new Size(582, 46);
            this.mnDireccion.SoloLectura = false;
            this.mnDireccion.TabIndex = 6;
            this.mnDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDireccion.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = SystemColors.Window;
            this.mnProvincia.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new Point(302, 118);
            this.mnProvincia.MaxLength = 30;
            this.mnProvincia.MinimumSize = new Size(0, 45);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new Size(144, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 9;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnProvincia.Valor = "";
            // 
            // panelBotonera
            // 
            this.panelBotonera.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnAceptar);
            this.panelBotonera.Dock = DockStyle.Bottom;
            this.panelBotonera.Location = new Point(0, 200);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new Size(922, 55);
            this.panelBotonera.TabIndex = 56;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(465, 4);
            this.btnCancelar.Margin = new Padding(0, 0, 3, 0);
            this.btnCancelar.MinimumSize = new Size(0, 45);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 45);
            this.btnCancelar.TabIndex = 24;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(367, 4);
            this.btnAceptar.Margin = new Padding(0, 0, 3, 0);
            this.btnAceptar.MinimumSize = new Size(0, 45);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 45);
            this.btnAceptar.TabIndex = 23;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // mnNacionalidad
            // 
            this.mnNacionalidad.AutoHideBorder = false;
            this.mnNacionalidad.BackColor = SystemColors.Window;
            this.mnNacionalidad.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNacionalidad.ColumnasQueOcupa = 0;
            this.mnNacionalidad.Etiqueta = "Campo Libre";
            this.mnNacionalidad.FilasQueOcupa = 0;
            this.mnNacionalidad.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNacionalidad.Location = new Point(596, 118);
            this.mnNacionalidad.MaxLength = 0;
            this.mnNacionalidad.MinimumSize = new Size(0, 43);
            this.mnNacionalidad.Name = "mnNacionalidad";
            this.mnNacionalidad.Size = new Size(288, 46);
            this.mnNacionalidad.SoloLectura = false;
            this.mnNacionalidad.TabIndex = 11;
            this.mnNacionalidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnNacionalidad.Valor = "";
            // 
            // frmDirecciones
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(922, 255);
            this.Controls.Add(this.panelBotonera);
            this.Controls.Add(this.panelDatos);
            this.Estilo = LorreVik.EEstilo.Normal;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDirecciones";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Direcciones";
            this.panelDatos.ResumeLayout(false);
            this.panelBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
