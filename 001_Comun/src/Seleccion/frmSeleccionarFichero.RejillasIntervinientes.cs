/*
 * Builds the column layouts and quick-filter lists that the shared gridFicheros shows when the
 * form is used to pick collaborators, opposing parties, co-litigants, contacts, lawyers or
 * procurators, and adds a helper that creates split menu buttons. Each CrearRejilla method fills a
 * column list and passes it to the grid. It then sets the main name column and automatic width,
 * applies the form's _seleccionMultiple setting and sets rejillaInicializada. Because all of them
 * share that one flag, only the first CrearRejilla call on a form builds columns while the flag
 * stays true. Each inicializarPanelFiltros method builds FiltroDataTable entries over the same
 * field names and passes them, with a label, to CargarFiltroRápido.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic;
using Modelo;
using Comun.Auxiliar;
using Modelo.Servicios.ServicioComun;
using Modelo.Factorias;
using Comun.Properties;
using ModeloCloudClienteServidor;


namespace Comun.Seleccion
{
    public partial class frmSeleccionarFichero : MNMainForm
    {

        #region CREACIÓN DE CONTROLES WINFORMS
        /// <summary>
        /// Configura el botón 
        /// </summary>
        /// <param name="nombre"></param>
        /// <param name="texto"></param>
        /// <param name="resaltarLetra"></param>
        /// <param name="todoElBotonEsSelectorMenu">
        ///     false: solo al pulsar en la flecha derecha despliega el menú, y en el resto del botón realiza en evento normal.
        ///     true: al pulsar en cualquier zona despliega el menú (sin ejecutar evento).
        /// </param>
        /// <param name="width"></param>
        /// <param name="colorVerde"></param>
        /// <returns></returns>
        MNSplitButton ConfigBotonMenuSplit(string nombre, string texto, bool resaltarLetra, bool todoElBotonEsSelectorMenu, int width = 90, bool colorVerde = false)
        {
            // Stays null when nombre is already a key in _dicOpciones, so a caller asking twice
            // for the same name gets null back and must check for it. The new button is not stored
            // in _dicOpciones here, so the check only sees entries that callers add themselves.
            MNSplitButton boton = null;
            if (_dicOpciones.ContainsKey(nombre) == false)
            {
                boton = new MNSplitButton();
                boton.Name = nombre;
                boton.Text = texto;
                boton.Top = 0;
                // A right margin of 10 leaves a gap between buttons placed side by side in a
                // flowing container.
                boton.Margin = new Padding(0, 0, 10, 0);
                // The Font(Font, FontStyle) constructor keeps the button's current family and size
                // and changes only the style to bold.
                if (resaltarLetra == true)
                    boton.Font = new Font(boton.Font, FontStyle.Bold);
                // Set once at creation, so whether a click anywhere opens the menu is fixed for
                // the life of this button unless a caller changes it later.
                boton.AllButtonAsSplitRegion = todoElBotonEsSelectorMenu;
                boton.AutoSize = false;
            }

            return boton;
        }
        #endregion


        #region COLABORADORES
        /// <summary>
        /// Lays out the collaborator grid: a narrow key column codcolab with an empty caption, then
        /// name, NIF/CIF, first phone, three more phone fields and status. The early return makes
        /// repeated calls harmless, but it also means no other grid type can be built on this form
        /// once any grid has been built.
        /// </summary>
        void CrearRejillaColaboradores()
        {
            // The flag is shared by every CrearRejilla method, so this check stops both a second
            // build of the same grid and a switch to another grid type.
            if (rejillaInicializada) return;

            // Each grid type sets its own key constant before adding columns, so grids of
            // different types that use the same field names stay apart.
            gridFicheros.ClaveRegistro = CLAVE_REG_COLABORADORES;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The record key goes first with width 10 and no caption, so the code is carried in
            // the row while the visible layout starts at the name.
            columnas.Add(new ColumnaGridTexto("", "codcolab", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre del Colaborador", "snombrecol", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snifcol", 75));

            columnas.Add(new ColumnaGridTexto("Telefono 1", "stelefonocol", 80));
            columnas.Add(new ColumnaGridTexto("", "smovilcol", 75, false));
            columnas.Add(new ColumnaGridTexto("", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("", "telefono3", 75, false));

            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));

            gridFicheros.añadirColumnas(columnas);
            // Must match a field name added above; for this grid that is the collaborator name
            // snombrecol.
            gridFicheros.NombreColumnaPrincipal = "snombrecol";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            // Applied after the columns exist, using the form's current _seleccionMultiple value,
            // so the grid's selection mode is fixed at build time.
            activarSeleccionMultiple(_seleccionMultiple);         

            // Set only after every step above has run, so if a step throws, a later call retries
            // the whole build.
            rejillaInicializada = true;

        }

        /// <summary>
        /// Builds the collaborator quick filters. Population and notes can be searched even though
        /// neither is a column in the collaborator grid above.
        /// </summary>
        void inicializarPanelFiltrosColaboradores()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> cols = new List<string>();

            // These four phone fields are grouped so one entry searches all of them at once.
            cols.Add("stelefonocol");
            cols.Add("smovilcol");
            cols.Add("telefono2");
            cols.Add("telefono3");

            filtros.Add(new FiltroDataTable("Nombre", "snombrecol"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "snifcol"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Teléfono 1", "stelefonocol"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", cols));
            // The last two entries give TipoFiltroRapido.Texto explicitly; the earlier ones use
            // whatever type the two-argument constructor sets.
            filtros.Add(new FiltroDataTable("Notas", "notas", ServicioComun.TipoFiltroRapido.Texto));
            filtros.Add(new FiltroDataTable("Población", "spoblacioncol", ServicioComun.TipoFiltroRapido.Texto));

            CargarFiltroRápido(filtros, "Colaboradores");
        }
        #endregion


        #region CONTRARIOS
        /// <summary>
        /// Lays out the opposing-party grid. It shows identity, contact, address, bank and status
        /// fields, followed by fifteen free fields whose captions come from a per-instance label
        /// table.
        /// </summary>
        void CrearRejillaContrarios()
        {
            if (rejillaInicializada) return;

            gridFicheros.ClaveRegistro = CLAVE_REG_CONTRARIOS;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Same pattern as the other grids: a 10-wide, uncaptioned key column icodclicon leads
            // the layout.
            columnas.Add(new ColumnaGridTexto("", "icodclicon", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre del Contrario", "snombreclicon", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nifclicon", 75));

            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono", 80));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75));

            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código postal", "codpostal", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 75, false));
            columnas.Add(new ColumnaGridTexto("IBAN Contrario", "CuentaBanco", 75, false)); 
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 75, false));

            // Must run before the free-field columns below, because getEtiquetasEtiexcel reads
            // etiexcel. If the order were swapped, the captions would come from whatever table was
            // loaded earlier, or fall back to the defaults when etiexcel is null.
            etiexcel = Servicios.ServicioComun.obtenerCamposEtiquetaExcel(instancia, "cliecont");

            // Example: if etiexcel has a row with campo "lblcampo1" and etiqueta "Expediente", the
            // campo1 column is captioned "Expediente"; with no such row, it shows "Campo libre 1".
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo1", "Campo libre 1"), "campo1", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo2", "Campo libre 2"), "campo2", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo3", "Campo libre 3"), "campo3", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo4", "Campo libre 4"), "campo4", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo5", "Campo libre 5"), "campo5", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo6", "Campo libre 6"), "campo6", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo7", "Campo libre 7"), "campo7", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo8", "Campo libre 8"), "campo8", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo9", "Campo libre 9"), "campo9", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo10", "Campo libre 10"), "campo10", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo11", "Campo libre 11"), "campo11", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo12", "Campo libre 12"), "campo12", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo13", "Campo libre 13"), "campo13", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo14", "Campo libre 14"), "campo14", 75, false));
            columnas.Add(new ColumnaGridTexto(getEtiquetasEtiexcel("lblcampo15", "Campo libre 15"), "campo15", 75, false));

            gridFicheros.añadirColumnas(columnas);
            // The contrario name field snombreclicon is the main column; the other grids use their
            // own name fields.
            gridFicheros.NombreColumnaPrincipal = "snombreclicon";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple); 

            rejillaInicializada = true;
        }

        /// <summary>
        /// Looks up the caption for one free field in etiexcel, using a DataTable.Select filter on
        /// the campo column, and returns the row's etiqueta value as text. It falls back to defecto
        /// whenever the lookup cannot produce a row.
        /// </summary>
        private string getEtiquetasEtiexcel(string nombreCampo, string defecto)
        {
            try
            {
                // Select returns an array of matching rows; taking [0] of an empty result throws
                // IndexOutOfRangeException, which is how a missing field reaches the catch below.
                // If several rows match, only the first is used.
                DataRow campoEtiqueta = etiexcel.Select("campo = '" + nombreCampo + "'")[0];
                if (campoEtiqueta != null)
                {
                    return campoEtiqueta["etiqueta"].ToString();
                }
                else
                {
                    return defecto;
                }
            }
            catch
            {
                // Any failure, including a null etiexcel or a missing campo or etiqueta column,
                // returns the default caption, so building the grid never stops because of the
                // label table.
                return defecto;
            }
        }

        /// <summary>
        /// Builds the opposing-party quick filters. Each entry names a field used in the contrario
        /// grid, and the phone entry spans telefono, movil, telefono2 and telefono3.
        /// </summary>
        void inicializarPanelFiltrosContrarios()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> cols = new List<string>();

            cols.Add("telefono");
            cols.Add("movil");
            cols.Add("telefono2");
            cols.Add("telefono3");

            filtros.Add(new FiltroDataTable("Nombre", "snombreclicon"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "nifclicon"));
            // Groups the four phone fields under one entry, as in the other filter panels, using
            // this grid's own field names.
            filtros.Add(new FiltroDataTable("Todos los teléfonos", cols));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "email"));
            filtros.Add(new FiltroDataTable("Dirección", "domicilio"));
            filtros.Add(new FiltroDataTable("Población", "poblacion"));
            filtros.Add(new FiltroDataTable("Código Postal", "codpostal"));
            filtros.Add(new FiltroDataTable("Provincia", "provincia"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));

            CargarFiltroRápido(filtros, "Contrarios");
        }
        #endregion


        #region COLITIGANTES
        /// <summary>
        /// Lays out the co-litigant grid. It reuses the collaborator field names snombrecol,
        /// snifcol, stelefonocol and smovilcol, but has its own key column codcolit and registry
        /// key, and it adds email, address, bank, country and notes.
        /// </summary>
        void CrearRejillaColitigantes()
        {
            if (rejillaInicializada) return;

            // A separate key constant keeps this grid apart from the collaborator grid, which
            // shares many of its field names.
            gridFicheros.ClaveRegistro = CLAVE_REG_COLITIGANTES;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("","codcolit", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre del Colitigante", "snombrecol", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snifcol", 75));

            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefonocol", 80));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcol", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75));
                                                   
            columnas.Add(new ColumnaGridTexto("Dirección", "sdomiciliocol", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "spoblacioncol", 75, false));
            columnas.Add(new ColumnaGridTexto("Código postal", "scodpostalcol", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "sprovinciacol", 75, false));
            columnas.Add(new ColumnaGridTexto("IBAN Colitigante", "cuentabanco", 75, false));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));

            columnas.Add(new ColumnaGridTexto("Notas", "notas", 75, false));

            gridFicheros.añadirColumnas(columnas);
            // Same main column name as the collaborator grid; only the key constant and the key
            // field tell the two apart.
            gridFicheros.NombreColumnaPrincipal = "snombrecol";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple); 

            rejillaInicializada = true;

        }

        /// <summary>
        /// Builds the co-litigant quick filters over the same field names as the grid above,
        /// including the four-field phone group.
        /// </summary>
        void inicializarPanelFiltrosColitigantes()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> cols = new List<string>();

            cols.Add("stelefonocol");
            cols.Add("smovilcol");
            cols.Add("telefono2");
            cols.Add("telefono3");

            filtros.Add(new FiltroDataTable("Nombre", "snombrecol"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "snifcol"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", cols));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "email"));
            filtros.Add(new FiltroDataTable("Dirección", "sdomiciliocol"));
            filtros.Add(new FiltroDataTable("Población", "spoblacioncol"));
            filtros.Add(new FiltroDataTable("Código Postal", "scodpostalcol"));
            filtros.Add(new FiltroDataTable("Provincia", "sprovinciacol"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));

            CargarFiltroRápido(filtros, "Colitigantes");
        }
        #endregion


        #region CONTACTOS
        /// <summary>
        /// Lays out the contact grid. Its fields include nombre, nif, telefono1 and email1, plus
        /// web page and nationality; smovilcol is used as the mobile field name here too.
        /// </summary>
        void CrearRejillaContactos()
        {
            if (rejillaInicializada) return;
          
            gridFicheros.ClaveRegistro = CLAVE_REG_CONTACTOS;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "codcontacto", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre del Contacto", "nombre", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nif", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono1", 80));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcol", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email1", 75));
            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código postal", "codpostal", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 75, false));
            columnas.Add(new ColumnaGridTexto("Página Web", "pagweb", 75, false));
            columnas.Add(new ColumnaGridTexto("Nacionalidad", "Nacionalidad", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 75, false));
            gridFicheros.añadirColumnas(columnas);
            // The main column is nombre, which is the contact name field added above.
            gridFicheros.NombreColumnaPrincipal = "nombre";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple); 

            rejillaInicializada = true;

        }

        #endregion


        #region ABOGADOS
        /// <summary>
        /// Lays out the lawyer grid. It adds the firm name and a bar membership number to the usual
        /// identity, contact, address, bank and status fields.
        /// </summary>
        void CrearRejillaAbogados()
        {
            if (rejillaInicializada) return;

            gridFicheros.ClaveRegistro = CLAVE_REG_ABOGADOS;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "icodabo", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre del Abogado", "snombreabo", 250));
            // The firm name column is added right after the lawyer's name, with width 100 and
            // false as the last argument.
            columnas.Add(new ColumnaGridTexto("Nombre despacho", "snombreabodespacho", 100, false));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snifabo", 75));
                                                                  
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefonoabo", 80));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilabo", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75));
                                                           
            columnas.Add(new ColumnaGridTexto("Dirección", "sdomicilioabo", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "spoblacionabo", 75, false));
            columnas.Add(new ColumnaGridTexto("Código postal", "scodpostalabo", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "sprovinciaabo", 75, false));
            columnas.Add(new ColumnaGridTexto("Número Colegiado", "numcolegiado", 75, false));
            columnas.Add(new ColumnaGridTexto("IBAN Abogado", "cuentabanco", 75, false));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 75, false));

            gridFicheros.añadirColumnas(columnas);
            gridFicheros.NombreColumnaPrincipal = "snombreabo";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);            
            
            rejillaInicializada = true;

        }

        /// <summary>
        /// Builds the lawyer quick filters. It adds searches by firm name and membership number,
        /// and a second notes entry at the end.
        /// </summary>
        void inicializarPanelFiltrosAbogados()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> cols = new List<string>();

            cols.Add("stelefonoabo");
            cols.Add("smovilabo");
            cols.Add("telefono2");
            cols.Add("telefono3");

            filtros.Add(new FiltroDataTable("Nombre", "snombreabo"));
            filtros.Add(new FiltroDataTable("Nombre despacho", "snombreabodespacho"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "snifabo"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", cols));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "email"));
            filtros.Add(new FiltroDataTable("Dirección", "sdomicilioabo"));
            filtros.Add(new FiltroDataTable("Población", "spoblacionabo"));
            // This entry searches codpostal, while the grid shows the postal code from
            // scodpostalabo; the filter only matches if the loaded table has a codpostal field.
            filtros.Add(new FiltroDataTable("Código Postal", "codpostal"));
            filtros.Add(new FiltroDataTable("Provincia", "sprovinciaabo"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));
            filtros.Add(new FiltroDataTable("Número Colegiado", "numcolegiado"));

            // Appended after the earlier "Notas" entry, so the list holds two entries over notas.
            // This one's type is TipoFiltroRapido.Texto whatever value FiltrarEnSQL has.
            filtros.Add(new FiltroDataTable("Notas", "notas", FiltrarEnSQL == true ? ServicioComun.TipoFiltroRapido.Texto : ServicioComun.TipoFiltroRapido.Texto));

            CargarFiltroRápido(filtros, "Abogados");
        }
        #endregion


        #region PROCURADORES
        /// <summary>
        /// Lays out the procurator grid, with notes 250 wide. Before the columns are given to the
        /// grid, it lets the Lexnet helper work on the same list, using the form's configuracion.
        /// </summary>
        void CrearRejillaProcuradores()
        {
            if (rejillaInicializada) return;
            
            gridFicheros.ClaveRegistro = CLAVE_REG_PROCURADORES;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("","icodpro", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre del Procurador", "snombrepro", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snifpro", 75));
                                                                  
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefonopro", 80));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilpro", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75));
                                                                   
            columnas.Add(new ColumnaGridTexto("Dirección", "sdomiciliopro", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "spoblacionpro", 75, false));
            columnas.Add(new ColumnaGridTexto("Código postal", "scodpostalpro", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "sprovinciapro", 75, false));
            columnas.Add(new ColumnaGridTexto("Número Colegiado", "numcolegiado", 75, false));
            columnas.Add(new ColumnaGridTexto("IBAN Procurador", "cuentabanco", 75, false));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 250, false));
            // Called on the list before añadirColumnas, so any column the helper appends is part
            // of the single column set given to the grid.
            Comun.Lexnet.Auxiliar.crearColumnaEnlaceLexnet(configuracion, columnas);
            gridFicheros.añadirColumnas(columnas);
            gridFicheros.NombreColumnaPrincipal = "snombrepro";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);            

            rejillaInicializada = true;

        }

        /// <summary>
        /// Builds the procurator quick filters. Compared with the lawyer panel, it adds a judicial
        /// district entry on partidojudi, which is not among the grid's columns.
        /// </summary>
        void inicializarPanelFiltrosProcuradores()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> cols = new List<string>();

            cols.Add("stelefonopro");
            cols.Add("smovilpro");
            cols.Add("telefono2");
            cols.Add("telefono3");

            filtros.Add(new FiltroDataTable("Nombre", "snombrepro"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "snifpro"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", cols));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "email"));
            filtros.Add(new FiltroDataTable("Dirección", "sdomiciliopro"));
            filtros.Add(new FiltroDataTable("Población", "spoblacionpro"));
            // As in the lawyer panel, postal code is searched on codpostal, while the grid column
            // uses scodpostalpro.
            filtros.Add(new FiltroDataTable("Código Postal", "codpostal"));
            filtros.Add(new FiltroDataTable("Provincia", "sprovinciapro"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));
            filtros.Add(new FiltroDataTable("Número Colegiado", "numcolegiado"));
            // A single-field entry on partidojudi using the two-argument constructor, so it gets
            // the same default filter type as the entries above it.
            filtros.Add(new FiltroDataTable("Partido Judicial", "partidojudi"));

            CargarFiltroRápido(filtros, "Procuradores");
        }
        #endregion
    }
}
