/*
 * Works out, for exporting grid rows to Excel with templates, which database table and key column
 * the rows come from, which related tables can be joined in, and which columns can be offered.
 * ObtenerTabla is the entry point. For a module it hands the choice of table and key to
 * ObtenerTablaModulo. Otherwise it looks the personal-file kind up in TablasModulosPerso. The
 * related-table builders both register a query in InfoTablasRelacionadas and append that table's
 * columns to columnasAll, so they rely on both lists already existing. Last, it decides whether
 * the key is numeric and collects the key of every row in the data view, in view order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Controles.IxraLix;
using Modelo.Auxiliar;
using Modelo.Entidades;
using Modelo.Gestor;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public partial class frmExcelplantillas : LorreVik
    {
        /// <summary>
        /// Tabla y campo clave de cada formulario que exporta con plantillas.
        /// </summary>
        private static readonly Dictionary<ModulosPerso, string[]> TablasModulosPerso = new Dictionary<ModulosPerso, string[]>
        {
            { ModulosPerso.ControlContactos, new[] { "contactos", "codcontacto" } },
            { ModulosPerso.ControlContrarios, new[] { "cliecont", "icodclicon" } },
            { ModulosPerso.ControlAbogados, new[] { "abogados", "icodabo" } },
            { ModulosPerso.ControlProcuradores, new[] { "procurad", "icodpro" } },
            { ModulosPerso.ControlJuzgados, new[] { "juzgado", "codjuzga" } },
            { ModulosPerso.ControlPoderes, new[] { "poderes", "inumpoder" } },
            { ModulosPerso.Colaboradores, new[] { "colaboradores", "codcolab" } },
            { ModulosPerso.Peritos, new[] { "peritos", "codigo" } },
            { ModulosPerso.Organismos, new[] { "organismos", "codorgan" } },
            { ModulosPerso.Notarías, new[] { "perso2", "codigo" } },
            { ModulosPerso.Colitigantes, new[] { "colitigantes", "codcolit" } },
            { ModulosPerso.Asegurados, new[] { "asegurados", "id" } },
            { ModulosPerso.Bancos, new[] { "bancos", "id" } },
            { ModulosPerso.FicheroLibre, new[] { "perso7", "codigo" } },
            { ModulosPerso.FicheroLibre1, new[] { "perso8", "codigo" } },
            { ModulosPerso.FicheroLibre2, new[] { "perso9", "codigo" } },
            { ModulosPerso.FicheroLibre3, new[] { "perso10", "codigo" } },
            { ModulosPerso.Talleres, new[] { "talleres", "codigo" } },
            { ModulosPerso.Vehiculos, new[] { "perso4", "codigo" } },
            { ModulosPerso.Inmuebles, new[] { "perso1", "codigo" } },
            { ModulosPerso.Inmobiliarias, new[] { "perso5", "codigo" } },
            { ModulosPerso.ControlAdjuntos, new[] { "controladjuntos", "id" } },
        };

        /// <summary>
        /// Tabla principal, campo clave, tablas relacionadas y columnas exportables del módulo o
        /// formulario, y las claves de las filas a exportar.
        /// </summary>
        private void ObtenerTabla()
        {
            // Rebuilt on every call so related tables from an earlier run are not kept;
            // ObtenerTablaModulo adds to this fresh list.
            InfoTablasRelacionadas = new List<ExcelExport.ConsultaSqlDatos>();
            // Columns set before the call count as chosen by hand. They are kept, extra columns
            // are not added for them, and the first one can supply the table name.
            bool columnasAMano = columnasAll != null;
            if (!columnasAMano) columnasAll = new List<ExcelExport.Columna>();

            string descripcion;
            if (_EsModulo)
            {
                descripcion = Descripcion;
                ObtenerTablaModulo();
            }
            else
            {
                descripcion = ModPerso.ToString();
                string[] tablaClave;
                if (TablasModulosPerso.TryGetValue(ModPerso, out tablaClave))
                {
                    // A table already set by the caller wins over the map; the key column is
                    // always taken from the map.
                    if (string.IsNullOrEmpty(tabla)) tabla = tablaClave[0];
                    CampoClaveDatosPrincipales = tablaClave[1];
                }
                // Last fallback, e.g. with no mapped or given table and hand-picked columns from
                // "perso3", the table becomes "perso3".
                if (string.IsNullOrEmpty(tabla) && columnasAMano && columnasAll.Count > 0) tabla = columnasAll[0].Tabla;
            }

            // Columnas del gestor de consultas
            if (columnasModulo != null)
                foreach (gestorcolumna columna in columnasModulo)
                    if (!columnasAll.Exists(x => x.esGestorColumna && x.Campo == columna.campo))
                        columnasAll.Add(new ExcelExport.Columna(columna, tabla));

            // Only for columns not chosen by hand. Grid-only columns below are still appended in
            // both cases.
            if (!columnasAMano)
                añadirColumnasExtra(descripcion);

            // Las columnas de la rejilla que no tienen etiqueta se exportan con su nombre
            if (columnasVisibles != null && datos != null)
                foreach (string campo in columnasVisibles)
                    if (datos.Columns.Contains(campo) && !columnasAll.Exists(x => string.Equals(x.Campo, campo, StringComparison.CurrentCultureIgnoreCase) && (esTablaPrincipal(x.Tabla))))
                        columnasAll.Add(new ExcelExport.Columna(campo, datos.Columns[campo].Caption, tabla, TipoColumna.Text));

            // Con tablas relacionadas, la principal va la primera del desplegable
            if (InfoTablasRelacionadas.Count > 0)
                InfoTablasRelacionadas.Insert(0, new ExcelExport.ConsultaSqlDatos(tabla, descripcion, CampoClaveDatosPrincipales));
            // Same label as the main table's dropdown entry, so the combo shows the main table
            // even when no related tables exist.
            nombreTablaCombo = descripcion;

            // Must run after both branches have settled the key. In ObtenerTablaModulo's final
            // fallback the key keeps whatever value it already had; a null key gives false.
            CampoClaveDatosPrincipalesNumerico = EsClaveNumerica(CampoClaveDatosPrincipales);
            // Keys follow DefaultView, so the grid's current sort and filter decide which rows are
            // exported and in what order. With no key or no data the list is empty rather than
            // null.
            if (!string.IsNullOrEmpty(CampoClaveDatosPrincipales) && datos != null)
                ListaClavesPrincipales = datos.DefaultView.Cast<DataRowView>().Select(fila => obtenerClaveDatos(fila)).ToArray();
            else
                ListaClavesPrincipales = new ExcelExport.clavesprincipales[0];
        }

        /// <summary>
        /// The first matching module group wins, so the order of these checks decides the table for
        /// a module listed in more than one group.
        /// </summary>
        private void ObtenerTablaModulo()
        {
            if (Modulo.EsModulo(ModulosControl.Historial, ModulosControl.TimeReport))
            {
                // A clients-only export keeps the activity table but joins only clients. Otherwise
                // it joins expedients, then clients; that order of Add is the order after the main
                // table in the dropdown.
                if (tipoExportacion == ExcelExport.TipoExportacion.SoloClientes)
                {
                    tabla = "segcli";
                    CampoClaveDatosPrincipales = idAct;
                    // Clients are related through each row's icodcli value rather than through the
                    // row key.
                    InfoTablasRelacionadas.Add(TablaRelacionadaClientes("C.icodcli", "FROM clientes C", "icodcli"));
                }
                else
                {
                    tabla = "segexp";
                    CampoClaveDatosPrincipales = idlineaexp;
                    InfoTablasRelacionadas.Add(TablaRelacionadaExpedientes());
                    InfoTablasRelacionadas.Add(TablaRelacionadaClientes("C.icodcli", "FROM clientes C", "icodcli"));
                }
            }
            else if (Modulo.EsModulo(ModulosControl.ControlExpedientes, ModulosControl.GEXPEDIENTES, ModulosControl.RentabilidadExpedientes))
            {
                tabla = "expedien";
                CampoClaveDatosPrincipales = idexp;
                // relacionarPor is null, so clients are reached through the exclipro link on the
                // expedient key instead of a client code in the row.
                InfoTablasRelacionadas.Add(TablaRelacionadaClientes("EC.idexp", "FROM exclipro EC JOIN clientes C ON EC.icodcli = C.icodcli", null));
            }
            else if (Modulo.EsModulo(ModulosControl.Oportunidades))
            {
                tabla = "oporcli";
                CampoClaveDatosPrincipales = "icodopor";
            }
            else if (Modulo.EsModulo(ModulosControl.Vencimientos))
            {
                tabla = "clivencimientos";
                CampoClaveDatosPrincipales = "id";
            }
            else if (Modulo.EsModulo(ModulosControl.PrevisionCobros, ModulosControl.PREVISION_DE_COBROS, ModulosControl.GCOBROS))
            {
                tabla = "prevcobros";
                CampoClaveDatosPrincipales = "id";
            }
            else if (Modulo.EsModulo(ModulosControl.Facturas, ModulosControl.GFACTURAS, ModulosControl.FACTURAS_CLIENTES, ModulosControl.FACTURAS_CLIENTE_RAPIDA))
            {
                tabla = "facturas";
                CampoClaveDatosPrincipales = idLineaFacturas;
            }
            else if (Modulo.EsModulo(ModulosControl.Proformas))
            {
                tabla = "proforma";
                CampoClaveDatosPrincipales = idLineaProformas;
            }
            else if (Modulo.EsModulo(ModulosControl.Tratamientos))
            {
                tabla = "tratamientos";
                CampoClaveDatosPrincipales = idAct;
            }
            else if (Modulo.EsModulo(ModulosControl.Comisiones))
            {
                tabla = "comision";
                CampoClaveDatosPrincipales = "id";
            }
            else if (Modulo.EsSubmoduloClientes())
            {
                tabla = "clientes";
                CampoClaveDatosPrincipales = "icodcli";
            }
            else
            {
                // Fallback: the table is named after the module in lower case, and the key column
                // is left unchanged.
                tabla = Modulo.ToString().ToLower();
            }
        }

        /// <summary>
        /// Datos del cliente: en cada fila por su código (relacionarPor) o, sin él, por la clave de la fila.
        /// </summary>
        private ExcelExport.ConsultaSqlDatos TablaRelacionadaClientes(string campoClave, string parteFrom, string relacionarPor)
        {
            // Alias "C" must match the alias used in parteFrom. The label comes from the
            // configured client labels and becomes the column group description.
            var consulta = new ExcelExport.ConsultaSqlDatos("clientes", AppContext.AppContext.EtiquetasIni.EtiqClientes(false), campoClave, parteFrom, "C");
            consulta.RelacionarPorCampo = relacionarPor;
            // The clients' columns are appended to columnasAll even when the columns were chosen
            // by hand, because ObtenerTablaModulo runs regardless.
            ExcelExport.añadirEtiexcelCompleto(instancia, numEmpresa, ref columnasAll, "clientes", "clientes", consulta.Descripcion, true, false, columnasNoVisibles);
            // Run after appending so label adjustments also reach the client columns just added.
            ExcelExport.AjustarEtiquetas(instancia, numEmpresa, ref columnasAll);
            return consulta;
        }

        /// <summary>
        /// Datos del expediente de cada fila, con los alias que usan sus columnas extra (C, TE, TA, PR, J, APP, ACP, CON).
        /// </summary>
        private ExcelExport.ConsultaSqlDatos TablaRelacionadaExpedientes()
        {
            // Every join is LEFT, so an expedient with no client, court, lawyer or opponent still
            // yields a row with those fields empty.
            string parteFrom = "FROM expedien E LEFT JOIN clientes C ON E.codcliente = C.icodcli" +
                " LEFT JOIN tipoexp TE ON E.itipoexp = TE.codigo" +
                " LEFT JOIN tipoasun TA ON E.itipoasunto = TA.codigo" +
                " LEFT JOIN procedi PR ON E.codproce = PR.codproce" +
                " LEFT JOIN juzgado J ON E.codjuzga = J.codjuzga" +
                " LEFT JOIN abogados APP ON E.codpropro = APP.icodabo" +
                " LEFT JOIN abogados ACP ON E.codabocon = ACP.icodabo" +
                " LEFT JOIN cliecont CON ON E.codcontrario = CON.icodclicon";
            var consulta = new ExcelExport.ConsultaSqlDatos("expedien", "Expediente", "E.idexp", parteFrom, "E");
            // Each exported row finds its expedient through its own idexp value, matched against
            // E.idexp.
            consulta.RelacionarPorCampo = idexp;
            ExcelExport.añadirEtiexcelCompleto(instancia, numEmpresa, ref columnasAll, "expedien", "expedien", consulta.Descripcion, true, false, columnasNoVisibles);
            return consulta;
        }

        /// <summary>
        /// Known key constants are answered directly; any other key is judged by its column type in
        /// the data. For example, a key column typed long gives true and one typed string gives
        /// false. A column missing from the data, or no data at all, gives false.
        /// </summary>
        private bool EsClaveNumerica(string campoClave)
        {
            switch (campoClave)
            {
                case idexp:
                case idexpPrevCob:
                case idlineaexp:
                case empresaBD:
                    return true;
                case null:
                case idAct:
                case idLineaFacturas:
                case idLineaFacturasCom:
                case idLineaProformas:
                case idLineaFacPrevCobro:
                    return false;
                default:
                    if (datos == null || !datos.Columns.Contains(campoClave)) return false;
                    Type tipo = datos.Columns[campoClave].DataType;
                    return tipo == typeof(int) || tipo == typeof(long) || tipo == typeof(short) || tipo == typeof(decimal) || tipo == typeof(double) || tipo == typeof(byte);
            }
        }
    }
}
