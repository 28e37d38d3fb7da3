/*
 * Builds the grid columns and quick-filter panels that the record selection form shows for each
 * kind of record: courts, organisms, experts, notaries, free file, powers, insured and workshops.
 * Every grid builder configures the single shared gridFicheros in the same order: it returns early
 * if rejillaInicializada is set, then sets a per-type registry key, builds the column list, adds
 * it, names the principal column, enables auto width and applies _seleccionMultiple, and sets the
 * flag last. The flag is shared by all builders, so once any of them has run, every builder
 * returns at once while the flag stays true. Each filter method groups field names into
 * FiltroDataTable entries and passes them to CargarFiltroRápido under a type name. The powers
 * filters read the class dictionary that crearRejillaPoderes stores, so that grid must be built
 * before its filters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Comun.AppContext;
using Comun;
using Comun.Auxiliar;
using Controles.IxraLix;
using Controles.Grid;
using DevExpress.XtraGrid.Views.Grid;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioFicheros;
namespace Comun.Seleccion
{
    public partial class frmSeleccionarFichero : MNMainForm
    {
        #region Rejilla Juzgados
        private void CrearRejillaJuzgados()
        {
            // The guard stops columns being added a second time to the same grid. The flag is
            // common to every record type, not just courts.
            if (this.rejillaInicializada)
                return;

            // Each builder assigns a different CLAVE_REG_ constant here, so the grid's key differs
            // by record type.
            this.gridFicheros.ClaveRegistro = CLAVE_REG_JUZGADOS;

            // Column order in this list is the order handed to the grid. Each entry is caption,
            // data field, width and, for some columns, a fourth argument of false.
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The code column has an empty caption and width 10 and is one of the columns given
            // false. Other columns that are given false are secondary details such as address,
            // extra phones and notes.
            columnas.Add(new ColumnaGridTexto("", "codjuzga", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "juzgado", 250));
            columnas.Add(new ColumnaGridTexto("Población", "poblacionjuz", 80));
            columnas.Add(new ColumnaGridTexto("Telefono 1", "telefono", 75));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75));
            columnas.Add(new ColumnaGridTexto("Correo electrónico", "email", 100));
            columnas.Add(new ColumnaGridTexto("Dirección", "direccion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código postal", "codpostal", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 75, false));
            columnas.Add(new ColumnaGridTexto("Nacionalidad", "nacionalidad", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            columnas.Add(new ColumnaGridTexto("Página web", "pagweb", 75, false));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 250, false));
            // The Lexnet helper receives the list and configuracion before the list goes to the
            // grid, so any column it appends is added together with the rest. Only the courts grid
            // calls it in this file.
            Comun.Lexnet.Auxiliar.crearColumnaEnlaceLexnet(configuracion, columnas);

            // Columns are added first and the principal column is named afterwards. Here it is
            // given by the field name juzgado. Several builders below pass the caption "Nombre"
            // instead.
            this.gridFicheros.añadirColumnas(columnas);
            this.gridFicheros.NombreColumnaPrincipal = "juzgado";

            // Auto width makes the listed widths act as starting sizes fitted to the grid width
            // rather than fixed pixel sizes.
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            // The selection mode comes from the form's _seleccionMultiple field, so it matches
            // whatever mode the form was opened with.
            activarSeleccionMultiple(_seleccionMultiple);
            // The flag is set only after every step above has completed.
            this.rejillaInicializada = true;
        }

        private void inicializarPanelFiltrosJuzgados()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> campos = new List<string>();
            campos.Add("telefono");
            campos.Add("telefono2");
            campos.Add("telefono3");
            campos.Add("fax");

            // Only the name filter passes TipoFiltroRapido.Texto explicitly. The other entries use
            // the constructors without a type argument.
            filtros.Add(new FiltroDataTable("Nombre", "juzgado", ServicioComun.TipoFiltroRapido.Texto));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", campos));
            filtros.Add(new FiltroDataTable("Población", "poblacionjuz"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));

            filtros.Add(new FiltroDataTable("Notas", "notas"));

            // The list is passed to CargarFiltroRápido together with the name "Juzgados", which
            // identifies this record type's filter set.
            this.CargarFiltroRápido(filtros, "Juzgados");
        }
        #endregion

        #region Rejilla Organismos
        private void crearRejillaOrganismos()
        {
            if (this.rejillaInicializada)
                return;

            this.gridFicheros.ClaveRegistro = CLAVE_REG_ORGANISMOS;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "codorgan", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 150));
            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 150, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 150, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 150, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 150, false));
            // The NIF caption is not fixed text. It is read from EtiquetasIni.NifCif using the
            // form's instancia and numEmpresa, so the label can differ per instance and company.
            // The organism filter panel below uses the fixed text "NIF/CIF".
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "cif", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 150));
            
            this.gridFicheros.añadirColumnas(columnas);
            // Unlike the courts grid, the principal column is named by the caption "Nombre", not
            // by its field nombre.
            this.gridFicheros.NombreColumnaPrincipal = "Nombre";

            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);
            this.rejillaInicializada = true;
        }

        private void inicializarPanelFiltrosOrganismos()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> campos = new List<string>();
            campos.Add("telefono");
            campos.Add("telefono2");
            campos.Add("telefono3");
            campos.Add("fax");

            // Single-field filters take a caption and a field name. The combined phones filter
            // uses the same campos list as the courts panel.
            filtros.Add(new FiltroDataTable("Nombre", "nombre"));
            filtros.Add(new FiltroDataTable("Teléfono 1", "telefono"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "cif"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", campos));
            filtros.Add(new FiltroDataTable("Notas", "notas", ServicioComun.TipoFiltroRapido.Texto));

            this.CargarFiltroRápido(filtros, "Organismos");
        }
        #endregion

        #region Rejilla Peritos
        private void crearRejillaPeritos()
        {
            if (this.rejillaInicializada)
                return;

            this.gridFicheros.ClaveRegistro = CLAVE_REG_PERITOS;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 150));
            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 150, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 150, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 150, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 150, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "nif", 75));
            // Experts store the first phone in telefono1, not telefono, and the filters below use
            // that same field name.
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono1", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 150));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));

            this.gridFicheros.añadirColumnas(columnas);
            this.gridFicheros.NombreColumnaPrincipal = "Nombre";

            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);
            this.rejillaInicializada = true;
        }

        private void inicializarPanelFiltrosPeritos()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> campos = new List<string>();
            // The experts' combined phone filter also covers movil, so five fields are searched
            // with one value.
            campos.Add("telefono1");
            campos.Add("telefono2");
            campos.Add("telefono3");
            campos.Add("movil");
            campos.Add("fax");

            filtros.Add(new FiltroDataTable("Nombre", "nombre"));
            filtros.Add(new FiltroDataTable("Teléfono 1", "telefono1"));
            // The filter caption is fixed text, while the grid column for the same nif field takes
            // its caption from NifCif.
            filtros.Add(new FiltroDataTable("NIF/CIF", "nif"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", campos));
            filtros.Add(new FiltroDataTable("Notas", "notas", ServicioComun.TipoFiltroRapido.Texto));

            this.CargarFiltroRápido(filtros, "Peritos");
        }
        #endregion

        #region Rejilla Notarias
        private void crearRejillaNotarias()
        {
            if (this.rejillaInicializada)
                return;

            this.gridFicheros.ClaveRegistro = CLAVE_REG_NOTARIAS;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            // Notaries are stored in generic Perso fields. Perso1 is the name, Perso2 the NIF,
            // Perso3, Perso11 and Perso12 the phones, Perso4 the fax, Perso13 the mobile, Perso14
            // the email, and Perso7, Perso9 and Perso8 the town, province and postcode. Any change
            // here has to keep the same mapping as the filter panel.
            columnas.Add(new ColumnaGridTexto("Nombre", "Perso1", 150));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "Perso2", 75));
            columnas.Add(new ColumnaGridTexto("Población", "Perso7", 150, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "Perso9", 150, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "Perso8", 150, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "Perso3", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "Perso11", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "Perso12", 75, false));
            columnas.Add(new ColumnaGridTexto("Fax", "Perso4", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "Perso13", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "Perso14", 150));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 200, false));

            this.gridFicheros.añadirColumnas(columnas);
            this.gridFicheros.NombreColumnaPrincipal = "Nombre";

            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);
            this.rejillaInicializada = true;
        }

        private void inicializarPanelFiltrosNotarias()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> campos = new List<string>();
            // The combined phone filter spans the same Perso fields the grid shows as phone,
            // mobile and fax columns.
            campos.Add("Perso3");
            campos.Add("Perso11");
            campos.Add("Perso12");
            campos.Add("Perso13");
            campos.Add("Perso4");

            filtros.Add(new FiltroDataTable("Nombre", "Perso1"));
            // Here the filter caption also comes from NifCif, so the grid and the filter panel
            // show the same label for Perso2.
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "Perso2"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", campos));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "Perso14"));
            // Perso6 is filtered as the address even though the notary grid defines no column for
            // it, so a user can search by address without seeing it in the grid.
            filtros.Add(new FiltroDataTable("Dirección", "Perso6"));
            filtros.Add(new FiltroDataTable("Poblacion", "Perso7"));
            filtros.Add(new FiltroDataTable("Código Postal", "Perso8"));
            filtros.Add(new FiltroDataTable("Provincia", "Perso9"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));

            this.CargarFiltroRápido(filtros, "Notarias");
        }
        #endregion

        #region Rejilla FicheroLibre
        private void crearRejillaFicheroLibre()
        {
            if (this.rejillaInicializada)
                return;

            this.gridFicheros.ClaveRegistro = CLAVE_REG_FICHEROLIBRE;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The free file uses the same Perso mapping as notaries, but has no estado column. It
            // adds Perso5, shown as IBAN, and Perso15, shown as web page.
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "Perso1", 150));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "Perso2", 75));
            columnas.Add(new ColumnaGridTexto("Población", "Perso7", 150, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "Perso9", 150, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "Perso8", 150, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "Perso3", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "Perso11", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "Perso12", 75, false));
            columnas.Add(new ColumnaGridTexto("Fax", "Perso4", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "Perso13", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "Perso14", 150));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 200, false));
            columnas.Add(new ColumnaGridTexto("IBAN", "Perso5", 100, false));
            columnas.Add(new ColumnaGridTexto("Página web", "Perso15", 100, false));

            this.gridFicheros.añadirColumnas(columnas);
            this.gridFicheros.NombreColumnaPrincipal = "Nombre";

            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);
            this.rejillaInicializada = true;
        }

        private void inicializarPanelFiltrosFicheroLibre()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> campos = new List<string>();
            // The phone field list is the same as the notaries' list, so both types search phones
            // in the same way.
            campos.Add("Perso3");
            campos.Add("Perso11");
            campos.Add("Perso12");
            campos.Add("Perso13");
            campos.Add("Perso4");

            filtros.Add(new FiltroDataTable("Nombre", "Perso1"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "Perso2"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", campos));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "Perso14"));
            filtros.Add(new FiltroDataTable("Dirección", "Perso6"));
            filtros.Add(new FiltroDataTable("Poblacion", "Perso7"));
            filtros.Add(new FiltroDataTable("Código Postal", "Perso8"));
            filtros.Add(new FiltroDataTable("Provincia", "Perso9"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));

            // The free file's filter set matches the notaries' set except that it has no Estado
            // filter, consistent with its grid having no estado column.
            this.CargarFiltroRápido(filtros, "FicheroLibre");
        }
        #endregion

        #region Rejilla Poderes
        private void crearRejillaPoderes()
        {
            if (this.rejillaInicializada)
                return;

            this.gridFicheros.ClaveRegistro = CLAVE_REG_PODERES;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The dictionary is rebuilt and stored in the field on each first build. Its keys are
            // boxed shorts, so a boxed int 0 or 1 would not be equal to them under object
            // equality. A stored short 0 is shown as "Apud Acta" and 1 as "Notarial".
            _equivalenciasCampoClasePoder = new Dictionary<object, string>
            {
                { (short)0, "Apud Acta" },
                { (short)1, "Notarial" }
            };
            // The powers grid is keyed by inumpoder, and that hidden column is also set below as
            // the principal column.
            columnas.Add(new ColumnaGridTexto("", "inumpoder", 10, false));
            columnas.Add(new ColumnaGridTexto("Núm. Poder", "codigo", 75));
            // This overload passes the dictionary, so the Clase column shows the mapped label for
            // the value in notarial rather than the raw number.
            columnas.Add(new ColumnaGridTexto("Clase", "notarial", 65, _equivalenciasCampoClasePoder, ""));
            columnas.Add(new ColumnaGridTexto("Fecha Poder", "dfechapoder", 110));
            columnas.Add(new ColumnaGridTexto("Tipo Poder", "stipopoder", 80));
            columnas.Add(new ColumnaGridTexto("Cliente", "cliente", 220));
            columnas.Add(new ColumnaGridTexto("Notario", "snotario", 220));
            columnas.Add(new ColumnaGridTexto("Núm. Protocolo", "numproto", 100));
            columnas.Add(new ColumnaGridTexto("Abogado", "abogado", 220));
            columnas.Add(new ColumnaGridTexto("Procurador", "procurador", 220));
            columnas.Add(new ColumnaGridTexto("Ubicación", "ubicacionpoder", 95, false));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 250, false));
            columnas.Add(new ColumnaGridTexto("F. Recepción Original", "persofecha1", 120, false));
            columnas.Add(new ColumnaGridTexto("F. Recepción Fotocopia", "persofecha2", 120, false));
            columnas.Add(new ColumnaGridTexto("F. Devolución Original", "persofecha3", 120, false));
            columnas.Add(new ColumnaGridTexto("Devuelto A", "perso4", 220, false));
            
            this.gridFicheros.añadirColumnas(columnas);
            // Unlike the other grids, the principal column here is the hidden key field, not a
            // visible name column.
            this.gridFicheros.NombreColumnaPrincipal = "inumpoder";

            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);
            this.rejillaInicializada = true;
        }

        private void inicializarPanelFiltrosPoderes()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            // Some filters take a SQL condition instead of a plain field. {0} marks where the
            // typed text goes, and it appears twice. A power matches if its main client's name
            // contains the text, or if any client linked to it through podecli does. For example,
            // typing Ruiz produces cli.snombrecli like '%Ruiz%' OR pod.inumpoder in a subquery
            // whose name test is also like '%Ruiz%'.
            filtros.Add(new FiltroDataTable("Cliente", "cliente", " cli.snombrecli like '%{0}%' OR pod.inumpoder in (select podecli.inumpoder from podecli, clientes where podecli.icodcliente = clientes.icodcli and clientes.snombrecli like '%{0}%' )"));
            filtros.Add(new FiltroDataTable("Notario", "snotario"));
            // The same pattern is used for lawyers. The condition matches on the lawyer alias abo,
            // or on any lawyer linked to the power through podeabog, with both tests using the
            // same typed text.
            filtros.Add(new FiltroDataTable("Abogado", "abogado", " abo.snombreabo like '%{0}%' OR pod.inumpoder in (select podeabog.iNumPoder from podeabog, abogados where podeabog.iCodAbo = abogados.icodabo and abogados.snombreabo like '%{0}%' )"));
            // The procurators' condition follows the same pattern, using alias pro and the
            // podeproc link table.
            filtros.Add(new FiltroDataTable("Procurador", "procurador", " pro.snombrepro like '%{0}%' OR pod.inumpoder in (select podeproc.iNumPoder from podeproc, procurad where podeproc.iCodPro = procurad.icodpro and procurad.snombrepro like '%{0}%' )"));
            filtros.Add(new FiltroDataTable("Ubicación", "ubicacionpoder"));
            filtros.Add(new FiltroDataTable("Núm. Poder", "codigo"));
            // The protocol number filter is declared as Numero, so it is typed as a numeric filter
            // rather than free text.
            filtros.Add(new FiltroDataTable("Núm. Protocolo", "numproto", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Tipo Poder", "stipopoder"));
            // The Clase filter is a key/value combo built from the dictionary set in
            // crearRejillaPoderes. Its choices are therefore "Apud Acta" and "Notarial", but only
            // if that builder has already filled the field.
            filtros.Add(new FiltroDataTable("Clase", "notarial", _equivalenciasCampoClasePoder, ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox));
            // The field is qualified with the alias pod, the same alias the SQL conditions above
            // use for the powers table.
            filtros.Add(new FiltroDataTable("Notas", "pod.notas", ServicioComun.TipoFiltroRapido.Texto));

            this.CargarFiltroRápido(filtros, "Poderes");
        }
        #endregion

        #region Rejilla Asegurados
        private void CrearRejillaAsegurados()
        {
            if (rejillaInicializada)
                return;

            this.gridFicheros.ClaveRegistro = CLAVE_REG_ASEGURADOS;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "id", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 75));
            // The insured grid uses a fixed "NIF/CIF" caption instead of the NifCif label.
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nif", 50));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75));
            columnas.Add(new ColumnaGridTexto("Dirección", "direccion", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 75, false));
            columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 75, false));
            columnas.Add(new ColumnaGridTexto("Página web", "pagweb", 75, false));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75, false));

            gridFicheros.añadirColumnas(columnas);
            // The principal column is named by its field name nombre, as in the courts grid.
            gridFicheros.NombreColumnaPrincipal = "nombre";

            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);
            this.rejillaInicializada = true;
        }

        private void InicializarPanelFiltrosAsegurados()
        {
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<string> campos = new List<string>();
            // The combined phone filter for insured covers telefono, movil, telefono2 and
            // telefono3, but not fax.
            campos.Add("telefono");
            campos.Add("movil");
            campos.Add("telefono2");
            campos.Add("telefono3");

            filtros.Add(new FiltroDataTable("Nombre", "nombre"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "nif"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", campos));
            // Notas is offered as a filter even though the insured grid lists no notas column.
            filtros.Add(new FiltroDataTable("Notas", "notas"));

            this.CargarFiltroRápido(filtros, "Asegurados");
        }
        #endregion

        #region Rejilla Talleres
        private void CrearRejillaTalleres()
        {
            if (this.rejillaInicializada)
                return;

            // The workshops grid follows the same build sequence with its own registry key.
            this.gridFicheros.ClaveRegistro = CLAVE_REG_TALLERES;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "nombre", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nif", 75));
            // Workshops use telefono1 for the first phone, like experts. Unlike most other grids,
            // Teléfono 2 and Fax are passed without the false argument.
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "telefono1", 80));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "movil", 75));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 75));
            columnas.Add(new ColumnaGridTexto("Dirección", "domicilio", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código postal", "codpostal", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 75, false));
            columnas.Add(new ColumnaGridTexto("Página Web", "pagweb", 75, false));
            // The bank account is stored in cuentabanco and shown under the caption IBAN.
            columnas.Add(new ColumnaGridTexto("IBAN", "cuentabanco", 75, false));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 75, false));

            this.gridFicheros.añadirColumnas(columnas);
            // The principal column is named by its field name nombre, matching the insured grid
            // rather than the caption-based builders.
            this.gridFicheros.NombreColumnaPrincipal = "nombre";

            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(_seleccionMultiple);
            this.rejillaInicializada = true;
        }
        #endregion
    }
}
