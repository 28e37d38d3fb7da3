/*
 * Shows a dialog for choosing which class-schedule activities, taken from a DataTable of activity
 * rows, a list of clients should be added to, starting from a chosen date. The constructor stores
 * the inputs, sets the message and button, fills up to six checkboxes with distinct activity names
 * of the configured schedule type, and shows the date panel. The checkbox handler keeps
 * actuacionesSeleccionadas matching the ticked boxes. Clicking the OK button writes one record per
 * selected row dated on or after the chosen date, for each client, through
 * GestionFormativa.GrabarISegexpClientes.
 */
using DevExpress.XtraEditors;
using Modelo.Entidades;
using Modelo.GestionFormativa;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public partial class frmIncluirAlumnoEnClases : Form
    {
        #region Variables

        /// <summary>
        /// Read once from the application context when the form is built and passed to every
        /// service call.
        /// </summary>
        private string instancia = Comun.AppContext.AppContext.instancia;
        private int numEmpresa = Comun.AppContext.AppContext.numEmpresa;

        String _mensaje;
        int _inumexp;
        int _iyear;
        int _icodcli;
        int _linea;
        DataTable _actuaciones;
        DateTime _dfechaact;   
        /// <summary>
        /// Captured at construction and handed unchanged to each record written.
        /// </summary>
        Modelo.Entidades.config _config = Comun.AppContext.AppContext.configuracion;
        ServicioClientes.tipoCliente tipoCliente;

        /// <summary>
        /// Lista de actuaciones que se han seleccionado
        /// </summary>
        List<string> actuacionesSeleccionadas = new List<string>();
        
        /// <summary>
        /// Lista de cleintes a los que debemos de insertarles el alumno seleccionado
        /// </summary>
        List<int> _listaIcodcli = new List<int>();

        const string COLUMNACONTROL = "columnaControl";
        #endregion

        #region Constructor
        /// <summary>
        /// listaIcodcli is kept by reference, so the list the caller passes is the one iterated
        /// when OK is clicked.
        /// </summary>
        public frmIncluirAlumnoEnClases(String titulo, String mensaje, MessageBoxButtons botones, DataTable actuaciones, int inumexp, int iyear, List<int> listaIcodcli, ServicioClientes.tipoCliente tipoCliente = ServicioClientes.tipoCliente.Alumno)
        {
            InitializeComponent();
            // Asignamos las variables que llegan
            this.Text = titulo;
            _mensaje = mensaje;
            _actuaciones = actuaciones;
            _inumexp = inumexp;
            _iyear = iyear;
            _listaIcodcli = listaIcodcli;
            this.tipoCliente = tipoCliente;

            lblTextoPrincipal.Text = mensaje;
            lblTextoPrincipal.Font = System.Drawing.SystemFonts.MessageBoxFont;
            
            // Dependiendo del botón pasado, hacemos algo u otro
            switch (botones)
            {
                // Only btnOk exists, so OKCancel shows no cancel button; values other than those
                // listed keep the designer's "&Aceptar" text and DialogResult.OK.
                case MessageBoxButtons.OK:
                case MessageBoxButtons.OKCancel:
                    btnOk.Text = "Aceptar";
                    break;
                // With YesNo the dialog returns DialogResult.Yes when the button is clicked.
                case MessageBoxButtons.YesNo:
                    btnOk.Text = "Sí";
                    btnOk.DialogResult = DialogResult.Yes;
                    break;
            }

            // Must run before the height is set, because showing checkboxes grows the auto-sized
            // container that the height is measured from.
            rellenarCheckbox();
            TieneFecha = true; //este formulario es todo sobre la fecha, se tiene siempre la fecha.
            // Ajustamos el tamaño del formulario dependiendo de los mensajes a mostrar
            this.Height = FlowLayoutPanelContenedor.Size.Height + 40;
        }

        /// <summary>
        /// rellenarCheckbox sets this field directly, which skips the setter's panel and height
        /// changes.
        /// </summary>
        private bool _tieneFecha = false;
        [DefaultValue(false)]
        public bool TieneFecha
        {
            get { return _tieneFecha; }
            set
            {
                // Setting true shows the date panel, resets the date to today and grows the form
                // by the panel height; the constructor's later height assignment replaces that
                // growth.
                _tieneFecha = value;
                if (_tieneFecha)
                {
                    pnlFecha.Visible = true;
                    mnFechaDesde.Valor = DateTime.Today;
                    this.Height += pnlFecha.Height;
                }
                else
                    pnlFecha.Visible = false;
            }
        }

        public DateTime FechaSeleccionda
        {
            get
            {
                // Convert.ToDateTime turns a null Valor into DateTime.MinValue.
                return Convert.ToDateTime(mnFechaDesde.Valor);
            }
            set
            {
                mnFechaDesde.Valor = value;
            }
        }
        private void rellenarCheckbox()
        {
            actuacionesSeleccionadas =  new List<string>();//limpiamos la lista, por lo que las actuaciones no estan seleccionadas
            int numCheck = 1;
            // With an empty table no checkbox is shown, the list stays empty and OK writes
            // nothing.
            if(_actuaciones.Rows.Count>0)
            {
                _tieneFecha = true;
                // Hay que rellenar los controles 
                String nomDefecto = "horario de clases";
                // The first configured value, if any, replaces the default type name; the
                // comparison below lowercases both sides, so case does not matter.
                List<combovaloresusu> lco = ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, "controlasistencia", "tipoact");
                if(lco.Count>0)
                    nomDefecto = lco[0].valor;
                // Mostramos en los checkbox las actuaciones de tipo "horario de clase"
                var listado = _actuaciones.AsEnumerable().Where(r => r["tipo"].ToString().ToLower() == nomDefecto.ToLower()).Select(r => r["sactuacion"].ToString()).Distinct().ToList();
                // Only the first six names get a checkbox; any later names are left out of the
                // selection.
                foreach (var item in listado)
                {
                    // From the seventh name on, numCheck matches no case and the name gets no
                    // checkbox.
                    switch (numCheck)
                    {
                        case 1:
                            checkBoxActu1.Visible = true;
                            checkBoxActu1.Enabled = true;
                            checkBoxActu1.Text = item;
                            break;
                        case 2:
                            checkBoxActu2.Visible = true;
                            checkBoxActu2.Enabled = true;
                            checkBoxActu2.Text = item;
                            break;
                        case 3:
                            checkBoxActu3.Visible = true;
                            checkBoxActu3.Enabled = true;
                            checkBoxActu3.Text = item;
                            break;
                        case 4:
                            checkBoxActu4.Visible = true;
                            checkBoxActu4.Enabled = true;
                            checkBoxActu4.Text = item;
                            break;
                        case 5:
                            checkBoxActu5.Visible = true;
                            checkBoxActu5.Enabled = true;
                            checkBoxActu5.Text = item;
                            break;
                        case 6:
                            checkBoxActu6.Visible = true;
                            checkBoxActu6.Enabled = true;
                            checkBoxActu6.Text = item;
                            break;
                    }
                    numCheck++;
                }
                // The designer creates every checkbox as checked, so every shown name starts as
                // selected.
                actuacionesSeleccionadas = listado.Take(6).ToList();//marcamos todas las actuaciones, como si estuvieran seleccionadas
                
            }
            
        }

        #endregion   


        #region Método Crear Curso y añadir a Alumnos

        /// <summary>
        /// Inserta un alumno en actuaciones del curso
        /// </summary>
        private void IncluirAlumnoEnCurso(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, config config, ServicioClientes.tipoCliente tipoCliente, List<int> listaIcodcli)
        {
            // When every box is unticked, nothing is written.
            if(actuacionesSeleccionadas.Count>0)
            {
                // Rows are matched by sactuacion alone, so every row bearing a selected name is
                // taken, whatever its tipo.
                var rows = _actuaciones.AsEnumerable().Where(r => actuacionesSeleccionadas.Contains(r["sactuacion"].ToString())).ToArray();
                // Columns are read by position, so the table must hold a date-convertible value at
                // index 2 and an int-convertible one at index 8.
                var fechas = rows.Select(r => Convert.ToDateTime(r[2])).ToList();
                var liniasact = rows.Select(r => Convert.ToInt32(r[8])).ToList();
                DateTime fechaDesde = Convert.ToDateTime(mnFechaDesde.Valor);
                // i keeps fechas and liniasact aligned with rows, since all three come from the
                // same array in the same order.
                int i = 0;
                foreach (var item in rows)
                {
                    foreach(int codigo in _listaIcodcli)//para cada cliente seleccionado
                    {
                        // The start date is included: with fechaDesde set to Today (midnight of
                        // the 10th), a row at 09:00 on the 10th is written and one on the 9th is
                        // skipped.
                        if( fechas[i]>=fechaDesde)
                            GestionFormativa.GrabarISegexpClientes(instancia, numEmpresa, _inumexp, _iyear, fechas[i], liniasact[i], codigo, tipoCliente, config);
                    }
                    i++;
                }
            }            
        }


        #endregion

        /// <summary>
        /// Insertar el alumno en cada una de las actuaciones
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The form then closes with btnOk's DialogResult once the click is handled.
            IncluirAlumnoEnCurso(instancia, numEmpresa, _inumexp, _iyear, _dfechaact, _linea, _config, tipoCliente, _listaIcodcli);
        }

        /// <summary>
        /// Miramos que actuaciones estan seleccionadas
        /// </summary>
        private void checkBoxActu1_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all six checkboxes; the designer sets Checked before attaching this
            // handler, so it only fires on user changes, and re-ticking a box adds its name at the
            // end of the list.
            CheckBox cb = (CheckBox)sender;
            if(cb.Checked && !actuacionesSeleccionadas.Contains(cb.Text))
                actuacionesSeleccionadas.Add(cb.Text);
            else if(actuacionesSeleccionadas.Contains(cb.Text))
                actuacionesSeleccionadas.Remove(cb.Text);
        }
    }
}
