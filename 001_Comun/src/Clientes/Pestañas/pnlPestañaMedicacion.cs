/*
 * Shows one client's medication entries in a grid, with add, edit and delete through an edit
 * dialog, filter lists, and printing through a Word template. Inicializar has to run first, since
 * it stores the context, company number and client code that every load, delete and print call
 * uses. The overrides are hooks for the MNElementList base: CargarDatos fetches the rows and keeps
 * them in datos, and ExecDespuesDeCarga reapplies the filter afterwards. Edit, delete and print
 * take CodCli and Linea from the current grid row, and printing also gathers the Linea of each
 * ticked row from datos.
 */
using Comun.Auxiliar;
using Controles;
using Controles.Grid;
using Modelo;
using Modelo.Contexto;
using Modelo.Plantillas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Comun.PlantillasWord.Auxiliar.WordHelper;

namespace Comun.Clientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaMedicacion : MNElementList
    {
        /// <summary>
        /// Holds the last table returned by CargarDatos and is replaced on each load, so Imprimir
        /// sees the rows of the latest load.
        /// </summary>
        private DataTable datos;

        public pnlPestañaMedicacion()
        {
            InitializeComponent();
            // The print button is enabled in the constructor, before Inicializar builds the grid.
            MostrarBotonImprimir = true;
        }

        /// <summary>
        /// The cast on the next lines needs contexto to be a ContextoCom at runtime, or it throws
        /// InvalidCastException before any grid is built.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            bco = contexto;
            _instancia = ((ContextoCom)contexto).instancia;
            _numEmpresa = contexto.numEmpresa;
            // The client code set here is the one that loading and new entries use, while edit and
            // delete use the CodCli of the current row.
            _codigo = icodcli;
            // These key names match the CodCli and Linea columns that edit, delete and print read
            // from the current row.
            PK_UNO = "CodCli";
            PK_DOS = "Linea";
            MostrarFiltros = EMostrarFiltros.BotonFiltrar;
            MostrarTipoSeleccion = true;
            

            // CrearColumnas runs first because its list is passed in here.
            CrearRejilla(CrearColumnas(), "Comun\\Clientes\\medicacion", "Nombre", true, DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// Each header text comes from the EtiquetasIni labels, not from a literal, so the captions
        /// follow the labels while the bound column names stay fixed.
        /// </summary>
        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // The two key columns have empty header text.
            columnas.Add(new ColumnaGridTexto(string.Empty, "CodCli", 5, false));
            columnas.Add(new ColumnaGridTexto(string.Empty, "Linea", 5, false));
            columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.CliPerFecha1, "PersoFecha1"));
            columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.CliPerFecha2, "PersoFecha2"));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer4, "Perso4", 25));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer2, "Perso2", 75));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer3, "Perso3", 75));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer5, "Perso5", 25));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer9, "Perso9", 25));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer6, "Perso6", 25));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer7, "Perso7", 25));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer10, "Perso10", 25, false));
            columnas.Add(new ColumnaGridCheckBox(AppContext.AppContext.EtiquetasIni.CliPersologic7, "PersoLogic7", 50, false));
            columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.CliPerFecha4, "PersoFecha4",false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer1, "Perso1", 50, false));
            // From here the label number and the column name differ, so CliPer11 heads Perso8 and
            // CliPer12 to CliPer16 head Perso11 to Perso15.
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer11, "Perso8", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer12, "Perso11", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer13, "Perso12", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer14, "Perso13", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer15, "Perso14", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer16, "Perso15", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer21, "Perso21", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer22, "Perso22", 75,false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer23, "Perso23", 50, false));
            columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.CliPerFecha5, "PersoFecha5", false));
            columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.CliPerFecha6, "PersoFecha6", false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Clidosis, "Perso25", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Clidonde, "Perso26", 75, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.CliPer24, "Perso24", 50, false));
            // The notes column is the only one with a literal header instead of a label.
            columnas.Add(new ColumnaGridTexto("Notas", "notascortas", 100, false));

            return columnas;
        }

        /// <summary>
        /// Field reads mnsel by name and throws if the table lacks that column, which is why
        /// Imprimir checks Contains before calling this.
        /// </summary>
        private bool EsFilaSeleccionada(DataRow fila)
        {
            // A null mark counts as not selected.
            return fila.Field<bool?>("mnsel") == true;
        }


        /// <summary>
        /// Rows are fetched for the stored instance, company number and client code.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            // The loaded table is kept because printing walks its rows to find the ticked ones.
            datos= ServicioClientes.obtenerMedicacion(_instancia, _numEmpresa, _codigo);
            return datos;
        }


        protected override void ExecDespuesDeCarga()
        {
            // Reapplying the filter after every load keeps the user's current filter when the grid
            // refreshes after an add, edit or delete.
            AplicarFiltro();
        }

        /// <summary>
        /// The new entry is created for the panel's client, _codigo.
        /// </summary>
        protected override void Altas()
        {
            // A null line is passed where editing passes the current row's Linea.
            Comun.Medicacion.frmEditarMedicacion f = new Medicacion.frmEditarMedicacion(bco, _codigo, null);
            // The grid reloads only when the dialog is confirmed, and a cancel leaves it as it
            // was.
            if (f.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }

        /// <summary>
        /// The delete runs straight away on the keys of the current row, and no reload is called
        /// here.
        /// </summary>
        protected override void EliminarElemento()
        {
            // Without a current row both keys fall back to -1.
            ServicioClientes.borrarMedicacion(_instancia, _numEmpresa, this.getElementoGrid<int>("CodCli", -1), this.getElementoGrid<int>("Linea", -1));
        }

        /// <summary>
        /// The dialog gets the current row's CodCli and Linea, so it opens that existing entry.
        /// </summary>
        protected override void ModificarElemento()
        {
            Comun.Medicacion.frmEditarMedicacion f = new Medicacion.frmEditarMedicacion(bco, this.getElementoGrid<int>("CodCli", -1), this.getElementoGrid<int>("Linea", -1));
            if (f.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }

        #region Imprimir
        /// <summary>
        /// Printing needs a current row, whose CodCli and Linea are passed to the template along
        /// with the Linea of every ticked row.
        /// </summary>
        protected override void Imprimir()
        {
            // With no current row, printing stops before the template dialog is shown.
            if (GetFilaSeleccionada() == null)
                return;

            List<string> listaIdSeleccionados = new List<string>();
            // Without the mnsel column no row counts as ticked and the list goes to the template
            // empty.
            if (datos.Columns.Contains("mnsel"))
            {
                // Linea values are collected as strings in table order, so ticked rows with Linea
                // 3 and 7 give the list "3", "7".
                for (int i = 0; i < datos.Rows.Count; i++)
                {
                    DataRow fila = datos.Rows[i];

                    if (EsFilaSeleccionada(fila))
                        listaIdSeleccionados.Add(Convert.ToString(fila["Linea"]));
                }
            }

            // These are the keys of the current row, which is sure to exist after the check above.
            int codcli = this.getElementoGrid<int>("CodCli", -1);
            int linea = this.getElementoGrid<int>("Linea", -1);

            int idPlantilla = -1;
            string fichero = "";
            // The template dialog is limited to the Clientes template type, with no predefined
            // template.
            tipoPlantilla tipoPantilla = tipoPlantilla.Clientes;
            tipoPlantillaPredef tipoPantillaPredef = tipoPlantillaPredef.Ninguno;
            string tablaImp = "";

            Comun.PantillasWord.frmSelecPlantilla fp = new Comun.PantillasWord.frmSelecPlantilla(_instancia, _numEmpresa, new string[] { tipoPantilla.ToString() }, false, 0, tipoPantillaPredef);
            // On cancel idPlantilla keeps its -1 starting value.
            if (fp.ShowDialog() == DialogResult.OK)
            {
                idPlantilla = fp.SelectedId();
                fichero = fp.SelectedFile();
            }

            // -1 means the template dialog was cancelled, so nothing is printed.
            if (idPlantilla == -1)
                return;

            // The chosen file and id go to the template call together with the current row's keys,
            // the Cliente attachment type and the ticked Linea list as datosSeleccion.
            tablaImp = Comun.PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(bco,
                                                                fichero, 
                                                                idPlantilla,
                                                                tipoPantilla,
                                                                codcli,
                                                                linea,
                                                                Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente,
                                                                datosSeleccion: listaIdSeleccionados);


        }
        #endregion

        #region Filtros

        /// <summary>
        /// Each filter pairs a fixed Spanish caption with a column, so "Tipo Medicación" filters
        /// Perso1 whatever header label that column shows.
        /// </summary>
        protected override List<FiltroDataTable> Filtros()
        {

            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            filtros.Add(new FiltroDataTable("Medicación", "Perso2"));
            filtros.Add(new FiltroDataTable("Tipo Medicación", "Perso1"));
            filtros.Add(new FiltroDataTable("Motivo", "Perso3"));
            filtros.Add(new FiltroDataTable("Desayuno", "Perso5"));
            filtros.Add(new FiltroDataTable("Comida", "Perso9"));
            filtros.Add(new FiltroDataTable("Merienda", "Perso6"));
            filtros.Add(new FiltroDataTable("Cena", "Perso7"));

            return filtros;
        }

        /// <summary>
        /// The date filters cover only PersoFecha1 and PersoFecha2, although the grid has more date
        /// columns.
        /// </summary>
        protected override List<FiltroDataTable> FiltrosFecha()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            filtros.Add(new FiltroDataTable("Fecha Alta", "PersoFecha1"));
            filtros.Add(new FiltroDataTable("Fecha Baja", "PersoFecha2"));

            return filtros;
        }

        /// <summary>
        /// Each valor row from the combo values read for clipers3 and perso4 becomes an option that
        /// matches Perso4 exactly, so an empty result leaves "Todas" as the only choice and a
        /// repeated value gives repeated options.
        /// </summary>
        protected override List<FiltroConsulta> FiltrosConsulta()
        {

            DataTable datosConsulta = ServicioComun.obtenerDatosComboValores(_instancia, "clipers3", "perso4");

            List<FiltroConsulta> lstFiltrosConsulta = new List<FiltroConsulta>();
            // "Todas" carries an empty expression, which is the option for not restricting by
            // type.
            lstFiltrosConsulta.Add(new FiltroConsulta("Todas", ""));
            foreach (DataRow row in datosConsulta.Rows)
            {
                // Single quotes are doubled so the value forms a valid quoted literal in the
                // filter expression, so a value such as a'b becomes 'a''b'.
                lstFiltrosConsulta.Add(new FiltroConsulta(row["valor"].ToString(), "Perso4 = '" + row["valor"].ToString().Replace("'", "''") + "'"));
            }
            return lstFiltrosConsulta;
        }
        #endregion
    }
}
