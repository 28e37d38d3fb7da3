/*
 * Shows a modal grid where the user ticks several rows of a SQL query result, and turns those
 * ticks into a SQL predicate that callers read back. The constructor builds the grid columns and
 * the filter panel. On Load, a ProgressForm runs CargarDatos, which wraps the caller's query so
 * each row gets a computed sel column (1 when the row matches the predicate ConsultaInterna) and
 * ticked rows sort first. Ticks are kept in two places: the sel column of the shared DataTable
 * datos, and valoresSeleccionados, keyed by the id column's text. Aceptar rebuilds ConsultaInterna
 * from valoresSeleccionados before hiding the form.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Modelo.Servicios.ServicioEstados;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    public class frmSeleccionMultiple : Controles.IxraLix.MNAdjustableForm
    {
        //*************************************************
		// Atributos
		//*************************************************
        private string campo;
        /// <summary>
        /// SQL predicate that decides which rows come back with sel = 1. Callers preset it through
        /// AsignarFiltro, and it is rebuilt from valoresSeleccionados before each reload and on
        /// Aceptar.
        /// </summary>
        private string ConsultaInterna;
        /// <summary>
        /// Table bound to the grid. Marking code writes the sel column of this same table, so it
        /// must not be replaced while a worker is iterating it.
        /// </summary>
        private DataTable datos;
        private DataTable customDataSource;
        private bool todoMarcado;
        private bool seleccionPorRango;
        /// <summary>
        /// Stops the Load handler from querying again if the form is shown more than once.
        /// </summary>
        private bool datosCargados;

        //Parámetros
	    private string instancia;
	    private int numEmpresa;
        private string campoId;
        private string consultaSql;
	    /// <summary>
	    /// Maps the id value's ToString() text to the grid row index it had when it was ticked.
	    /// String keys let ticks from different loads match the same row, and an id can hold a
	    /// "value|company" pair that ObtenerConsultaInterna splits.
	    /// </summary>
	    public Dictionary<object,int> valoresSeleccionados = new Dictionary<object,int>();
        /// <summary>
        /// Maps data field names to column captions. The keys feed grid columns and the search
        /// field, and the values fill the search combo in the same enumeration order.
        /// </summary>
        private Dictionary<string, string> columnas;
        public bool usarCodigo;
        private bool usarTablaComun = false;

        public List<object> Valores
        {
            get
            {
                // The keys are the id texts, not the original typed values, so callers must
                // convert them back (as seleccionarUsuarios does with Convert.ToInt32).
                return valoresSeleccionados.Keys.ToList();
            }
        }

        public DataTable CustomDataSource { 
            get {
                return customDataSource;
            } set {
                // Assigning a custom table also makes it the grid's data. CargarDatos then returns
                // early, so no SQL is run for this form.
                customDataSource = value;
                datos = customDataSource;
            } 
        }

        public List<object> CustomDataValues { get; set; }

	    //Rangos
	    public List<string> rangos = new List<string>();

	    //Parámetros


        public string Descripcion { set { this.Text = value; if(dgvDatos.Columns.Count>0) dgvDatos.Columns[dgvDatos.Columns.Count-1].HeaderText = value; } }
	
	    private string estado = "";
        private int indiceCampo = -1;

        public string CampoBusqueda
        {
            get
            {
                // indiceCampo indexes the columnas keys in the same order as cbxBusqueda lists
                // their captions. Before the combo is filled it is -1, and the empty string
                // returned then means "no search field".
                if (indiceCampo >= 0 && indiceCampo < columnas.Keys.Count)
                    return columnas.Keys.ToArray()[indiceCampo];
                else
                    return "";
            }
        }

        public IEnumerable<DataRow> Seleccion
        {
            get
            {
                // Reads the sel column rather than valoresSeleccionados. It reflects ticks made in
                // the grid as well as rows the query marked through ConsultaInterna.
                return datos.Rows.Cast<DataRow>().Where(fila => fila.Field<int>("sel") == 1);
            }
        }

        public string consultaTablaAparte = "";
        /// <summary>
        /// Read only inside the constructor, by OrganizarCampos, so changing it after construction
        /// does not show or hide the status panel.
        /// </summary>
        public int incluirFiltro = 1;
		
	//Constructor
	public frmSeleccionMultiple(string instancia, int numEmpresa, string campo, string consultaSql, Dictionary<string,string> columnas)
	{
        // Designer controls must exist before CrearColumnas and OrganizarCampos touch dgvDatos,
        // panelFiltro and cbxEstado.
        InitializeComponent();

        this.instancia = instancia;
        this.numEmpresa = numEmpresa;
        this.campoId = campo;
        this.consultaSql = consultaSql;
        this.columnas = columnas;
        // campo and campoId start equal. campo names the field written into predicates, and
        // campoId names the grid and table column read for ids.
        this.campo = campo;

        CrearColumnas();

		OrganizarCampos();
}
      

	//Public			
	public static object[] SeleccionarTrabajador(string instancia, int numEmpresa, IEnumerable<int> trabajadores_sel)
	{
		// Not used afterwards; the result comes from Seleccion.
		List<int> trabajadores = new List<int>();
        
        string sql = "select icodcli, snombrecli, tipobd from clientes where tipobd = 1";
        Dictionary<string,string> columnas = new Dictionary<string,string>();

        columnas.Add("snombrecli", "Trabajador");

        frmSeleccionMultiple frm = new frmSeleccionMultiple(instancia, numEmpresa, "icodcli", sql, columnas);
        
		// Preselected workers become an IN predicate. For ids 4 and 9 the filter reads "icodcli in
		// (4,9)", so those rows load with sel = 1 and sort to the top.
		if (trabajadores_sel.Count() > 0)
		{
			string consulta = string.Join(",", trabajadores_sel.Select(x => x.ToString()).ToArray());
			frm.AsignarFiltro("icodcli in ({0})", consulta);
		}

		object[] objetos = null;
		
		// Returns null when the dialog is cancelled. Otherwise it returns an array of anonymous
		// objects with id and nombre taken from the rows whose sel is 1.
		if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			objetos = frm.Seleccion.Select(fila => new { id = fila.Field<int>("icodcli"), nombre = fila.Field<string>("snombrecli") }).ToArray();
		
		return objetos;
	}

	public static void seleccionarUsuarios(string _instancia, int _numEmpresa, List<int> listaUsuarios, TextBox vistaprevia, CheckBox chkRecordatorio)
	{

        	// The left join keeps users that have no matching client row.
        	string consulta = "select icodsubusu, nombre, estadoCli from subusu\r\n" +
							"\t\t\t\t\t\t\t\t\tleft JOIN clientes C ON subusu.icodsubusu = C.CodSubUSu and C.tipobd = 1";
			
			Dictionary<string,string> columnas = new Dictionary<string,string>();
			columnas.Add("nombre", "Usuario");

	        frmSeleccionMultiple frm = new frmSeleccionMultiple(_instancia, _numEmpresa, "icodsubusu", consulta, columnas);
				
			// Existing ids are sent in as the initial predicate, for example "icodsubusu in
			// (3,8)", so they appear ticked when the grid loads.
			if (listaUsuarios.Count > 0)
			{
				string consultaFiltro = "";
	        	foreach (int id in listaUsuarios)
					consultaFiltro = consultaFiltro + (consultaFiltro != "" ? "," : "") + id;
				frm.AsignarFiltro("icodsubusu in (" + consultaFiltro + ")");
			}
			
	
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
	        {
	            // On OK the caller's list is replaced in place with the ticked ids. The ids are
	            // parsed from the string keys of valoresSeleccionados.
	            listaUsuarios.Clear();
		        foreach (object item in frm.valoresSeleccionados.Keys)
					listaUsuarios.Add(Convert.ToInt32(item));
					
				string nombres = "";
	            // Each name is looked up separately and the names are joined with ';' for the
	            // preview text box. The reminder box ends up checked only if at least one user was
	            // chosen.
	            foreach (int id in listaUsuarios)
	            {
	                string nombre = ServicioUsuarios.obtenerNombreUsuario(_instancia, _numEmpresa, id);
	                nombres += (nombres != "" ? ";" : "") + nombre;
	            }
	            
	            vistaprevia.Text = nombres;
	            chkRecordatorio.Checked = listaUsuarios.Count > 0;
	        }
	}

    public void CrearColumnas()
    {
        // Columns are built by hand because AutoGenerateColumns is off. Only the sel check box,
        // the hidden id and the columnas entries show.
        dgvDatos.Columns.Clear();
        dgvDatos.AutoGenerateColumns = false;

        DataGridViewCheckBoxColumn colCheck = new DataGridViewCheckBoxColumn();
        colCheck.Name = "chkColumn";
        colCheck.HeaderText = "Sel";
        // Bound to the sel column that ConstruirConsulta adds to every row.
        colCheck.DataPropertyName = "sel";
        colCheck.Width = 25;
        dgvDatos.Columns.Add(colCheck);

        DataGridViewTextBoxColumn colCodigo = new DataGridViewTextBoxColumn();
        // Hidden, but Marcar reads the row's id from this cell by name, so the column must exist
        // even when columnas does not list campoId.
        colCodigo.Visible = false;
        colCodigo.Name = this.campoId;
        colCodigo.HeaderText = this.campoId;
        colCodigo.DataPropertyName = this.campoId;
        dgvDatos.Columns.Add(colCodigo);

        foreach (string campo in columnas.Keys)
        {
            DataGridViewTextBoxColumn colDescripcion = new DataGridViewTextBoxColumn();
            colDescripcion.Name = campo;
            colDescripcion.HeaderText = columnas[campo];
            colDescripcion.DataPropertyName = campo;
            // When the id field is also listed in columnas, it gets a narrow 100-pixel column and
            // the rest get 300.
            colDescripcion.Width = campo == campoId ? 100 : 300;
            dgvDatos.Columns.Add(colDescripcion);
        }
    }

    private void CargarDatos()
    {
        try
        {
            // A custom table replaces the database entirely.
            if (CustomDataSource != null) return;

            // Capturamos la relacion usuarios - objetos
            bool cambiarValores = datos == null;
            // On the first load (datos null) the caller's preset ConsultaInterna is kept and later
            // read back into valoresSeleccionados. On reloads the predicate is rebuilt from the
            // current ticks first, so ticks made in the grid survive the new query.
            if (!cambiarValores)
                ObtenerConsultaInterna();

            // Ejecutamos la consulta sql
            string consultaSqlCompleta = ConstruirConsulta();
            datos = ServicioGestorConsultas.obtenerDatos(instancia, usarTablaComun, numEmpresa, consultaSqlCompleta);

            // Asignamos los valores a mostrar
            if (cambiarValores)
                AsignarValores();
               
        }
        catch (Exception ex)
        {
            // Errors are shown here and not rethrown, so the calling worker continues as if the
            // load succeeded, with datos unchanged.
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private string ConstruirConsulta()
    {
        string consultaSqlCompleta = "";

        // Construimos la consulta interna
        string consultaInternaAgrupar = "";
        List<int> listaEmpresasEnConsultaInterna = new List<int>();
        Dictionary<int, string> consultaInternaPorEmpresa = new Dictionary<int, string>();

        if (!string.IsNullOrEmpty(ConsultaInterna))
        {
            if (!string.IsNullOrEmpty(this.consultaTablaAparte) && ConsultaInterna.Contains("EXISTS"))
            {
                // When a separate-table template produced an EXISTS predicate, only the text after
                // its last " AND " is used, with one doubled closing parenthesis reduced.
                consultaInternaAgrupar = ConsultaInterna.Substring(ConsultaInterna.LastIndexOf(" AND ") + 5).Replace("))", ")");
            }
            else
            {
                // Rewrites references to campo so they use campoId.
                consultaInternaAgrupar = ConsultaInterna.Replace(campo + " ", campoId + " ");

                if (ConsultaInterna.Contains('?'))
                {
                    string[] laux = ConsultaInterna.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string aux in laux)
                    {
                        string[] insExp = aux.Split(new char[] { '?' });
                        int idEmpresa = 0;
                        if (insExp.Length == 2 && int.TryParse(insExp[0], out idEmpresa))
                        {
                            consultaInternaPorEmpresa.Add(idEmpresa, insExp[1]);
                        }
                    }
                }
            }
        }

        // The shared-table variant fills the "[empresa]" placeholder with the company number and
        // is not wrapped as a derived table.
        if (!this.usarTablaComun)
        {

            // Consulta completa interna y externa
            consultaSqlCompleta = ConstruirConsulta(consultaSql, consultaInternaAgrupar, this.numEmpresa, true);
        }
        else
        {
            // Consulta completa interna y externa unica y renombrar campos
            consultaSqlCompleta = ConstruirConsulta(this.consultaSql.Replace("[empresa]", this.numEmpresa.ToString()), consultaInternaAgrupar, this.numEmpresa, false);
        }



        // Ordenar
        int sortorder = consultaSqlCompleta.ToUpper().LastIndexOf("ORDER BY");
        string orden = CampoBusqueda;

        // "sel desc" always leads the sort, which AsignarValores depends on. With no ORDER BY and
        // search field "nombre", the text gains " order by sel desc ,nombre". An existing "ORDER
        // BY codigo" becomes "order by sel desc, codigo", and its 8 characters are replaced.
        if (sortorder < 0)
            consultaSqlCompleta += " order by sel desc " + (string.IsNullOrEmpty(orden) ? "" : " , " + orden);
        else
        {
            consultaSqlCompleta = consultaSqlCompleta.Substring(0, sortorder) +
                                          "order by sel desc," +
                                          consultaSqlCompleta.Substring(sortorder + 8, consultaSqlCompleta.Length - sortorder - 8);

        }

        return consultaSqlCompleta;
    }


    private string ConstruirConsulta(string consultaSql, string consultaPropia, int idEmpresa, bool partes)
    {
        // With partes, the caller's query becomes the start of a derived table. The closing " )
        // T<empresa> " is inserted just before the final WHERE further down, so the outer filter
        // can use the computed sel and empresaBD columns.
        string consultaSqlCompleta = partes ? " select * from ( " + consultaSql : consultaSql;
        string strWhere = "";

        // Default projection: nothing is marked, and each row is tagged with the company it was
        // loaded for.
        string strConsultaPropia = ", 0 as sel, " + idEmpresa + " as empresaBD ";

        if (txtBusqueda.Text != "")
            strWhere = CampoBusqueda + " like '%" + txtBusqueda.Text.Replace("'", "''") + "%' ";




        // marcamos todos los pertinentes
        if (!(idEmpresa < 0))
            strWhere += (strWhere != "" ? " AND " : "") + " empresaBD = " + idEmpresa;

        if (!string.IsNullOrEmpty(consultaPropia))
        {
            // With a predicate, sel is computed per row. The OR keeps already-ticked rows visible
            // even when the search text would otherwise hide them.
            strConsultaPropia = " , case when " + consultaPropia + " then 1 else 0 end as sel, " + idEmpresa + " as empresaBD ";

            if (strWhere != "")
                strWhere = " (( " + strWhere + ") or ( " + consultaPropia + " ) )";
        }

        // The sel and empresaBD columns go right after a "0 as marca" column when the query has
        // one, 10 characters past its start. Otherwise they go just before the last FROM.
        int pos = consultaSqlCompleta.ToUpper().IndexOf("0 AS MARCA");

        if (pos < 0 )
            pos = consultaSqlCompleta.ToUpper().LastIndexOf("FROM");
        else
            pos += 10 ;

        consultaSqlCompleta = consultaSqlCompleta.Insert(pos, strConsultaPropia);

        if (strWhere != "")
        {

            // The WHERE test runs on the text as built so far, so a WHERE inside the caller's
            // query makes the new condition join it with AND.
            int posWhere = consultaSqlCompleta.ToUpper().LastIndexOf("WHERE");

            if (posWhere > 0)
                consultaSqlCompleta += " and ";
            else
                consultaSqlCompleta += " where ";

            consultaSqlCompleta += strWhere;
        }


        if (this.incluirFiltro == 1 && estado != "" && estado != "<Todos>") // si hay un filtro por estado 
        {
            int posWhere = consultaSqlCompleta.ToUpper().LastIndexOf("WHERE");

            if (posWhere > 0) consultaSqlCompleta += " and "; else consultaSqlCompleta += " where ";

            consultaSqlCompleta += string.Format(" estadoCli like '{0}' ", estado);

        }

        // Concatenamos la consulta interna
        int postWhere = consultaSqlCompleta.ToUpper().LastIndexOf("WHERE");
        string strPartes = partes ? " ) T" + idEmpresa.ToString() + " " : "";

        if (postWhere > 0)
            consultaSqlCompleta = consultaSqlCompleta.Insert(postWhere, strPartes);
        else
            consultaSqlCompleta += strPartes;

        return consultaSqlCompleta;
    }

    private void AsignarValores()
    {
        // Used only on the first load, to turn a preset predicate into tick entries.
        valoresSeleccionados.Clear();

        int rowindex = 0;
        // Paginamos por los valores para mostrar en el datagrid y asignamos los seleccionados a la lista

        foreach (DataRow row in datos.Rows)
        {
            // Relies on "order by sel desc": ticked rows come first, so the first unticked row
            // ends the scan. Duplicate ids are ignored, but the index still advances.
            if ((int)row["sel"] == 0) break;
            object valor = row[campoId];
            object valorComparador = valor.ToString();

            try
            {
                valoresSeleccionados.Add(valorComparador, rowindex);
            }
            catch { }
            rowindex++;
        }

    }

    /// <summary>
    /// With marcar false, toggles the row's tick. With true, forces it on. The grid flag and
    /// valoresSeleccionados are kept in step, and any range or all-ticked state is cleared because
    /// the choice is now per row.
    /// </summary>
    private void Marcar(int rowindex, bool marcar)
    {
        seleccionPorRango = false;
        todoMarcado=false;

        bool add = false;

        // A negative index comes from header clicks.
        if (rowindex < 0) return;

        // Saves the top visible row so the view can be put back after unticking.
        int Y = dgvDatos.FirstDisplayedCell.RowIndex;

        DataRow fila = ((DataRowView)dgvDatos.Rows[rowindex].DataBoundItem).Row;

        bool selActual = false;
      
        // Null or DBNull counts as unticked.
        if (fila["sel"] != null && fila["sel"] != System.DBNull.Value && (int)fila["sel"] == 1) selActual = true;

        if (marcar) add = marcar;
        else
        {
            // marca desmarca
            if (!selActual) add = true;
        }

        // The id is read from the hidden grid cell and compared as text, matching the keys written
        // by the loaders and workers.
        object valor = dgvDatos.Rows[rowindex].Cells[campoId].Value;
        string valorComparador = valor.ToString();

        if (add && !valoresSeleccionados.ContainsKey(valorComparador)) valoresSeleccionados.Add(valorComparador, rowindex);
        else if (!add && valoresSeleccionados.ContainsKey(valorComparador)) valoresSeleccionados.Remove(valorComparador);

        fila["sel"] = add;

        // Queremos que se quede fija la seleccion de las dos columnas
        if (!add)
        {
            dgvDatos.FirstDisplayedCell = dgvDatos.Rows[Y].Cells[0];
            dgvDatos.Rows[rowindex].Cells[0].Selected = true;
        }
    }

    private void CargarPanelBusqueda()
    {
        // Cargamos el menu desplegable del panel de busqueda
        cbxBusqueda.SelectedIndexChanged -= cbxBusqueda_SelectedIndexChanged;

        cbxBusqueda.Items.Clear();
        if (columnas.Keys.Count > 0)
        {
            foreach (string item in columnas.Values)
                cbxBusqueda.Items.Add(item);
        }

        if (cbxBusqueda.Items.Count > 0)
        {
            cbxBusqueda.SelectedIndex = 0;
            indiceCampo = 0;
        }

        cbxBusqueda.SelectedIndexChanged += cbxBusqueda_SelectedIndexChanged;
    }

    private void DesmarcarTodo()
    {
        seleccionPorRango = false;
        todoMarcado=false;

        if (datos == null)
            return;

        // Si hay muchos marcados es mejor recargar datos de nuevo
        if (customDataSource == null && valoresSeleccionados.Count > datos.Rows.Count / 2)
        {
            ConsultaInterna = "";

            valoresSeleccionados.Clear();

            ProgressForm frmProgress = new ProgressForm();
            frmProgress.StartPosition = FormStartPosition.CenterParent;
            frmProgress.DoWork += new ProgressForm.DoWorkEventHandler(workCargarDatos);
            DialogResult resultado = frmProgress.ShowDialog(this);

            // The reload replaces datos, so the grid is rebound to the new table.
            dgvDatos.DataSource = datos;
        }
        else // Desmarcamos los valores seleccionados
        {
            ProgressForm frmProgress = new ProgressForm();
            frmProgress.StartPosition = FormStartPosition.CenterParent;
            frmProgress.DoWork += new ProgressForm.DoWorkEventHandler(workDesnmarcar);
            DialogResult resultado = frmProgress.ShowDialog(this);

        }

        lbSeleccionados.Text = "0";

    }

    private void OrganizarCampos()
    {
        int filtro = this.incluirFiltro;
        if (filtro == 1)
        {
            panelFiltro.Visible = true;
            // The "include empty" box is moved depending on whether the status panel is shown.
            chkValoresVacios.Location = new System.Drawing.Point(370, 320);


            ServicioEstados serv = new ServicioEstados();

            string[] estados = serv.ObtenerListaEstados(instancia, numEmpresa, "Clientes");
            List<string> licbx = estados.ToList();
            if (licbx.Count == 0)
                licbx.Add("<Todos>");
            else licbx.Insert(0, "<Todos>");
            foreach (string item in licbx)
                cbxEstado.Items.Add(item);

        }
        else
        {

            panelFiltro.Visible = false;
            chkValoresVacios.Location = new System.Drawing.Point(370, 372);
        }


    }

    private void Actualizar()
    {
        if (todoMarcado == true)
        {
            // Vaciamos la consulta para que se carguen todos
            ConsultaInterna = "";
        }
        else
        {
            string valoresMarcados = "";
            List<object> valores = this.Valores;

            if (!usarCodigo)
            {
                // Completamos la consulta

                foreach (object valor in valores)
                {
                    valoresMarcados += valor.ToString() + ", ";
                }

                if (valoresMarcados.Length > 2)
                {
                    valoresMarcados = valoresMarcados.Substring(0, valoresMarcados.Length - 2);
                    ConsultaInterna = string.Format("{0} IN ({1})", campo, valoresMarcados);
                }
                else
                    ConsultaInterna = "";

            }
            else
            {
                foreach (object valor in valores)
                {
                    valoresMarcados += string.Format("{0}({1} LIKE '{2}')", valoresMarcados != "" ? "OR" : "", campo, valor.ToString().Replace("'", "''"));
                }

                ConsultaInterna = valoresMarcados;
            }

        }

    }

    private void ObtenerConsultaInterna()
    {
        if (todoMarcado == true)
        {
            // Vaciamos la consulta para que se carguen todos
            ConsultaInterna = "";
        }
        else { 
		    StringBuilder valoresMarcados = new StringBuilder();
            
            // Each range is stored as "from|to" and becomes an inclusive text comparison on the
            // search field, with ranges joined by OR.
            if (seleccionPorRango) // toda la lista
            {
                foreach (string rango in this.rangos)
                {
                    string[] valoresR = rango.Split(new char[] { '|' });

                    string valorActualR = string.Format("((( {0} >= '{1}' and {0} <= '{2}' )))", CampoBusqueda, valoresR[0].Replace("'", "''"), valoresR[1].Replace("'", "''"));
                    string orR = valoresMarcados.Length > 0 ? " OR " : "";
                    valoresMarcados.Append(orR + valorActualR);

                }

                ConsultaInterna = valoresMarcados.ToString();

            }
            else
            {
                List<object> valores = this.Valores;

                if (!this.usarCodigo)
                {
                    // Completamos la consulta
                    Dictionary<int, StringBuilder> listaPorEmpresa = new Dictionary<int, StringBuilder>();

                    // Values are grouped by company. A plain value belongs to numEmpresa, while
                    // "7|3" means value 7 in company 3.
                    foreach (object v in valores)
                    {
                        object valor = v;
                        int empresa = numEmpresa;
                        string strValor = valor.ToString();
                        if (strValor.Contains("|"))
                        {
                            string[] valorPartido = valor.ToString().Split(new char[] { '|' });
                            valor = valorPartido[0];
                            empresa = Convert.ToInt32(valorPartido[1]);
                        }

                        StringBuilder arrayEmp = new StringBuilder();
                        if (listaPorEmpresa.ContainsKey(empresa)) arrayEmp = listaPorEmpresa[empresa];
                        arrayEmp.Append(valor.ToString() + ", ");
                        if (!listaPorEmpresa.ContainsKey(empresa)) listaPorEmpresa.Add(empresa, arrayEmp);

                    }

                    // A company prefix "emp?" is added only when a group belongs to another
                    // company. With numEmpresa 1 and values {"5","7|3"}, the result is "1?campo IN
                    // (5)&3?campo IN (7)". With only {"5"}, it is "campo IN (5)".
                    bool ponerJoinEmpresa = !(listaPorEmpresa.Count == 0 || (listaPorEmpresa.Count == 1 &&
                        listaPorEmpresa.Keys.ToArray()[0] == numEmpresa));

                    foreach (int emp in listaPorEmpresa.Keys)
                    {

                        string juntarIn = ponerJoinEmpresa ? emp + "?" : "";

                        StringBuilder sbValoresMarcados = listaPorEmpresa[emp];
                        if (sbValoresMarcados.Length > 2)
                        {
                            if (string.IsNullOrEmpty(consultaTablaAparte))
                                valoresMarcados = valoresMarcados.Append(string.Format("{2}{0} IN ({1})&", campo, sbValoresMarcados.ToString().Substring(0, sbValoresMarcados.Length - 2), juntarIn));
                            else
                                valoresMarcados = valoresMarcados.Append(string.Format(consultaTablaAparte, sbValoresMarcados.ToString().Substring(0, sbValoresMarcados.Length - 2)));

                        }

                    }

                    // Drops the separator left after the last company group.
                    if (valoresMarcados.Length > 0 && valoresMarcados[valoresMarcados.Length - 1] == '&') valoresMarcados = valoresMarcados.Remove(valoresMarcados.Length - 1, 1);

                }
                else
                {

                    foreach (object valor in valores)
                    {
                        string strValor = valor.ToString();
                        if (strValor.Contains("|"))
                        {
                            string[] valorPartio = strValor.Split(new char[] { '|' });
                            strValor = valorPartio[0];
                        }

                        // Code mode ORs one LIKE per value, dropping any "|company" suffix and
                        // doubling quotes. For "AB" and "C'D" the result is "(campo LIKE
                        // 'AB')OR(campo LIKE 'C''D')".
                        valoresMarcados.Append(string.Format("{0}({1} LIKE '{2}')", valoresMarcados.Length != 0 ? "OR" : "", campo, strValor.Replace("'", "''")));
                    }


                }

                ConsultaInterna = valoresMarcados.ToString();

            }
		}

	}

    private void Filtrar()
    {
        // With everything ticked, the data already holds every row, so the search only moves the
        // selection to the first row whose field starts with the text, ignoring case.
        if (todoMarcado == true) //Buscamos en todos los valores
        {

            ProgressForm frmProgress = new ProgressForm();
            frmProgress.StartPosition = FormStartPosition.CenterParent;
            frmProgress.DoWork += new ProgressForm.DoWorkEventHandler(workBuscarDatos);
            DialogResult resultado = frmProgress.ShowDialog(this);

            // nos desplazamos a la posición encontrada
            if (frmProgress.Result.Result != null)
                dgvDatos.Rows[(int)frmProgress.Result.Result].Cells[0].Selected = true;
        }
        else // Filtramos los valores seleccionados
        {
            ProgressForm frmProgress = new ProgressForm();
            frmProgress.StartPosition = FormStartPosition.CenterParent;
            // Otherwise the database is queried again with the search text, keeping current ticks
            // through the rebuilt predicate.
            frmProgress.DoWork += new ProgressForm.DoWorkEventHandler(workCargarDatos);
            DialogResult resultado = frmProgress.ShowDialog(this);

            dgvDatos.DataSource = datos;

            lbSeleccionados.Text = valoresSeleccionados.Count.ToString();
        }

    }

	    public string Consulta
	    {
		    get
		    {
			    return ConsultaInterna;
		    }
	    }

	    /// <summary>
	    /// Must be called before the form loads for the preset to be turned into ticks.
	    /// </summary>
	    public void AsignarFiltro(string filtro)
	    {
		    ConsultaInterna = filtro;
	    }

        public void AsignarFiltro(string filtro, params object[] args)
        {
            // Uses string.Format, so any literal braces in filtro must be doubled.
            AsignarFiltro(string.Format(filtro, args));
        }
	#region Propiedades del filtro
			
	    public string Nombre
	    {
		    get { return base.Name; }
		    set {  }
	    }

	    public bool Activado
	    {	
		    // Counts as active when something is ticked, the "include empty" box is checked, or
		    // everything is ticked.
		    get { return valoresSeleccionados.Count != 0 || IncluirVacios != 0; }
		    set {  }
	    }

	    public void Reiniciar()
	    {
            ConsultaInterna = "";
        }
	    public bool Salvar
	    {
		    get { return Activado; }

	    }

		public string Grupo
		{
			get{ return "Botones"; }

		}

	    public string Campo { get; set; }
	    
	    public string Datos
	    {
		    get { return Consulta; }
		    set { }
	    }
	    
	    public int Tabla
	    {
		    get { return 0; }
		    set {  }
	    }
	    
	    public string Agrupacion
	    {
		    get { return ""; }
	    }

	    public string ConsultaLegible
	    {
		    get { return ""; }
	    }
    #endregion
    public int IncluirVacios
    {
        get
        {
            // Packs three states into one number: 1 means the "include empty" box is checked, -1
            // means everything is ticked, 0 means neither. The checkbox takes precedence when both
            // apply.
            if (chkValoresVacios.Checked) return 1;
            else if (this.todoMarcado) return -1;
            else return 0;
        }
        set
        {
            chkValoresVacios.Checked = value == 1;
            // Setting -1 before the form loads makes the Load handler tick every row.
            todoMarcado = value == -1;
        }
    }
    public bool Negacion
    {
        get
        {
            return chkNegacion.Checked;
        }
        set
        {
            chkNegacion.Checked = value;
        }
    }
	

	#region Eventos

	private void btnSalir_Click(object sender, EventArgs e)
	{
		// Clears the predicate and all ticks, including range state, before cancelling, so values
		// read from the form afterwards are empty.
		ConsultaInterna = "";

        lbSeleccionados.Text = "0";
        todoMarcado = false;
        chkValoresVacios.Checked = false;

        this.rangos = new List<string>();
        seleccionPorRango = false;

        DesmarcarTodo();

        this.DialogResult = DialogResult.Cancel;
        this.Close();
	}

	private void dgvDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
            Marcar(e.RowIndex, false);

        lbSeleccionados.Text = valoresSeleccionados.Count.ToString(); ;
	}
		
	private void frmFiltroMultiple_Load(object sender, EventArgs e)
	{
         CargarPanelBusqueda();

        // Cargamos los datos pasandole un formulario de progreso
        if (!datosCargados)
        {
            ProgressForm frmProgress = new ProgressForm();
            frmProgress.StartPosition = FormStartPosition.CenterParent;
            frmProgress.DoWork += new ProgressForm.DoWorkEventHandler(workCargarDatos);
            DialogResult resultado = frmProgress.ShowDialog(this);

            dgvDatos.DataSource = datos;

            lbSeleccionados.Text = valoresSeleccionados.Count.ToString();

            datosCargados = true;

            if (todoMarcado == true)
                btnMarcarTodos_Click(this, EventArgs.Empty);
        }
    }
		
	private void btnMarcarTodos_Click(object sender, EventArgs e)
    {
        seleccionPorRango = false;
        // Only ticking with an empty search counts as "all", because with search text the table
        // holds just the filtered rows.
        todoMarcado = txtBusqueda.Text == "";

        // Unbound while the worker writes every row's sel, so the grid does not respond to each
        // change. It is rebound afterwards.
        dgvDatos.DataSource = null;

        ProgressForm frmProgress = new ProgressForm();
        frmProgress.StartPosition = FormStartPosition.CenterParent;
        frmProgress.DoWork += new ProgressForm.DoWorkEventHandler(workMarcar);
        DialogResult resultado = frmProgress.ShowDialog(this);

        dgvDatos.DataSource = datos;

        lbSeleccionados.Text = valoresSeleccionados.Count.ToString();

    }

	private void btnMarcar_Click(object sender, EventArgs e)
	{
		
		// MultiSelect is off in the designer, so at most one row is toggled here.
		foreach ( DataGridViewRow row in dgvDatos.SelectedRows )
			Marcar( row.Index, false );

         lbSeleccionados.Text = valoresSeleccionados.Count.ToString();
	}

	private void btnDesmarcarTodas_Click(object sender, EventArgs e)
	{
		DesmarcarTodo();
	}
			
	private void btnSeleccion_Click(object sender, EventArgs e)
	{
        // Obtenemos la consulta sql para filtrar los datos
        ProgressForm frmProgress = new ProgressForm();
        frmProgress.StartPosition = FormStartPosition.CenterParent;
        frmProgress.DoWork += new ProgressForm.DoWorkEventHandler(workSeleccionar);
        DialogResult resultado = frmProgress.ShowDialog(this);

        lbSeleccionados.Text = valoresSeleccionados.Count.ToString(); ;

        this.DialogResult = DialogResult.OK;
        // Hidden rather than closed, so callers can still read Valores, Consulta and Seleccion.
        this.Hide();
	}

	private void timerFiltrar_Tick(object sender, EventArgs e)
	{
	    // Together with the restart in txtBusqueda_TextChanged, this debounces typing: Filtrar
	    // runs once, 1000 ms after the last keystroke.
	    timerFiltrar.Stop();
		Filtrar();
	}

	private void timerRango_Tick(object sender, EventArgs e)
	{
		timerRango.Stop();
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		
		return base.ProcessCmdKey( ref msg, keyData );
	}

	#endregion

	#region workers
	private void workMarcar(ProgressForm sender, DoWorkEventArgs e)
	{
        if (datos == null)
            return;

        // Every row is ticked and the dictionary is rebuilt from scratch. Duplicate ids are
        // skipped without advancing the index, so stored indexes count distinct ids.
        valoresSeleccionados.Clear();

        int rowindex = 0;
        // Paginamos por los valores para mostrar en el datagrid y asignamos los seleccionados a la lista

        foreach (DataRow row in datos.Rows)
        {
            object valor = row[campoId];
            string valorComparador = valor.ToString();

            row["sel"] = true;

            try
            {
                valoresSeleccionados.Add(valorComparador, rowindex);
                rowindex++;
            }
            catch { }

        }
	}

	private void workDesnmarcar(ProgressForm sender, DoWorkEventArgs e)
	{
        if (datos == null)
            return;

        // Marked rows are found by their id, because the table may have been reloaded or the
        // grid sorted since they were marked.
        foreach (DataRow row in datos.Rows)
            if (valoresSeleccionados.ContainsKey(row[campoId].ToString()))
                row["sel"] = false;

        // Runs after the row loop, which needs the keys to find the ticked rows.
        valoresSeleccionados.Clear();
	}


	private void workSeleccionar(ProgressForm sender, DoWorkEventArgs e)
	{
         // Runs inside the ProgressForm. ObtenerConsultaInterna only reads the ticks and writes
         // ConsultaInterna.
         ObtenerConsultaInterna();

	}

	private void txtBusqueda_TextChanged(object sender, EventArgs e)
	{
		// Stopping and starting again restarts the one-second countdown on each keystroke.
		timerFiltrar.Stop();
		timerFiltrar.Start();
	}

	private void txtDesde_TextChanged(object sender, EventArgs e)
	{
        timerRango.Stop();
        timerRango.Start();
	}

	private void txtHasta_TextChanged(object sender, EventArgs e)
	{
        timerRango.Stop();
        timerRango.Start();
	}
	
	private void workCargarDatos(ProgressForm sender, DoWorkEventArgs e)
	{
		try{
        	CargarDatos();
            // Marks the data as loaded even if CargarDatos reported an error internally.
            datosCargados = true;
        }
		catch(Exception excepcion)
		{
			Modelo.Logs.LogManager.RecordMessage(excepcion.Message, Modelo.Logs.LogManager.MessageType.Error);
			MessageBox.Show("Ha ocurrido un error:"+ Environment.NewLine+excepcion.Message , "Error" ,MessageBoxButtons.OK, MessageBoxIcon.Warning);
			e.Cancel = true;
		}
	}

	private void workBuscarDatos(ProgressForm sender, DoWorkEventArgs e)
	{
		try{
        	// Buscamos entre todos los valores disponibles y desplazamos la seleccion a la posicion
            int rowindex = 0;
            bool found = false;
            foreach (DataRow row in datos.Rows)
            {
                // Case-insensitive prefix match on the current search field. For "gar", "Garcia"
                // matches but "Hugarte" does not.
                if (row[CampoBusqueda].ToString().ToUpper().StartsWith(txtBusqueda.Text.ToUpper()))
                {
                    found = true;
                    break;
                }
                rowindex++;
            }

            // With no match the result stays unset, and Filtrar leaves the selection where it was.
            if (found)
                e.Result = rowindex;
		}
		catch(Exception excepcion)
		{
			Modelo.Logs.LogManager.RecordMessage(excepcion.Message, Modelo.Logs.LogManager.MessageType.Error);
			MessageBox.Show("Ha ocurrido un error:"+ Environment.NewLine+excepcion.Message , "Error" ,MessageBoxButtons.OK, MessageBoxIcon.Warning);
			e.Cancel = true;
		}
	
	}

	#endregion

	private void dgvDatos_KeyDown(object sender, KeyEventArgs e)
	{
		// Space toggles the single selected row, like a double-click.
		if (e.KeyCode == Keys.Space && dgvDatos.SelectedRows.Count == 1)
		{
			Marcar(dgvDatos.SelectedRows[0].Index, false);
			lbSeleccionados.Text = valoresSeleccionados.Count.ToString();
        }
		
		// Tab sends focus to the search box.
		if(e.KeyCode == Keys.Tab)
		{this.ActiveControl = txtBusqueda;}
		
	}

	private void cbxBusqueda_SelectedIndexChanged(object sender, EventArgs e)
	{
        indiceCampo = cbxBusqueda.SelectedIndex;
        // A pending typed search is cancelled because the new field is filtered right away.
        timerFiltrar.Stop();
        Filtrar();
    }

    #region Código generado por el Diseñador de Windows Forms

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Limpiar los recursos que se estén utilizando.
    /// </summary>
    /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de Windows Forms

    /// <summary>
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido de este método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.marco3DInterno = new Controles.Marco3D();
        this.marco3DExterno = new Controles.Marco3D();
        this.marco3D1 = new Controles.Marco3D();
        this.marco3D2 = new Controles.Marco3D();
        this.marco3D3 = new Controles.Marco3D();
        this.dgvDatos = new System.Windows.Forms.DataGridView();
        this.label1 = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.lbSeleccionados = new System.Windows.Forms.Label();
        this.lbBusqueda = new System.Windows.Forms.Label();
        this.txtBusqueda = new System.Windows.Forms.TextBox();
        this.timerFiltrar = new System.Windows.Forms.Timer(this.components);
        this.progressBar1 = new System.Windows.Forms.ProgressBar();
        this.btnSalir = new System.Windows.Forms.Button();
        this.btnSeleccion = new System.Windows.Forms.Button();
        this.btnDesmarcarTodas = new System.Windows.Forms.Button();
        this.btnMarcarTodos = new System.Windows.Forms.Button();
        this.btnMarcar = new System.Windows.Forms.Button();
        this.chkValoresVacios = new System.Windows.Forms.CheckBox();
        this.label2 = new System.Windows.Forms.Label();
        this.panelFiltro = new System.Windows.Forms.Panel();
        this.cbxEstado = new System.Windows.Forms.ComboBox();
        this.timerRango = new System.Windows.Forms.Timer(this.components);
        this.cbxBusqueda = new System.Windows.Forms.ComboBox();
        this.label7 = new System.Windows.Forms.Label();
        this.chkNegacion = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).BeginInit();
        this.panel1.SuspendLayout();
        this.panelFiltro.SuspendLayout();
        this.SuspendLayout();
        // 
        // marco3DInterno
        // 
        this.marco3DInterno.Location = new System.Drawing.Point(10, 9);
        this.marco3DInterno.Name = "marco3DInterno";
        this.marco3DInterno.Size = new System.Drawing.Size(496, 295);
        this.marco3DInterno.Style = Controles.BevelStyle.Raised;
        this.marco3DInterno.TabIndex = 27;
        this.marco3DInterno.TabStop = false;
        this.marco3DInterno.Text = "marco3DInterno";
        // 
        // marco3DExterno
        // 
        this.marco3DExterno.Location = new System.Drawing.Point(5, 4);
        this.marco3DExterno.Name = "marco3DExterno";
        this.marco3DExterno.Size = new System.Drawing.Size(508, 397);
        this.marco3DExterno.TabIndex = 26;
        this.marco3DExterno.TabStop = false;
        this.marco3DExterno.Text = "marco3DExterno";
        // 
        // marco3D1
        // 
        this.marco3D1.Location = new System.Drawing.Point(12, 308);
        this.marco3D1.Name = "marco3D1";
        this.marco3D1.Size = new System.Drawing.Size(494, 42);
        this.marco3D1.Style = Controles.BevelStyle.Raised;
        this.marco3D1.TabIndex = 28;
        this.marco3D1.TabStop = false;
        this.marco3D1.Text = "marco3D1";
        // 
        // marco3D2
        // 
        this.marco3D2.Location = new System.Drawing.Point(13, 354);
        this.marco3D2.Name = "marco3D2";
        this.marco3D2.Size = new System.Drawing.Size(494, 42);
        this.marco3D2.Style = Controles.BevelStyle.Raised;
        this.marco3D2.TabIndex = 29;
        this.marco3D2.TabStop = false;
        this.marco3D2.Text = "marco3D2";
        // 
        // marco3D3
        // 
        this.marco3D3.Location = new System.Drawing.Point(5, 406);
        this.marco3D3.Name = "marco3D3";
        this.marco3D3.Size = new System.Drawing.Size(508, 42);
        this.marco3D3.TabIndex = 30;
        this.marco3D3.TabStop = false;
        this.marco3D3.Text = "marco3D3";
        // 
        // dgvDatos
        // 
        this.dgvDatos.AllowUserToAddRows = false;
        this.dgvDatos.AllowUserToDeleteRows = false;
        this.dgvDatos.AllowUserToResizeRows = false;
        this.dgvDatos.BackgroundColor = System.Drawing.Color.White;
        this.dgvDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dgvDatos.Location = new System.Drawing.Point(17, 13);
        this.dgvDatos.MultiSelect = false;
        this.dgvDatos.Name = "dgvDatos";
        this.dgvDatos.ReadOnly = true;
        this.dgvDatos.RowHeadersVisible = false;
        this.dgvDatos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.dgvDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgvDatos.Size = new System.Drawing.Size(479, 279);
        this.dgvDatos.TabIndex = 10;
        this.dgvDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDatos_CellDoubleClick);
        this.dgvDatos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDatos_KeyDown);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(3, 4);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(125, 13);
        this.label1.TabIndex = 38;
        this.label1.Text = "Registros seleccionados:";
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
        this.panel1.Controls.Add(this.lbSeleccionados);
        this.panel1.Controls.Add(this.label1);
        this.panel1.ForeColor = System.Drawing.SystemColors.ButtonFace;
        this.panel1.Location = new System.Drawing.Point(19, 317);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(165, 23);
        this.panel1.TabIndex = 39;
        // 
        // lbSeleccionados
        // 
        this.lbSeleccionados.AutoSize = true;
        this.lbSeleccionados.Location = new System.Drawing.Point(126, 5);
        this.lbSeleccionados.Name = "lbSeleccionados";
        this.lbSeleccionados.Size = new System.Drawing.Size(13, 13);
        this.lbSeleccionados.TabIndex = 42;
        this.lbSeleccionados.Text = "0";
        // 
        // lbBusqueda
        // 
        this.lbBusqueda.AutoSize = true;
        this.lbBusqueda.Location = new System.Drawing.Point(22, 357);
        this.lbBusqueda.Name = "lbBusqueda";
        this.lbBusqueda.Size = new System.Drawing.Size(55, 13);
        this.lbBusqueda.TabIndex = 40;
        this.lbBusqueda.Text = "Búsqueda";
        // 
        // txtBusqueda
        // 
        this.txtBusqueda.Location = new System.Drawing.Point(25, 372);
        this.txtBusqueda.Name = "txtBusqueda";
        this.txtBusqueda.Size = new System.Drawing.Size(159, 20);
        this.txtBusqueda.TabIndex = 0;
        this.txtBusqueda.TextChanged += new System.EventHandler(this.txtBusqueda_TextChanged);
        // 
        // timerFiltrar
        // 
        this.timerFiltrar.Interval = 1000;
        this.timerFiltrar.Tick += new System.EventHandler(this.timerFiltrar_Tick);
        // 
        // progressBar1
        // 
        this.progressBar1.Location = new System.Drawing.Point(130, 126);
        this.progressBar1.Name = "progressBar1";
        this.progressBar1.Size = new System.Drawing.Size(250, 30);
        this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        this.progressBar1.TabIndex = 42;
        this.progressBar1.Visible = false;
        // 
        // btnSalir
        // 
        this.btnSalir.Image = global::Comun.Properties.Resources.salir_24x24;
        this.btnSalir.Location = new System.Drawing.Point(421, 409);
        this.btnSalir.Name = "btnSalir";
        this.btnSalir.Size = new System.Drawing.Size(86, 35);
        this.btnSalir.TabIndex = 9;
        this.btnSalir.Text = "Cancelar";
        this.btnSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnSalir.UseVisualStyleBackColor = true;
        this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
        // 
        // btnSeleccion
        // 
        this.btnSeleccion.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
        this.btnSeleccion.Location = new System.Drawing.Point(332, 409);
        this.btnSeleccion.Name = "btnSeleccion";
        this.btnSeleccion.Size = new System.Drawing.Size(86, 35);
        this.btnSeleccion.TabIndex = 8;
        this.btnSeleccion.Text = "Aceptar";
        this.btnSeleccion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnSeleccion.UseVisualStyleBackColor = true;
        this.btnSeleccion.Click += new System.EventHandler(this.btnSeleccion_Click);
        // 
        // btnDesmarcarTodas
        // 
        this.btnDesmarcarTodas.Image = global::Comun.Properties.Resources.Bajas_24x24;
        this.btnDesmarcarTodas.Location = new System.Drawing.Point(216, 409);
        this.btnDesmarcarTodas.Name = "btnDesmarcarTodas";
        this.btnDesmarcarTodas.Size = new System.Drawing.Size(100, 35);
        this.btnDesmarcarTodas.TabIndex = 7;
        this.btnDesmarcarTodas.Text = "Desmarcar Todos";
        this.btnDesmarcarTodas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnDesmarcarTodas.UseVisualStyleBackColor = true;
        this.btnDesmarcarTodas.Click += new System.EventHandler(this.btnDesmarcarTodas_Click);
        // 
        // btnMarcarTodos
        // 
        this.btnMarcarTodos.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
        this.btnMarcarTodos.Location = new System.Drawing.Point(113, 408);
        this.btnMarcarTodos.Name = "btnMarcarTodos";
        this.btnMarcarTodos.Size = new System.Drawing.Size(100, 35);
        this.btnMarcarTodos.TabIndex = 6;
        this.btnMarcarTodos.Text = "Seleccionar Todos";
        this.btnMarcarTodos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnMarcarTodos.UseVisualStyleBackColor = true;
        this.btnMarcarTodos.Click += new System.EventHandler(this.btnMarcarTodos_Click);
        // 
        // btnMarcar
        // 
        this.btnMarcar.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
        this.btnMarcar.Location = new System.Drawing.Point(10, 409);
        this.btnMarcar.Name = "btnMarcar";
        this.btnMarcar.Size = new System.Drawing.Size(100, 35);
        this.btnMarcar.TabIndex = 5;
        this.btnMarcar.Text = "Seleccionar Uno";
        this.btnMarcar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnMarcar.UseVisualStyleBackColor = true;
        this.btnMarcar.Click += new System.EventHandler(this.btnMarcar_Click);
        // 
        // chkValoresVacios
        // 
        this.chkValoresVacios.AutoSize = true;
        this.chkValoresVacios.Location = new System.Drawing.Point(406, 320);
        this.chkValoresVacios.Name = "chkValoresVacios";
        this.chkValoresVacios.Size = new System.Drawing.Size(90, 17);
        this.chkValoresVacios.TabIndex = 4;
        this.chkValoresVacios.Text = "Incluir vacíos";
        this.chkValoresVacios.UseVisualStyleBackColor = true;
        this.chkValoresVacios.Visible = false;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(6, 1);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(40, 13);
        this.label2.TabIndex = 44;
        this.label2.Text = "Estado";
        this.label2.Visible = false;
        // 
        // panelFiltro
        // 
        this.panelFiltro.Controls.Add(this.cbxEstado);
        this.panelFiltro.Controls.Add(this.label2);
        this.panelFiltro.Location = new System.Drawing.Point(327, 356);
        this.panelFiltro.Name = "panelFiltro";
        this.panelFiltro.Size = new System.Drawing.Size(178, 39);
        this.panelFiltro.TabIndex = 46;
        this.panelFiltro.Visible = false;
        // 
        // cbxEstado
        // 
        this.cbxEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxEstado.FormattingEnabled = true;
        this.cbxEstado.Location = new System.Drawing.Point(9, 15);
        this.cbxEstado.Name = "cbxEstado";
        this.cbxEstado.Size = new System.Drawing.Size(164, 21);
        this.cbxEstado.TabIndex = 3;
        this.cbxEstado.Visible = false;
        // 
        // timerRango
        // 
        this.timerRango.Interval = 1000;
        this.timerRango.Tick += new System.EventHandler(this.timerRango_Tick);
        // 
        // cbxBusqueda
        // 
        this.cbxBusqueda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxBusqueda.FormattingEnabled = true;
        this.cbxBusqueda.Location = new System.Drawing.Point(213, 371);
        this.cbxBusqueda.Name = "cbxBusqueda";
        this.cbxBusqueda.Size = new System.Drawing.Size(91, 21);
        this.cbxBusqueda.TabIndex = 50;
        this.cbxBusqueda.SelectedIndexChanged += new System.EventHandler(this.cbxBusqueda_SelectedIndexChanged);
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(188, 375);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(19, 13);
        this.label7.TabIndex = 51;
        this.label7.Text = "en";
        // 
        // chkNegacion
        // 
        this.chkNegacion.AutoSize = true;
        this.chkNegacion.Location = new System.Drawing.Point(271, 320);
        this.chkNegacion.Name = "chkNegacion";
        this.chkNegacion.Size = new System.Drawing.Size(86, 17);
        this.chkNegacion.TabIndex = 52;
        this.chkNegacion.Text = "Filtro Inverso";
        this.chkNegacion.UseVisualStyleBackColor = true;
        this.chkNegacion.Visible = false;
        // 
        // frmSeleccionMultiple
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(517, 453);
        this.ControlBox = false;
        this.Controls.Add(this.chkNegacion);
        this.Controls.Add(this.cbxBusqueda);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.panelFiltro);
        this.Controls.Add(this.chkValoresVacios);
        this.Controls.Add(this.progressBar1);
        this.Controls.Add(this.txtBusqueda);
        this.Controls.Add(this.lbBusqueda);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.btnSalir);
        this.Controls.Add(this.btnSeleccion);
        this.Controls.Add(this.btnDesmarcarTodas);
        this.Controls.Add(this.btnMarcarTodos);
        this.Controls.Add(this.btnMarcar);
        this.Controls.Add(this.dgvDatos);
        this.Controls.Add(this.marco3D3);
        this.Controls.Add(this.marco3D2);
        this.Controls.Add(this.marco3D1);
        this.Controls.Add(this.marco3DInterno);
        this.Controls.Add(this.marco3DExterno);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "frmSeleccionMultiple";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Multiple";
        this.Load += new System.EventHandler(this.frmFiltroMultiple_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).EndInit();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.panelFiltro.ResumeLayout(false);
        this.panelFiltro.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private Controles.Marco3D marco3DInterno;
    private Controles.Marco3D marco3DExterno;
    private Controles.Marco3D marco3D1;
    private Controles.Marco3D marco3D2;
    private Controles.Marco3D marco3D3;

    private System.Windows.Forms.DataGridView dgvDatos;
    private System.Windows.Forms.Button btnMarcar;
    private System.Windows.Forms.Button btnMarcarTodos;
    private System.Windows.Forms.Button btnDesmarcarTodas;
    private System.Windows.Forms.Button btnSeleccion;
    private System.Windows.Forms.Button btnSalir;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lbBusqueda;
    private System.Windows.Forms.TextBox txtBusqueda;
    private System.Windows.Forms.Label lbSeleccionados;
    private System.Windows.Forms.Timer timerFiltrar;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.CheckBox chkValoresVacios;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Panel panelFiltro;
    private System.Windows.Forms.ComboBox cbxEstado;
    private System.Windows.Forms.Timer timerRango;
    private System.Windows.Forms.ComboBox cbxBusqueda;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.CheckBox chkNegacion;
    #endregion

}
}
