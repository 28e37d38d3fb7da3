/*
 * Collects the number, registration date, type and optional client for a new case record, and
 * optionally writes it through ServicioExpedientes. The constructor proposes defaults: today's
 * date, the type list, and a number from ObtenerContador for the current type. The type is picked
 * in one of two ways, chosen by bverseleccionexp: either from a bound drop-down list, or in a
 * read-only text field filled from a picker dialog. Both routes, and clearing the type, keep
 * codTipoExp current, and that value drives the counter and the saved type. The Save button and
 * the Enter key run Alta. Alta validates the input and settles duplicate numbers, then fills the
 * public result properties and closes with OK.
 */
using System;
using System.Windows.Forms;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Auxiliar;
using System.Drawing;
using System.Data;
using System.Linq;
using Controles.IxraLix;
using Controles;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    public partial class frmAltaExpediente : LorreVik
    {
        #region Atributos
        /// <summary>
        /// The instancia property casts this to ContextoCom, so a context of another type makes
        /// instancia throw as soon as any service call needs it.
        /// </summary>
        ContextoUsu contexto = null;
        config configuracion = null;
        Operador operador = null;
        /// <summary>
        /// Type list with columns "codigo" and "tipoexp"; bound to the combo in list mode, searched
        /// by name in picker mode.
        /// </summary>
        DataTable datosTipoExp = null;
        /// <summary>
        /// Set by the caller before saving; copied to srefabogado only when it is non-empty.
        /// </summary>
        public string refPropia;

        /// <summary>
        /// Client code, null when there is none; set by the constructor or the client picker, and
        /// read by the client label, the related-tasks check and the link made after creation.
        /// </summary>
        int? icodcli = null;
        
        /// <summary>
        /// Number proposed at load; Alta auto-bumps a duplicate only when the number still equals
        /// this, and counters recomputed later by type changes do not update it.
        /// </summary>
        int numExpInicial;

        #endregion

        #region Propiedades
        
        int numEmpresa { get { return contexto.numEmpresa; } }
        string instancia { get { return ((ContextoCom)this.contexto).instancia; } }
        /// <summary>
        /// Identifier returned by crearExpediente, or -1 when GuardarDatos is false; assigned only
        /// when Alta ends with OK.
        /// </summary>
        public int inumexp { get; set; }
        public int numexpedien { get; set; }
        public int iyear { get; set; }
        public int? numtipoexp { get; set; }
        public DateTime? dfechaaltaexp { get; set; }
        /// <summary>
        /// Selected type code shared by the combo handler, the picker, the clearing methods and
        /// ObtenerContador; null means no type.
        /// </summary>
        int? codTipoExp { get; set; }
        /// <summary>
        /// When false, Alta still validates and fills the result properties but creates nothing in
        /// the database.
        /// </summary>
        public bool GuardarDatos { get; set; }
        /// <summary>
        /// Read only by the Load handler, so it must be set before the dialog is shown.
        /// </summary>
        public bool CreacionEnBloque { get; set; }
        private string TipoExpDefecto { get; set; }
        #endregion

        #region Constructores

        /// <summary>
        /// InitializeComponent must run first because every later step touches controls, and
        /// contexto and icodcli must be stored before fillTextTxtCliente uses instancia and
        /// numEmpresa.
        /// </summary>
        public frmAltaExpediente(ContextoUsu contexto, config configuracion, bool fGuardarDatos = true, string tipoExpedienteDefecto = null, int? icodcli = null)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.configuracion = configuracion;
            GuardarDatos = fGuardarDatos;
            CreacionEnBloque = false;
            TipoExpDefecto = tipoExpedienteDefecto;
            this.icodcli = icodcli;
            fillTextTxtCliente();
            establecerEtiquetasPorColectivo();
            cargarValoresPorDefecto();
        }

        public frmAltaExpediente(ContextoUsu contexto, config configuracion, Operador operador, bool fGuardarDatos = true, string tipoExpedienteDefecto = null, int? icodcli = null)
            : this(contexto, configuracion, fGuardarDatos, tipoExpedienteDefecto, icodcli)
        {
            // Assigned after the chained constructor has finished, so it is still null while
            // defaults load; only Alta reads it.
            this.operador = operador;
        }

        private void fillTextTxtCliente()
        {
            // Leaves the client field as it is when no client code is known.
            if (!icodcli.HasValue)
                return;

            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, (int)icodcli, true);
            txtCliente.Text = cliente.snombrecli;
        }

        private void establecerEtiquetasPorColectivo()
        {
            // The window title uses ExpTitulo; field labels and the hint use ExpTitulo2.
            Text = "Alta de " + AppContext.AppContext.EtiquetasIni.ExpTitulo;
            expediente.Etiqueta =  "Núm. " + AppContext.AppContext.EtiquetasIni.ExpTitulo2;
            itipoexp.Etiqueta = "Tipo de " + AppContext.AppContext.EtiquetasIni.ExpTitulo2;
            check.Etiqueta = "Ordenar Alf. el tipo de " + AppContext.AppContext.EtiquetasIni.ExpTitulo2;
            lblInfo.Text = lblInfo.Text.Replace("expediente", AppContext.AppContext.EtiquetasIni.ExpTitulo2.ToLower());
        }

        #endregion

        #region Inicialización

        private void cargarValoresPorDefecto()
        {
            // The year of this date later becomes iyear, which scopes duplicate checks.
            dfechaalta.Valor = DateTime.Today;
            
            // Obtener y añadir los tipos de expedientes predefinidos 
            datosTipoExp = ServicioExpedientes.obtenerTiposExpedienteDataTable(instancia, numEmpresa);
          
            // When false, the type is chosen from a list; when true, from the picker dialog with a
            // read-only text field.
            if (!configuracion.bverseleccionexp)
            {
                this.itipoexp.CampoCombo.ValueMember = "codigo";
                this.itipoexp.CampoCombo.DisplayMember = "tipoexp";
                this.itipoexp.CampoCombo.DataSource = datosTipoExp;
                // The ComboBox Text setter selects the item whose displayed name matches, if there
                // is one.
                if (!string.IsNullOrEmpty(TipoExpDefecto))
                    itipoexp.CampoCombo.Text = TipoExpDefecto;

                // Read after binding, so it holds the first or matched row's code, or null when
                // the table is empty.
                codTipoExp = (int?)itipoexp.CampoCombo.SelectedValue;

                // Handlers are attached after the initial binding, so the selection made while
                // binding does not raise the counter-update question.
                check.CampoCheck.Click += new System.EventHandler(this.check_Click);
                itipoexp.CampoCombo.SelectedIndexChanged += new System.EventHandler(this.itipoexp_SelectedIndexChanged);
                // DropDownList stops free typing, so only listed types can be selected.
                itipoexp.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;                
            }
            else
            {                
                // Ajustar el tamaño del control itipoexp
                itipoexp.Size = new Size(btnTipoExp.Location.X - itipoexp.Location.X - 15, itipoexp.Size.Height);

                // Ajustar propiedades del campo itipoexp
                itipoexp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
                itipoexp.CampoTexto.KeyDown += new System.Windows.Forms.KeyEventHandler(itipoexp_keyDown);                

                // Establecer el tipo de expediente por defecto
                if (datosTipoExp.Rows.Count > 0)
                {
                    // The first row is the fallback type when no default name matches.
                    codTipoExp = (int)datosTipoExp.Rows[0]["codigo"];

                    if (!string.IsNullOrEmpty(TipoExpDefecto))
                    {
                        itipoexp.CampoTexto.Text = TipoExpDefecto;
                        // Case-insensitive name match under the current culture; on no match the
                        // field still shows the default text while codTipoExp keeps the first
                        // row's code.
                        DataRow tipoDefecto = datosTipoExp.AsEnumerable().FirstOrDefault(r => string.Equals(r["tipoexp"].ToString(), TipoExpDefecto, StringComparison.CurrentCultureIgnoreCase));
                        if (tipoDefecto != null)
                            codTipoExp = (int)tipoDefecto["codigo"];
                    }
                    else
                        itipoexp.Valor = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, (int)codTipoExp).tipoexp1;
                }

                // Ajustar visibilidad campos
                check.Visible = false;
                // With the field read-only, the button, the Delete key and the clearing methods
                // are the ways the type changes here.
                btnTipoExp.Visible = true;

                //Eventos
                btnTipoExp.Click += new EventHandler(btnTipoExp_Click);

                //Solo lectura
                itipoexp.SoloLectura = true;
            }

            // Clicking the client field opens the client picker.
            txtCliente.CampoTexto.Click += this.btnCliente_Click_1;

            // Obtener el número de expediente para visualizarlo en la tarjeta
            numExpInicial = ObtenerContador();
            expediente.Valor = numExpInicial;
        }
        #endregion

        #region Métodos
              
        /// <summary>
        /// Depends on codTipoExp, so it must run after the type is settled.
        /// </summary>
        private int ObtenerContador()
        {            
            // Retorna el número máximo + 1 de todos los expedientes del tipo seleccionado y del actual año
            return Modelo.Factorias.Servicios.ServicioExpedientes.obtenerNumeroMaximoExpediente(this.instancia, this.numEmpresa, this.codTipoExp);
        }

        private void Alta()
        {
            //Cargar parámetros en variable expediente
            expedien expediente = new expedien();
            // Null when the number field is empty, which the check below rejects.
            expediente.expediente = (int?)this.expediente.Valor;
            expediente.iyear = ((DateTime)dfechaalta.Valor).Date.Year;
            expediente.dfechaalta = ((DateTime)(dfechaalta.Valor)).Date;
            // The background colour is copied from the type only when a type is set.
            expediente.itipoexp = ObtenerTipoExpediente();
            
            if (expediente.itipoexp != null)
            {
                expediente.backcolor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(this.instancia, this.numEmpresa, (int)expediente.itipoexp).backcolor;                                
            }
            
            expediente.codcliente = icodcli;

            if (!string.IsNullOrEmpty(refPropia))
                expediente.srefabogado = refPropia;                            

            int nroExp = -1;
            // Collects the outcome of every check; the related-tasks check still runs when the
            // number was left blank.
            bool creo = true;

            // Comprobar si el número de expediente es nulo
            if(expediente.expediente == null)
            {
                MessageBoxHelper.ShowInfo("No se puede dejar el número de {0} en blanco.", AppContext.AppContext.EtiquetasIni.ExpTitulo2);
                this.expediente.Focus();
                creo = false;
            }

            // With no type selected, the tasks lookup is made for type code 0.
            if (configuracion.bTareasRelacionadasExp && !icodcli.HasValue && Modelo.Factorias.Servicios.ServicioExpedientes.tieneTareasAsociadasTipoExpedien(this.instancia, this.numEmpresa, expediente.itipoexp ?? 0))
            {
                MessageBoxHelper.ShowInfo("Este tipo de {0} tiene tareas relacionadas. Es necesario seleccionar un cliente.", AppContext.AppContext.EtiquetasIni.ExpTitulo2);
                seleccionarCliente();

                // The picker may have been cancelled; the record is not created without a client.
                if (!icodcli.HasValue)
                {
                    creo = false;
                    this.expediente.Focus();
                }
            }
            if (creo)
            {
                // Safe to unbox here because creo is only still true when the number was not null.
                nroExp = (int)this.expediente.Valor;

                // Si el contador es exclusivo por tipo solo se comprueban los expedientes del tipo seleccionado
                int? tipoComprobar = this.configuracion.ContExh == 1 ? codTipoExp : null;

                // With the per-type counter (ContExh 1) only this type is searched; otherwise
                // tipoComprobar is null and all types are searched.
                if (Modelo.Factorias.Servicios.ServicioExpedientes.ExisteExpediente(instancia, numEmpresa, nroExp, expediente.iyear, tipoComprobar))
                {
                    string texto = string.Format("Ya existe un {0} con el número {1}/{2}.", AppContext.AppContext.EtiquetasIni.ExpTitulo2, this.expediente.Valor, expediente.iyear);

                    // Si es el número propuesto por defecto se pasa al siguiente disponible
                    if (nroExp == numExpInicial)
                    {
                        // If proposed 15 exists, 16 exists and 17 is free, the loop stops at 17
                        // and the record takes 17.
                        creo = MessageBoxHelper.Confirm(string.Format("{0} Se cambiará el número de {1} al siguiente disponible. ¿Deseas continuar?", texto, AppContext.AppContext.EtiquetasIni.ExpTitulo2));
                                                    
                        if (creo)
                        {
                            // Buscar nuevo contador
                            do
                            {
                                nroExp++;
                            } while (Modelo.Factorias.Servicios.ServicioExpedientes.ExisteExpediente(instancia, numEmpresa, nroExp, expediente.iyear, tipoComprobar));

                            expediente.expediente = nroExp;
                        }
                    }
                    else
                    {
                        // A number typed by the user that already exists is kept if confirmed,
                        // giving a second record with the same number and year.
                        creo = MessageBoxHelper.Confirm(string.Format("{0} ¿Deseas continuar?", texto));
                    }
                }
            }

            // Guardar sets no DialogResult of its own: the dialog closes with OK once the case is
            // made; every path that leaves creo false keeps the form open for correction.
            if (creo)
            {
                if(GuardarDatos){

                    // Si " OK " crea el expediente y devuelve el identificador con el que se ha grabado
                    // el expediente en la base de datos.
                    inumexp = Modelo.Factorias.Servicios.ServicioExpedientes.crearExpediente(instancia, numEmpresa, expediente, configuracion);

                    // The client is linked after creation by using the returned identifier and
                    // year.
                    if(icodcli.HasValue){
                        ServicioExpedientes.anhadirClienteAExpediente(instancia, numEmpresa, inumexp, expediente.iyear, (int)icodcli);
                    }

                    if (operador != null)
                    {
                        //En este caso hay que seleccionar el principal
                        int codUsu = ServicioOperador.obtenerCodUsuOperador(instancia, operador.CodOpe, numEmpresa);
                        // Only an operator mapped to a user becomes principal; the last argument
                        // adds that user to the work tab unless bNoAnhadirUsuAPestanhaTrab is set.
                        if (codUsu > 0)
                        {
                            expediente.codsubusu = codUsu;
                            ServicioExpedientes.cambiarUsuarioPrincipalExpediente(instancia, numEmpresa, inumexp, expediente.iyear, expediente.codsubusu, !configuracion.bNoAnhadirUsuAPestanhaTrab);
                        }
                    }
                }
                else{
                    // -1 tells the caller nothing was written.
                    inumexp = -1;
                }

                // Variables para devolver los datos del expediente
                iyear = expediente.iyear;
                // May differ from the number typed in if it was bumped to the next free one.
                numexpedien = (int) expediente.expediente;
                numtipoexp = expediente.itipoexp;
                dfechaaltaexp = expediente.dfechaalta;
                // Setting DialogResult on a modally shown form closes it.
                DialogResult = DialogResult.OK;
            }
            else DialogResult = DialogResult.None;
        }
        
        /// <summary>
        /// List mode reads the combo's current value; picker mode uses the stored codTipoExp.
        /// </summary>
        private int? ObtenerTipoExpediente()
        {
            if (configuracion.bverseleccionexp == false)
            {
                if (itipoexp.CampoCombo.SelectedValue != null)
                    return (int)itipoexp.CampoCombo.SelectedValue;
                else
                    return null;
            }
            else
                return codTipoExp;
        }

        /// <summary>
        /// Clears both the shown name and the code, so ObtenerTipoExpediente and the counter see no
        /// type.
        /// </summary>
        private void LimpiarTipoSeleccionado() {
            itipoexp.Valor = string.Empty;
            this.codTipoExp = null;
        }

        private bool AbrirFormExpPredef(string filtro = null)
        {
            // The picker is disposed when the block ends, whether or not a type was chosen.
            using (frmExpedienPredefinidos f = new frmExpedienPredefinidos(this.contexto, this.configuracion, false))
            {
                f.txtIniTecleado = filtro;
                // The counter column is shown only when ContadoresAuto is null or 0.
                f.MostrarColumnaContador = (configuracion.ContadoresAuto ?? 0) == 0;                

                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.codTipoExp = f.itipoexp;

                    // With counters per type, the proposed number follows the new type.
                    if (this.configuracion.ContExh == 1)
                        expediente.Valor = this.ObtenerContador();

                    itipoexp.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(this.instancia, this.numEmpresa, (int)this.codTipoExp).tipoexp1;
                    return true;
                }
            }
            return false;
        }

        public void setExpedienteEnabled(bool enabled)
        {
            expediente.Enabled = enabled;
        }

        public void setItipoExpEnabled(bool enabled)
        {
            itipoexp.Enabled = enabled;
        }

        /// <summary>
        /// Uses the application-wide user context, not the one passed to this form; on OK the name
        /// shown is refreshed.
        /// </summary>
        private void seleccionarCliente() {
            frmSeleccionarFicha fSelFicha = new frmSeleccionarFicha(AppContext.AppContext.ContextoUsu, frmSeleccionarFicha.tipoSeleccion.SoloClientes, false, false);
            
            if (fSelFicha.ShowDialog() == DialogResult.OK) {
                icodcli = fSelFicha.icodcliSeleccionado;
                fillTextTxtCliente();
            }
        }
        #endregion

        private void frmAltaExpediente_Load(object sender, EventArgs e)
        {
            // Bulk mode replaces the constructor's title and number label.
            if (CreacionEnBloque)
            {
                Text = string.Format("Alta de {0}", AppContext.AppContext.EtiquetasIni.ExpTitulo2);
                expediente.Etiqueta = string.Format("Número de {0}", AppContext.AppContext.EtiquetasIni.ExpTitulo2);
            }
        }

        #region Eventos
        
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Alta();
        }

        private void check_Click(object sender, EventArgs e)
        {
            // Sorts on every click whatever the check state; the sorted copy replaces the combo's
            // data source.
            DataTable dt = (DataTable)itipoexp.CampoCombo.DataSource;

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Null names become empty strings so the ordering compares strings only; those
                    // rows sort first.
                    if (dr["tipoexp"] == null || dr["tipoexp"] == DBNull.Value)
                        dr["tipoexp"] = "";
                }
            }
            
            var orderedSequence = from row in dt.AsEnumerable()
                                  orderby row["tipoexp"]
                                  select row;

            itipoexp.CampoCombo.DataSource = orderedSequence.CopyToDataTable();
        }

        private void itipoexp_SelectedIndexChanged(object sender, EventArgs e) {

            // Keeps the shared type code in step with the combo before any counter update.
            this.codTipoExp = (int)itipoexp.CampoCombo.SelectedValue;

            // Si el contador de expedientes es del tipo "Exclusivo por Tipo", asignar el número al control
            if (this.configuracion.ContExh == 1)            
                if (MessageBoxHelper.ShowQuestion("¿Deseas actualizar el número de " + AppContext.AppContext.EtiquetasIni.ExpTitulo2 + " para que coincida con el del tipo seleccionado?") == DialogResult.Yes)
                    expediente.Valor = this.ObtenerContador();
        }

        private void frmAltaExpediente_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape and Enter reach the form before the focused field
            // handles them.
            if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
            if (e.KeyCode == Keys.Return)
                Alta();
        }

        private void btnTipoExp_Click(object sender, EventArgs e)
        {
            AbrirFormExpPredef();            
        }

        private void itipoexp_DoubleClick(object sender, EventArgs e)
        {
            AbrirFormExpPredef();
        }

        private void itipoexp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                // The filter is the current text plus the typed key, for example "Ci" then 'v'
                // gives "Civ"; the key is consumed only when a type is chosen.
                e.Handled = AbrirFormExpPredef(itipoexp.Text + e.KeyChar.ToString());
            }
            else {
                // Backspace clears the selected type instead of editing the text.
                if (e.KeyChar == Convert.ToChar(Keys.Back))
                    LimpiarTipoSeleccionado();
            }

        }

        private void itipoexp_keyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the type in picker mode, where the field itself is read-only.
            if (e.KeyCode == Keys.Delete)
                LimpiarTipoSeleccionado();
        }

        #endregion

        private void btnCliente_Click_1(object sender, EventArgs e)
        {
            seleccionarCliente();
        }
    }
}
