using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Linq;
using static Modelo.Auxiliar.ExcelExport;
using Comun.Auxiliar.Excel;
using Modelo.Gestor;
using static Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Clase que permite mostrar un formulario para exportar información a Excel.
    /// </summary>
    public partial class frmExportarExcel : Controles.IxraLix.BeltaLia
    {

        /// <summary>
        /// Método que permite obtener las configuraciones de tablas de la plantilla seleccionada que están marcadas más información.
        /// </summary>
        /// <param name="tabla">Nombre de la tabla de la plantilla</param>
        /// <returns>InfoTabla</returns>
        ConsultaSqlDatos InfoTablaRelacionada(string tabla)
        {
            // This is an exact, case-sensitive match on AliasTabla, and it returns null when no
            // related table has that alias.
            return InfoTablasRelacionadas.Find(i => i.AliasTabla == tabla);
        }

        private string tabla;
        private Operador oper;
        private string instancia;
        private List<Columna> columnasAll; // Todas las columnas de la tabla principal
        private ModulosControl modulo;
        private List<Columna> columnasVisibles;
        private TipoExportacion tipoExportacion;
        private List<ConsultaSqlDatos> InfoTablasRelacionadas; // Las tablas con campos que se quieren obtener (más inf.)
        private Boolean esAlta = false;
        private OrigenListado _origen = OrigenListado.Gestor;
        private plantilla objPlantilla;
        private List<etiexcelVisibilidad> visibilidad;
        /// <summary>
        /// These modules keep their visibility rows for the named table apart from the shared rows,
        /// keyed by module name.
        /// </summary>
        private Dictionary<ModulosControl, string> modulosVisibilidadEspecial = new Dictionary<ModulosControl, string>
        {
        };

        /// <summary>
        /// Constructor de la clase frmExportarExcel.
        /// </summary>
        /// <param name="oper">Operador de la sesión.</param>
        /// <param name="tabla">Nombre de la tabla de la cual se quiere exportar información.</param>
        /// <param name="tipoExportacion">Tipo de exportación.</param>
        /// <param name="columnastodo">Conjunto de Columnas.</param>        
        /// <param name="InfoTablasRelacionadas">Conjunto de tablas relacionadas de las que se puede obtener más información.</param>
        public frmExportarExcel(string instancia, Operador oper, string tabla, TipoExportacion tipoExportacion, List<Columna> columnastodo, List<ConsultaSqlDatos> InfoTablasRelacionadas, ModulosControl? modulo, plantilla obj = null, string nombreTablaCombo = "", OrigenListado origen = OrigenListado.Gestor)
        {
            InitializeComponent();
            this.tipoExportacion = tipoExportacion;
            columnasAll = columnastodo;
            this.InfoTablasRelacionadas = InfoTablasRelacionadas;
            this.tabla = tabla;
            this.oper = oper;
            this.instancia = instancia;
            // modulo must have a value; Value on a null ModulosControl? throws
            // InvalidOperationException.
            this.modulo = modulo.Value;
            esAlta = obj == null;
            _origen = origen;

            if (esAlta) CrearPlantilla("Nueva Plantilla", "");
            else objPlantilla = obj;

            if (objPlantilla != null) txtnombre.Text = objPlantilla.modelo;
            else
            {
                txtnombre.Text = "Nueva Plantilla";
                txtnombre.ReadOnly = false;
            }

            lbxColumnas.DisplayMember = "texto";
            lbxColumnas.ValueMember = "campo";

            lbxSeleccionadas.DisplayMember = "TextoCompleto";
            lbxSeleccionadas.ValueMember = "campo";

            // This must run before any call to MostrarCampos. getVisibilidad reads visibilidad,
            // and with the list still unset the lookup would throw instead of hiding the field.
            obtenerVisibilidadColumnas();

            CargarPlantillaSeleccionada(objPlantilla);

            MostrarCampos();

            cmbSeleccionTabla.DisplayMember = "Descripcion";

            foreach (ConsultaSqlDatos i in InfoTablasRelacionadas)
            {
                cmbSeleccionTabla.Items.Add(i);
            }
            // An empty list of related tables leaves the combo holding only nombreTablaCombo.
            if (cmbSeleccionTabla.Items.Count < 1)
            {
                // The placeholder is a plain string, not a ConsultaSqlDatos. getTablaSeleccionada,
                // MostrarCampos and btnConfiguracion_Click all test Enabled before casting, so the
                // combo being disabled is what keeps them from casting it.
                cmbSeleccionTabla.Items.Add(nombreTablaCombo);
                cmbSeleccionTabla.Enabled = false;
            }

            // The combo always has at least one item here. Moving from -1 to 0 raises
            // SelectedIndexChanged, which reruns MostrarCampos limited to the first related table;
            // the earlier call showed columns of every table.
            cmbSeleccionTabla.SelectedIndex = 0;


            if (_origen == OrigenListado.Personalizado)
            {
                this.Text = "Listado Personalizado";
                label2.Text = "Campos a Imprimir";
            }
        }

        // <summary>
        /// Método que se ejecuta cuando se carga el formulario.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void frmExportarExcel_Load(object sender, EventArgs e)
        {
        }

        // <summary>
        /// Método que permite agregar todos los campos disponibles para incluidos para exportar.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void btnDerTodos_Click(object sender, EventArgs e)
        {
            // This moves everything currently offered, which means only the current table's
            // visible, unselected fields, in alphabetical order.
            foreach (Columna i in lbxColumnas.Items) lbxSeleccionadas.Items.Add(i);
            lbxColumnas.Items.Clear();
        }

        // <summary>
        /// Método que permite agregar el campo seleccionado de disponibles para exportar.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void btnDer_Click(object sender, EventArgs e)
        {
            MoverCampoDerecha();
        }

        // <summary>
        /// Método que permite eliminar el campo seleccionado de exportación.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void btnIzq_Click(object sender, EventArgs e)
        {
            MoverCampoIzq();
        }

        /// <summary>
        /// Método que permite eliminar los campos seleccionados de exportación.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void btnIzqTodos_Click(object sender, EventArgs e)
        {
            string tabla = getTablaSeleccionada();

            foreach (Columna i in lbxSeleccionadas.Items)
            {
                // Only fields of the table shown in the combo go back to the available list,
                // appended unsorted and without a visibility recheck. The rest leave the selection
                // and reappear once MostrarCampos rebuilds the list from columnasAll.
                if (i.Tabla == tabla) lbxColumnas.Items.Add(i);
            }

            lbxSeleccionadas.Items.Clear();
        }

        // <summary>
        /// Método que permite subir un campo en la etiqueta.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void btnSubir_Click(object sender, EventArgs e)
        {
            // Index 0 cannot move up, and -1 means nothing is selected.
            if (lbxSeleccionadas.SelectedIndex > 0)
            {
                Columna item = (Columna)lbxSeleccionadas.SelectedItem;
                int indice = lbxSeleccionadas.SelectedIndex - 1;

                lbxSeleccionadas.Items.Remove(item);
                lbxSeleccionadas.Items.Insert(indice, item);

                // Reselecting the moved item lets repeated clicks keep moving it.
                lbxSeleccionadas.SelectedIndex = indice;
            }
        }

        // <summary>
        /// Método que permite bajar un campo en la etiqueta.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void btnBajar_Click(object sender, EventArgs e)
        {
            // The last item cannot move down, and -1 (nothing selected) is excluded as well.
            if (lbxSeleccionadas.SelectedIndex >= 0 && lbxSeleccionadas.SelectedIndex < lbxSeleccionadas.Items.Count - 1)
            {
                Columna item = (Columna)lbxSeleccionadas.SelectedItem;
                int indice = lbxSeleccionadas.SelectedIndex + 1;

                lbxSeleccionadas.Items.Remove(item);
                // Example: in [A, B, C] with B selected, removing B gives [A, C], and inserting at
                // 2 gives [A, C, B].
                lbxSeleccionadas.Items.Insert(indice, item);

                lbxSeleccionadas.SelectedIndex = indice;
            }

        }

        /// <summary>
        /// Cierra el formulario.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e">Argumentos del evento.</param>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        // <summary>
        /// Método que comprueba si alguna tecla del teclado ha sido presionada y cancela el formulario si la tecla es Escape.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void frmExportarExcel_KeyDown(object sender, KeyEventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
        }

        private void permisos()
        {
            // The result is ignored. For a new template, the settings apply to the record created
            // when the dialog opened.
            frmPlantillaPermisos frm = new frmPlantillaPermisos(objPlantilla, instancia);
            if (frm.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void guardar()
        {

            bool modificar = objPlantilla != null; // Ya se ha hecho un guardado de la plantilla

            string listacampos = "";
            string sep = "";

            foreach (Columna i in lbxSeleccionadas.Items)
            {
                // The stored order is the list order, which is the export order. For example,
                // CampoCompleto values A, B and C give "A,B,C" with no trailing comma; an empty
                // selection gives "".
                listacampos += sep + i.CampoCompleto;
                sep = ",";
            }

            if (!modificar) CrearPlantilla(txtnombre.Text, listacampos);
            else
            {
                // esAlta never changes after construction. In a new-template session every save
                // therefore asks through frmGuardarPlantilla whether to overwrite the record
                // created at open or to create another under a new name, which then becomes
                // objPlantilla.
                if (!esAlta) ActualizarPlantilla(listacampos);
                else
                {
                    frmGuardarPlantilla frm = new frmGuardarPlantilla(modificar, tabla, instancia, oper);
                    if (frm.ShowDialog() != DialogResult.OK) return;

                    if (frm.Sobreescribir) ActualizarPlantilla(listacampos);
                    else CrearPlantilla(frm.Nombre, listacampos);
                }
            }
        }


        /// <summary>
        /// Crear plantilla nueva
        /// </summary>
        /// <param name="modelo">Nombre de la plantilla</param>
        /// <param name="listacampos">Listado de campos</param>
        private void CrearPlantilla(string modelo, string listacampos)
        {
            objPlantilla = new plantilla();
            objPlantilla.modelo = modelo;
            objPlantilla.tabla = tabla;
            objPlantilla.usuario = oper.CodOpe;
            objPlantilla.listacampos = listacampos;
            // This also runs from the constructor for a new template, so a record named "Nueva
            // Plantilla" with an empty field list is stored as soon as the dialog opens. After
            // construction objPlantilla is therefore never null.
            Modelo.Factorias.Servicios.ServicioGestorConsultas.crearPlantilla(instancia, objPlantilla);
        }


        /// <summary>
        /// Actualizar plantilla
        /// </summary>
        /// <param name="listacampos">Listado de campos</param>
        private void ActualizarPlantilla(string listacampos)
        {
            // The name always comes from the text box, including when frmGuardarPlantilla chose to
            // overwrite.
            objPlantilla.modelo = txtnombre.Text;
            objPlantilla.usuario = oper.CodOpe;
            objPlantilla.listacampos = listacampos;
            Modelo.Factorias.Servicios.ServicioGestorConsultas.actualizarPlantilla(instancia, objPlantilla);
        }

        /// <summary>
        /// Método que permite agregar el campo seleccionado de disponibles para imprimir.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void lbxColumnas_DoubleClick(object sender, EventArgs e)
        {
            MoverCampoDerecha();
        }

        /// <summary>
        /// Método que permite quitar el campo seleccionado de los campos a imprimir.
        /// </summary>
        /// <param name="sender">Control que produce el evento.</param>
        /// <param name="e"> Argumentos del evento.</param>
        private void lbxSeleccionadas_DoubleClick(object sender, EventArgs e)
        {
            MoverCampoIzq();
        }

        private void cmbSeleccionTabla_SelectedIndexChanged(object sender, EventArgs e)
        {
            MostrarCampos();
        }

        private string getTablaSeleccionada()
        {
            // The main table is returned when nothing is selected or the combo is disabled; in the
            // disabled case the single item is not a ConsultaSqlDatos.
            if (cmbSeleccionTabla.SelectedIndex < 0 || !cmbSeleccionTabla.Enabled) return tabla;
            else
            {
                ConsultaSqlDatos datos = (ConsultaSqlDatos)cmbSeleccionTabla.Items[cmbSeleccionTabla.SelectedIndex];
                return datos.AliasTabla;
            }
        }

        private void CargarPlantillaSeleccionada(plantilla objPlantilla)
        {
            if (objPlantilla == null) return;
            lbxSeleccionadas.Items.Clear();
            // The available list is filled first so that MostrarCamposSeleccionados can find and
            // remove the entries that become selected.
            MostrarCampos();

            // Templates with codigo 0 or no Columnas keep an empty selection.
            if (objPlantilla.codigo == 0 || objPlantilla.Columnas == null) return;
            List<Columna> columnasPlantilla = new List<Columna>();

            // Buscamos las columnas que coinciden con los campos de la plantilla
            foreach (string campo in objPlantilla.Columnas)
            {
                Columna columna = null;

                // A name without a dot is taken to belong to the main table. Names that match no
                // column in columnasAll are dropped without notice, and null entries are skipped.
                if (campo != null)
                {
                    // Comprobamos si el listado de campos viene con "tabla.campo"
                    if (campo.Contains("."))
                        columna = columnasAll.FirstOrDefault(c => c.CampoCompleto == campo);
                    else
                        columna = columnasAll.FirstOrDefault(c => c.Campo == campo && c.Tabla == this.tabla);
                }

                // Añadimos el campo si se ha econtrado
                if (columna != null)
                {
                    columnasPlantilla.Add(columna);
                    // Columna is a reference type (it is compared with null), so this marks the
                    // caller's own column object. Without it, MostrarCamposSeleccionados would
                    // skip a field whose Visible is false.
                    columna.Visible = true;
                }
            }

            MostrarCamposSeleccionados(columnasPlantilla);
        }

        private void obtenerVisibilidadColumnas()
        {
            visibilidad = new List<etiexcelVisibilidad>();
            var listaTablas = columnasAll.GroupBy(x => x.Tabla).Select(g => g.Key).ToList();
            List<etiexcelVisibilidad> visAux = new List<etiexcelVisibilidad>();
            // For a module listed in modulosVisibilidadEspecial, the mapped table reads rows under
            // the module's name and every other table reads under "". Without an entry, mod stays
            // "" throughout.
            bool tieneVisibilidadEspecial = modulosVisibilidadEspecial.ContainsKey(modulo);
            string mod = "";

            foreach (var tabla in listaTablas)
            {
                if (tieneVisibilidadEspecial)
                    mod = tabla == modulosVisibilidadEspecial[modulo] ? modulo.ToString() : "";

                visibilidad.AddRange(Modelo.Factorias.Servicios.ServicioComun.obtenerVisbilidadEtiexcel(instancia, tabla, mod));
                // A second, separately fetched list is walked by the loop below, because removing
                // entries from visibilidad while enumerating visibilidad itself would throw
                // InvalidOperationException.
                visAux.AddRange(Modelo.Factorias.Servicios.ServicioComun.obtenerVisbilidadEtiexcel(instancia, tabla, mod));
            }
            // Rows for fields absent from columnasAll are dropped, and so are rows tagged with
            // another module. Rows with an empty module apply to every module. All comparisons
            // ignore case.
            foreach (etiexcelVisibilidad eVisibilidad in visAux)
            {
                if (columnasAll.FirstOrDefault(x => x.Tabla.ToLower() == eVisibilidad.tabla.ToLower() && x.Campo.ToLower() == eVisibilidad.campo.ToLower()) == null)
                    visibilidad.Remove(eVisibilidad);
                else if (eVisibilidad.modulo != modulo.ToString() && !string.IsNullOrEmpty(eVisibilidad.modulo))
                    visibilidad.Remove(eVisibilidad);
            }
            // Every column without a visibility row gets one stored with verPlantilla false, so a
            // newly seen field stays out of the available list until it is switched on through the
            // configuration dialog.
            foreach (Columna columna in columnasAll)
            {
                if (visibilidad.FirstOrDefault(x => x.tabla.ToLower() == columna.Tabla.ToLower() && x.campo.ToLower() == columna.Campo.ToLower()) == null)
                {
                    etiexcelVisibilidad visibilidadColumna = new etiexcelVisibilidad();
                    visibilidadColumna.tabla = columna.Tabla;
                    visibilidadColumna.campo = columna.Campo;
                    // The module tag follows the same rule as the read above, so
                    // btnConfiguracion_Click finds the new row again.
                    if (tieneVisibilidadEspecial)
                        visibilidadColumna.modulo = columna.Tabla == modulosVisibilidadEspecial[modulo] ? modulo.ToString() : "";
                    else
                        visibilidadColumna.modulo = "";

                    visibilidadColumna.texto = columna.Texto; visibilidadColumna.verPlantilla = false;
                    visibilidad.Add(visibilidadColumna);
                    Modelo.Factorias.Servicios.ServicioComun.insertarEtiexcelVisibilidad(instancia, visibilidadColumna);
                }

            }
        }

        private void MostrarCampos()
        {
            lbxColumnas.Items.Clear();

            // When the combo is empty or disabled, columnasVisibles is the columnasAll list object
            // itself, not a copy, until the OrderBy below replaces it with a new list.
            if (cmbSeleccionTabla.SelectedIndex >= 0 && cmbSeleccionTabla.Enabled) columnasVisibles = columnasAll.Where(x => x.Tabla == getTablaSeleccionada()).ToList();
            else columnasVisibles = columnasAll;

            // When the combo shows "Expediente" and EsModulo accepts Annadir or Expedientes, three
            // fields looked up by name in any table are offered too. Any that are missing are
            // skipped.
            if (cmbSeleccionTabla.SelectedItem != null && cmbSeleccionTabla.Text == "Expediente" && modulo.EsModulo(ModulosControl.ControlExpedientes, ModulosControl.GEXPEDIENTES))
            {
                Columna snifpro = columnasAll.FirstOrDefault(c => c.Campo == "snifpro");
                Columna snombrepro = columnasAll.FirstOrDefault(c => c.Campo == "snombrepro");
                Columna nifcontrario = columnasAll.FirstOrDefault(c => c.Campo == "nifcontrario");

                if (snifpro != null) columnasVisibles.Add(snifpro);
                if (snombrepro != null) columnasVisibles.Add(snombrepro);
                if (nifcontrario != null) columnasVisibles.Add(nifcontrario);
            }

            // Columnas visibles ordenadas por el texto
            columnasVisibles = columnasVisibles.OrderBy(c => c.Texto).ToList();

            // Conjunto de campos seleccionados
            HashSet<string> selected = new HashSet<string>();

            // Matching on CampoCompleto keeps a field name that exists in two tables distinct.
            foreach (Columna i in lbxSeleccionadas.Items) selected.Add(i.CampoCompleto);

            bool esExcel = tipoExportacion == TipoExportacion.Normal;
            foreach (Columna i in columnasVisibles)
            {
                // These types are never offered, whatever the visibility settings say.
                if (i.Tipo != TipoColumna.Image && i.Tipo != TipoColumna.ImagePrincipal // Siempre ocultar estas columnas
                    && !selected.Contains(i.CampoCompleto) 
                    && getVisibilidad(i))
                {
                    lbxColumnas.Items.Add(i);
                }
            }
        }

        private bool getVisibilidad(Columna columna)
        {
            bool? a;

            try
            {
                // With no matching row, FirstOrDefault yields null and the property access throws;
                // the catch turns that into false. Since a == true is false for both false and
                // null, a field is offered only when verPlantilla is explicitly true.
                a = visibilidad.FirstOrDefault(x => x.tabla.ToLower() == columna.Tabla.ToLower() && x.campo.ToLower() == columna.Campo.ToLower()).verPlantilla;
                return a == true;
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }

        private void MostrarCamposSeleccionados(List<Columna> columnas)
        {
            lbxSeleccionadas.Items.Clear();
            List<Columna> removeColumns = new List<Columna>();

            foreach (Columna i in columnas)
            {
                // Fields the template names but that are hidden or OCULTO stay out of the
                // selection. guardar builds the list only from lbxSeleccionadas, so they drop out
                // of the field list at the next save.
                if (!i.Visible)
                {
                    continue;
                }
                lbxSeleccionadas.Items.Add(i);

                // Añadimos a la lista de removeColumns las columnas correspondientes
                foreach (Columna j in lbxColumnas.Items)
                {
                    if (i.Campo == j.Campo)
                    {
                        removeColumns.Add(j);
                        break;
                    }
                }
            }

            removeColumns = removeColumns.OrderBy(c => c.Texto).ToList();

            // Eliminamos las columnas insertadas de disponibles a exportar
            foreach (Columna i in removeColumns) lbxColumnas.Items.Remove(i);
        }

        /// <summary>
        /// Método que permite mover un campo de disponible para imprimir a seleccionado para exportar.
        /// </summary>
        private void MoverCampoDerecha()
        {
            if (lbxColumnas.SelectedItems.Count == 0) return;

            // No cambiamos el item de lista mientras recorremos el foreach
            List<Columna> columnasSeleccionadas = new List<Columna>();
            foreach (Columna i in lbxColumnas.SelectedItems)
                columnasSeleccionadas.Add(i);

            // Una vez tengo la lista de seleccionadas, muevo cada campo a seleccionados.
            foreach (Columna i in columnasSeleccionadas)
            {
                lbxColumnas.Items.Remove(i);
                lbxSeleccionadas.Items.Add(i);
            }


        }

        /// <summary>
        /// Método que permite quitar un campo seleccionado para exportar y devolverlo a disponibles.
        /// </summary>
        private void MoverCampoIzq()
        {
            if (lbxSeleccionadas.SelectedItems.Count == 0) return;

            List<Columna> columnasSeleccionadas = new List<Columna>();
            foreach (Columna i in lbxSeleccionadas.SelectedItems)
                columnasSeleccionadas.Add(i);

            // Si la tabla que hay seleccionada en el combo es la tabla padre

            String tabla = getTablaSeleccionada();

            foreach (Columna i in columnasSeleccionadas)
            {
                lbxSeleccionadas.Items.Remove(i);
                // The same rule as btnIzqTodos_Click applies to each removed item.
                if (i.Tabla == tabla) lbxColumnas.Items.Add(i);

            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // btnAceptar's DialogResult is OK, so the dialog closes after this handler even when
            // guardar returns early.
            guardar();
        }

        private void btnPermisos_Click(object sender, EventArgs e)
        {
            permisos();
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            string header = "Todas las BBDD";
            if (cmbSeleccionTabla.SelectedIndex >= 0 && cmbSeleccionTabla.Enabled)
            {
                string headeraux = ((ConsultaSqlDatos)cmbSeleccionTabla.Items[cmbSeleccionTabla.SelectedIndex]).Descripcion;
                if (headeraux != "") header = headeraux;
            }
            List<etiexcelVisibilidad> data = new List<etiexcelVisibilidad>();
            bool tieneVisibilidadEspecial = modulosVisibilidadEspecial.ContainsKey(this.modulo);
            // This local shadows the field this.modulo. It must match how rows are written in
            // obtenerVisibilidadColumnas: the module name for the mapped table, "" otherwise.
            // Columns whose row carries another value are left out of the dialog.
            string modulo = "";
            // columnasVisibles holds every column of the current table, including ones not yet
            // offered, so the dialog can switch them on.
            foreach (Columna columna in columnasVisibles)
            {
                if (tieneVisibilidadEspecial)
                    modulo = columna.Tabla == modulosVisibilidadEspecial[this.modulo] ? this.modulo.ToString() : "";

                etiexcelVisibilidad aux = visibilidad.FirstOrDefault(x => x.tabla.ToLower() == columna.Tabla.ToLower() &&
                    x.campo.ToLower() == columna.Campo.ToLower() && x.modulo.ToLower() == modulo.ToLower());
                if (aux != null) data.Add(aux);

            }
            frmConfigColumnasExcel frm = new frmConfigColumnasExcel(data, header);
            // Only on OK are the rows re-read and the available list rebuilt. The selected list
            // keeps its items and order.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                obtenerVisibilidadColumnas();
                MostrarCampos();
            }
        }
    }
}
