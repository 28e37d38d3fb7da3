/*
 * Sets up the grids and quick-filter panels of the record selection form for several record types.
 * Grid layouts are built for "Vehículos", "Inmuebles", "Inmobiliarias" and "Promotoras", and
 * filter panels for those four plus "Talleres". Every crearRejilla method configures the shared
 * gridFicheros only while the shared rejillaInicializada flag is false, and then sets it. That
 * makes the first layout built on a form instance the one that stays. Every
 * inicializarPanelFiltros method builds a FiltroDataTable list and hands it to CargarFiltroRápido,
 * which adapts the filters to SQL when needed, labels and keys pnlFiltroRapido by type, and loads
 * the saved filter state on the first call only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Comun.Auxiliar;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioFicheros;

namespace Comun.Seleccion
{
    public partial class frmSeleccionarFichero : MNMainForm
    {
        #region Rejillas

        /// <summary>
        /// Builds the quick filters for "Talleres". Each FiltroDataTable pairs a visible label with
        /// a data column name, so the names here must match the columns of the table the panel
        /// searches.
        /// </summary>
        private void inicializarPanelFiltrosTalleres()
        {
            // Creo la lista con los filtros necesarios.
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<String> telefonos = new List<string>();
            telefonos.Add("telefono1");
            telefonos.Add("telefono2");
            telefonos.Add("telefono3");
            telefonos.Add("fax");
            filtros.Add(new FiltroDataTable("Nombre", "nombre"));
            // The NIF label is not fixed text. It comes from EtiquetasIni.NifCif for the current
            // instancia and numEmpresa, so the filter wording follows that setting.
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "nif"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", telefonos));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "email"));
            filtros.Add(new FiltroDataTable("Dirección", "domicilio"));
            filtros.Add(new FiltroDataTable("Poblacion", "poblacion"));
            filtros.Add(new FiltroDataTable("Código Postal", "codpostal"));
            filtros.Add(new FiltroDataTable("Provincia", "provincia"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));
            // Indicamos la tabla y los filtros al panel.
            CargarFiltroRápido(filtros, "Talleres");
        }

        /// <summary>
        /// Builds the vehicle grid layout. The early return stops a second call from adding the
        /// columns to gridFicheros again. Because rejillaInicializada is shared by all the
        /// crearRejilla methods, it also stops any other layout from being applied once one is
        /// built.
        /// </summary>
        private void crearRejillaVehiculos()
        {
            if (rejillaInicializada)
                return;
            // Each grid type uses its own key constant, which keeps the vehicle layout's stored
            // settings apart from the other types.
            gridFicheros.ClaveRegistro = CLAVE_REG_VEHICULOS;
            // Añadimos las columnas.
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The code column has an empty header and a width of 10, far narrower than the other
            // columns. It is still added, so the codigo field stays part of the layout.
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            columnas.Add(new ColumnaGridTexto("Marca", "Perso2",150));
            columnas.Add(new ColumnaGridTexto("Modelo","Perso3",150));
            columnas.Add(new ColumnaGridTexto("Matrícula", "Perso1", 50));
            // The registration date field PersoFecha1 is added as a text column, like every other
            // column in these layouts.
            columnas.Add(new ColumnaGridTexto("Fecha Matrícula", "PersoFecha1", 50));
            columnas.Add(new ColumnaGridTexto("Todo Riesgo", "Perso5", 50));
            columnas.Add(new ColumnaGridTexto("Franquicia", "Perso4", 50));
            // The amount fields personum1 to personum5 also use text columns, while their quick
            // filters below are declared as numeric.
            columnas.Add(new ColumnaGridTexto("Presupuesto Reparación", "personum4", 50,false));
            columnas.Add(new ColumnaGridTexto("Factura Reparación", "personum5", 50, false));
            columnas.Add(new ColumnaGridTexto("Valor de Mercado", "personum3", 50, false));
            columnas.Add(new ColumnaGridTexto("Valor Venal", "personum1", 50, false));
            columnas.Add(new ColumnaGridTexto("Valor Restos", "personum2", 50, false));

            gridFicheros.añadirColumnas(columnas);
            // The principal column is named by its header text "Marca", not by its field Perso2,
            // so this string must match the header given above exactly.
            gridFicheros.NombreColumnaPrincipal = "Marca";
            // Column widths are fitted to the grid width, so the numbers passed above act as sizes
            // relative to each other rather than fixed widths.
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            // Reapplies the form's current _seleccionMultiple value so the new layout gets the
            // same single or multiple selection mode as the flag.
            activarSeleccionMultiple(this._seleccionMultiple);
            // The flag is set only after the columns, principal column and selection mode are all
            // in place.
            rejillaInicializada = true;
        }

        /// <summary>
        /// Builds the vehicle quick filters using the same field names as the grid columns, so a
        /// filter and a column with the same label read the same data.
        /// </summary>
        private void inicializarPanelFiltrosVehiculos()
        {
            // Creo la lista con los filtros necesarios.
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            filtros.Add(new FiltroDataTable("Marca", "Perso2"));
            filtros.Add(new FiltroDataTable("Modelo", "Perso3"));
            filtros.Add(new FiltroDataTable("Matrícula", "Perso1"));
            filtros.Add(new FiltroDataTable("Todo Riesgo", "Perso5"));
            filtros.Add(new FiltroDataTable("Franquicia", "Perso4"));
            // The repair and valuation amounts use TipoFiltroRapido.Numero, so they are searched
            // as numbers, not text.
            filtros.Add(new FiltroDataTable("Presupuesto Reparación", "personum4", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Factura Reparación", "personum5", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Valor de Mercado", "personum3", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Valor Venal", "personum1", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Valor Restos", "personum2", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Notas", "notas"));
    
            // Indicamos la tabla y los filtros al panel.
            CargarFiltroRápido(filtros, "Vehículos");
        }

        /// <summary>
        /// Builds the property grid layout. It is guarded by the same shared flag as the other
        /// layouts and keyed with CLAVE_REG_INMUEBLES.
        /// </summary>
        private void crearRejillaInmuebles()
        {
            if (rejillaInicializada)
                return;
            gridFicheros.ClaveRegistro = CLAVE_REG_INMUEBLES;
            // Añadimos las columnas.
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Unlike the other layouts, the code column here has a header ("Núm.Inmueble") and a
            // width of 50, so the property number can be read in the grid.
            columnas.Add(new ColumnaGridTexto("Núm.Inmueble", "codigo", 50));
            columnas.Add(new ColumnaGridTexto("Descripción", "Perso1", 150));
            columnas.Add(new ColumnaGridTexto("Dirección", "Perso6", 50));
            columnas.Add(new ColumnaGridTexto("Teléfono1","Perso3", 50));
            columnas.Add(new ColumnaGridTexto("Móvil", "Perso13", 50));
            columnas.Add(new ColumnaGridTexto("Fax", "Perso4", 50));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "Perso14", 50));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "Perso2", 50));
            columnas.Add(new ColumnaGridTexto("IBAN", "Perso5", 50, false));
            columnas.Add(new ColumnaGridTexto("Población", "Perso7", 50, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "Perso8", 50, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "Perso9", 50, false));
            columnas.Add(new ColumnaGridTexto("Nacionalidad", "Perso10", 50, false));
            columnas.Add(new ColumnaGridTexto("Teléfono2", "Perso11", 50, false));
            columnas.Add(new ColumnaGridTexto("Teléfono3", "Perso12", 50, false));
            columnas.Add(new ColumnaGridTexto("Página Web", "Perso15",50, false));
            columnas.Add(new ColumnaGridTexto("Fecha Alta", "fechaalta", 50, false));

            // Five generic numeric fields PersoNum1 to PersoNum5 get plain "Num" headers. Like
            // most columns after the first few, each passes false as the fourth argument.
            columnas.Add(new ColumnaGridTexto("Num1", "PersoNum1", 50, false));
            columnas.Add(new ColumnaGridTexto("Num2", "PersoNum2", 50, false));
            columnas.Add(new ColumnaGridTexto("Num3", "PersoNum3", 50, false));
            columnas.Add(new ColumnaGridTexto("Num4", "PersoNum4", 50, false));
            columnas.Add(new ColumnaGridTexto("Num5", "PersoNum5", 50, false));

            gridFicheros.añadirColumnas(columnas);
            // "Descripción" is the header of the Perso1 column added above, so the description
            // column is the principal one, not the code column.
            gridFicheros.NombreColumnaPrincipal = "Descripción";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(this._seleccionMultiple);
            rejillaInicializada = true;
        }

        /// <summary>
        /// Builds the property quick filters. Phone, mobile and fax live in five Perso fields,
        /// which are grouped here and also offered one by one below.
        /// </summary>
        private void inicializarPanelFiltrosInmuebles()
        {
            // Creo la lista con los filtros necesarios.
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            // The grouped entry covers Perso3, Perso13, Perso4, Perso11 and Perso12. These are the
            // same fields as the single Teléfono1, Móvil, Fax, Teléfono2 and Teléfono3 filters
            // that follow.
            List<String> telefonos = new List<String>();
            telefonos.Add("Perso3");
            telefonos.Add("Perso13");
            telefonos.Add("Perso4");
            telefonos.Add("Perso11");
            telefonos.Add("Perso12");
            filtros.Add(new FiltroDataTable("Descripción", "Perso1"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "Perso2"));
            filtros.Add(new FiltroDataTable("Dirección", "Perso6"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", telefonos));
            filtros.Add(new FiltroDataTable("Teléfono1", "Perso3"));
            filtros.Add(new FiltroDataTable("Teléfono2", "Perso11"));
            filtros.Add(new FiltroDataTable("Teléfono3", "Perso12"));
            filtros.Add(new FiltroDataTable("Móvil", "Perso13"));
            filtros.Add(new FiltroDataTable("Fax", "Perso4"));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "Perso14"));
            filtros.Add(new FiltroDataTable("Página Web", "Perso15"));
            filtros.Add(new FiltroDataTable("IBAN", "Perso5"));
            filtros.Add(new FiltroDataTable("Código Postal", "Perso8"));
            filtros.Add(new FiltroDataTable("Población", "Perso7"));
            filtros.Add(new FiltroDataTable("Provincia", "Perso9"));
            filtros.Add(new FiltroDataTable("Nacionalidad", "Perso10"));
            // The property number filter uses the numeric type, so it is matched as a number like
            // the five Num fields after it.
            filtros.Add(new FiltroDataTable("Núm.Inmueble", "Codigo", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Num1", "PersoNum1", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Num2", "PersoNum2", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Num3", "PersoNum3", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Num4", "PersoNum4", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Num5", "PersoNum5", ServicioComun.TipoFiltroRapido.Numero));
            filtros.Add(new FiltroDataTable("Notas", "notas"));
            // Indicamos la tabla y los filtros al panel.
            CargarFiltroRápido(filtros, "Inmuebles");
        }

        /// <summary>
        /// Builds the agency grid layout. The code column is back to the narrow, empty-header form,
        /// and "Nombre" over Perso1 is the principal column.
        /// </summary>
        private void crearRejillaInmobiliarias()
        {
            if (rejillaInicializada)
                return;
            gridFicheros.ClaveRegistro = CLAVE_REG_INMOBILIARIAS;
            // Añadimos las columnas.
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            columnas.Add(new ColumnaGridTexto("Nombre", "Perso1", 150));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "Perso2", 50));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "Perso14", 50));
            columnas.Add(new ColumnaGridTexto("Dirección", "Perso6", 50, false));
            columnas.Add(new ColumnaGridTexto("Página Web", "Perso15", 50, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "Perso8", 50, false));
            // Only the first phone, mobile and fax columns omit the false argument. The second and
            // third phone columns pass it, like most of the address fields.
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "Perso3", 50));
            columnas.Add(new ColumnaGridTexto("Teléfono2", "Perso11", 50, false));
            columnas.Add(new ColumnaGridTexto("Teléfono3", "Perso12", 50, false));
            columnas.Add(new ColumnaGridTexto("Móvil", "Perso13", 50));
            columnas.Add(new ColumnaGridTexto("Fax", "Perso4", 50));
            columnas.Add(new ColumnaGridTexto("Población", "Perso7", 50, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "Perso9", 50, false));
            columnas.Add(new ColumnaGridTexto("Nacionalidad", "Perso10", 50, false));
            columnas.Add(new ColumnaGridTexto("IBAN", "Perso5", 50, false));
            // Estado reads the lowercase estado field, outside the numbered Perso fields used by
            // the other columns.
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 50, false));
            gridFicheros.añadirColumnas(columnas);
            gridFicheros.NombreColumnaPrincipal = "Nombre";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(this._seleccionMultiple);
            rejillaInicializada = true;
        }

        /// <summary>
        /// Builds the agency quick filters: the five-field phone group, the single phone fields,
        /// address fields, notes and estado. The field names match the agency grid columns.
        /// </summary>
        private void inicializarPanelFiltrosInmobiliarias()
        {
            // Creo la lista con los filtros necesarios.
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<String> telefonos = new List<String>();
            telefonos.Add("Perso3");
            telefonos.Add("Perso13");
            telefonos.Add("Perso4");
            telefonos.Add("Perso11");
            telefonos.Add("Perso12");
            filtros.Add(new FiltroDataTable("Nombre", "Perso1"));
            filtros.Add(new FiltroDataTable("NIF/CIF", "Perso2"));
            filtros.Add(new FiltroDataTable("Correo Electrónico", "Perso14"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", telefonos));
            filtros.Add(new FiltroDataTable("Teléfono 1", "Perso3"));
            filtros.Add(new FiltroDataTable("Teléfono 2", "Perso11"));
            filtros.Add(new FiltroDataTable("Teléfono 3", "Perso12"));
            filtros.Add(new FiltroDataTable("Móvil", "Perso13"));
            filtros.Add(new FiltroDataTable("Fax", "Perso4"));
            filtros.Add(new FiltroDataTable("Dirección", "Perso6"));
            filtros.Add(new FiltroDataTable("Población", "Perso7"));
            filtros.Add(new FiltroDataTable("Código Postal", "Perso8"));
            filtros.Add(new FiltroDataTable("Provincia", "Perso9"));
            filtros.Add(new FiltroDataTable("Nacionalidad", "Perso10"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));

            // Indicamos la tabla y los filtros al panel.
            CargarFiltroRápido(filtros, "Inmobiliarias");
        }

        /// <summary>
        /// Builds the developer grid layout. Apart from the code and Estado columns, every header
        /// is read from EtiquetasIni at run time instead of being fixed text.
        /// </summary>
        private void crearRejillaPromotoras()
        {
            if (rejillaInicializada)
                return;
            gridFicheros.ClaveRegistro = CLAVE_REG_PROMOTORAS;
            // Añadimos las columnas.
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "codigo", 10, false));
            // Each header comes from the PersoNFormPerX label array that matches its field,
            // indexed by TipoToNumPerso(TipoFichero.Promotoras). The same index is worked out
            // again on every line, so the labels shown depend on how those arrays are set up for
            // that type.
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso1FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso1", 150));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso2FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso2", 50));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso14FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso14", 50));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso6FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso6", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso15FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso15", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso8FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso8", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso3FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso3", 50));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso11FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso11", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso12FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso12", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso13FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso13", 50));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso4FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso4", 50));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso7FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso7", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso9FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso9", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso10FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso10", 50, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Perso5FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso5", 50, false));
            // Estado keeps a fixed header because it does not use a configurable Perso label.
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 50, false));
            gridFicheros.añadirColumnas(columnas);
            // The principal column name cannot be a literal because the header is configurable, so
            // it is read back from columnas[1], the Perso1 column (columnas[0] is the code
            // column). Concatenating with "" leaves a header as it is and turns a null header into
            // an empty string.
            gridFicheros.NombreColumnaPrincipal = "" + columnas[1].Cabecera + "";
            gridFicheros.AutoAdjustColumnsWidthToGridWidth = true;
            activarSeleccionMultiple(this._seleccionMultiple);
            rejillaInicializada = true;
        }

        /// <summary>
        /// Builds the developer quick filters from the same PersoNFormPerX labels as the grid, so
        /// each filter label matches its column header. The phone group and "Notas"/"Estado" use
        /// fixed text.
        /// </summary>
        private void inicializarPanelFiltrosPromotoras()
        {
            // Creo la lista con los filtros necesarios.
            List<FiltroDataTable> filtros = new List<FiltroDataTable>();
            List<String> telefonos = new List<String>();
            telefonos.Add("Perso3");
            telefonos.Add("Perso13");
            telefonos.Add("Perso4");
            telefonos.Add("Perso11");
            telefonos.Add("Perso12");
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso1FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso1"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso2FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso2"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso14FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso14"));
            filtros.Add(new FiltroDataTable("Todos los teléfonos", telefonos));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso3FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso3"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso11FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso11"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso12FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso12"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso13FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso13"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso4FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso4"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso6FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso6"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso7FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso7"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso8FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso8"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso9FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso9"));
            filtros.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.Perso10FormPerX[ServicioFicheros.TipoToNumPerso(ServicioFicheros.TipoFichero.Promotoras)], "Perso10"));
            filtros.Add(new FiltroDataTable("Notas", "notas"));
            filtros.Add(new FiltroDataTable("Estado", "estado"));

            // Indicamos la tabla y los filtros al panel.
            CargarFiltroRápido(filtros, "Promotoras");
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Applies a prepared filter list to pnlFiltroRapido for one record type, where tipo is
        /// both the folder in the saved-settings key and the name shown in the search label.
        /// </summary>
        private void CargarFiltroRápido(List<FiltroDataTable> filtros, String tipo)
        {
            // When filtering is done in SQL, every filter is switched to SqlLike. This changes the
            // objects in the caller's list before the panel receives them.
            if (FiltrarEnSQL)
            {
                filtros.ForEach(x => x.TipoConsulta = FiltroDataTable.eFiltro.SqlLike);
            }
            // For tipo "Vehículos", the settings key set just after this becomes
            // GestorConsultas\Ficheros\Vehículos\Filtro, so each type keeps its saved filter
            // separate.
            pnlFiltroRapido.FiltrosBuscar = filtros;
            pnlFiltroRapido.Visible = true;
            // Fijamos el directorio donde se guardaran los registros.
            pnlFiltroRapido.ClaveRegistro = String.Format(@"GestorConsultas\Ficheros\{0}\Filtro", tipo);
            // For tipo "Inmuebles", the label reads "Buscar en Inmuebles".
            pnlFiltroRapido.FiltrosBuscarEtiqueta = String.Format("Buscar en {0}", tipo);
            // Cargamos el filtro rápido.
            if (guardarRegistroIni)
                return;
            // Loads the saved filter state from the key set above, and also restores the search
            // text when GUARDAR_TEXTOS_FILTRO_RAPIDO allows it. This is reached only while
            // guardarRegistroIni is false.
            pnlFiltroRapido.CargarFiltroRegistro(new OpcionesGuardarRegistro { GuardarTextoBusqueda = GUARDAR_TEXTOS_FILTRO_RAPIDO });
            // After the first load, later calls still replace the filters, key and label, but
            // return before this point, so saved state is not loaded again on this form instance.
            guardarRegistroIni = true;
        }

        /// <summary>
        /// Tells whether a row is ticked in the multiple-selection column. The Contains test comes
        /// first and &amp;&amp; short-circuits, so rows from a table without that column give false
        /// instead of failing on the indexer.
        /// </summary>
        private bool esColumnaSelMarcada(DataRow row)
        {
            // The value has to be convertible by Convert.ToBoolean, for example a bool or the
            // strings "True" or "False". A true value gives true only when the column also exists.
            return (row.Table.Columns.Contains(COLUMNA_SELECCION_MULTIPLE) &&
                Convert.ToBoolean(row[COLUMNA_SELECCION_MULTIPLE]));
        }

        /// <summary>
        /// Stores the requested mode in _seleccionMultiple before applying it, so the crearRejilla
        /// methods that pass this field back in keep the same mode.
        /// </summary>
        private void activarSeleccionMultiple(Boolean activar)
        {
            this._seleccionMultiple = activar;
            // A true value maps to ETipoSeleccion.Multiple and a false one to Simple. The empty
            // second argument is the key for saving the width of the checkbox columns, which the
            // comment beside it marks as not yet in use.
            gridFicheros.GestionarSeleccionMultiple(
                activar ? GarraNix.ETipoSeleccion.Multiple : GarraNix.ETipoSeleccion.Simple, "" // clave de registro para guardar en ini el ancho de las columnas checkbox, aun no activado;  
            );
        }

        #endregion

        #region Interfaz
        /// <summary>
        /// Returns the value held in ultimoIDseleccionado without any lookup, so the result is only
        /// as current as the last time that field was set.
        /// </summary>
        public int getIdSeleccionado()
        {
            return ultimoIDseleccionado;
        }
        #endregion
    }
}
