/*
 * Adds to a template-export form the extra columns each source table can offer, and describes the
 * extra-data query that goes with them. The method switches on the form's tabla field. For segcli
 * and segexp it builds a SQL FROM clause with left joins in a local string and registers matching
 * columns in columnasAll through ExcelExport.añadirColumnaExtra. Every other case except
 * tratamientos loads column labels with añadirEtiexcelCompleto, and usually follows it with
 * AjustarEtiquetas. Many cases also set consultaDatosExtra, and within one case a later assignment
 * replaces an earlier one. Several additions depend on flags in configuracion, and columns from
 * listaColumnasCellFormating are appended last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.Layout;
using Modelo;
using Modelo.Clases;
using System.Security.Policy;
using System.Windows.Forms.DataVisualization.Charting;
using Controles.IxraLix;

namespace Comun.Auxiliar
{
    public partial class frmExcelplantillas : LorreVik
    {
        #region COLUMNAS EXTRA QUE PUEDO MOSTRAR  
        /// <summary>
        /// Completes columnasAll for the table named in tabla and leaves in consultaDatosExtra the
        /// query description for the extra data. Its results are these changes to fields, not a
        /// return value. descripcion is only passed on as the description of a ConsultaSqlDatos, in
        /// the poderes, clivencimientos, oporcli and default cases. segcli and segexp use fixed
        /// texts such as Usuario and Historial instead.
        /// </summary>
        private void añadirColumnasExtra(string descripcion)
        {
            // Stays null in every case except segcli and segexp, which start it with From followed
            // by the table name and append one LEFT JOIN per enabled feature. A string is
            // immutable, so a ConsultaSqlDatos sees only the joins appended before it is built.
            string consulta = null;
            // A null, empty or whitespace tabla skips the switch entirely, so only the
            // cell-formatting columns at the end can be added.
            if (!string.IsNullOrWhiteSpace(tabla))
            {
                switch (tabla)
                {
                    case "segcli":
                        consulta = "From segcli";
                        // With verrefseg equal to 1, the actuaci subquery exposes referencia for
                        // the action stored in icodigoactupredef, and the Ref column reads that
                        // value.
                        if (configuracion.verrefseg == 1)
                        {
                            consulta += " left join (select codigo, referencia from actuaci) actuaci on actuaci.codigo = segcli.icodigoactupredef ";
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "referencia", "referencia", "Ref");
                        }
                        // Reuses an existing publicar column instead of adding one, giving it the
                        // table name as prefijo. The prefijo values in this method line up with
                        // join aliases, as CON and pod do in the joins built here.
                        Modelo.Auxiliar.ExcelExport.Columna llamarColumnaPublicar = columnasAll.Find(c => c.Campo == "publicar");
                        if (llamarColumnaPublicar != null)
                        {
                            llamarColumnaPublicar.prefijo = this.tabla;
                        }
                        // Only when the valuation module is on. The join filters
                        // ValoracionActuacionCliente by tipoActuacion 5 here, while segexp uses 1,
                        // and both match actuacion against the row id. As a LEFT JOIN, rows
                        // without a valuation keep null puntuacion and comentario.
                        if (configuracion.bVerModuloValoracionesServicio)
                        {
                            consulta += @" left join ValoracionActuacionCliente val on val.actuacion = segcli.id and val.tipoActuacion = 5 ";
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "puntuacion", "puntuacion", "Valoración");
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "comentario", "comentario", "Opinión");
                        }

                        // Joins subusu so the Usuario column can show a user name. The
                        // ConsultaSqlDatos built next takes consulta as it stands here, with the
                        // actuaci, valuation and subusu joins, but not the clientes join appended
                        // afterwards.
                        consulta += @" LEFT JOIN subusu ON segcli.subusu = subusu.icodsubusu ";
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "usuario", "usuario", "Usuario");
                        // This Usuario query, keyed by subusu.nombre, is replaced further down by
                        // the Historial query, so after this case only the Historial one remains
                        // in consultaDatosExtra.
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(tabla, "Usuario", "usuario", consulta, null)
                        {
                            ExpresionClave = " subusu.nombre "
                        };

                        // The columns that follow are added under the segcli table with no
                        // prefijo, each using the same name as field and as data field.
                        consulta += @" LEFT JOIN clientes ON segcli.icodcli = clientes.icodcli";
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "snombrecli", "snombrecli", "Nombre");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "stelefonocli", "stelefonocli", "Teléfono");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "telefono2", "telefono2", "Teléfono 2");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "telefono3", "telefono3", "Teléfono 3");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "smovilcli", "smovilcli", "Móvil");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "snombremutua", "snombremutua", "Aseguradora");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "numero", "numero", "Numero E.");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "iyear", "iyear", "Año");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "descripcion", "descripcion", "Descripción Exp.");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "srefabogado", "srefabogado", "Referencia Propia");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "tipoexp", "tipoexp", "Tipo de Expediente");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "tipoasunto", "tipoasunto", "Tipo de Asunto");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "procedimiento", "procedimiento", "Tipo de Procedimiento");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "snumasunto", "snumasunto", "Num. Autos");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "snombreclicon", "snombreclicon", "Contrario");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "snombreabo", "snombreabo", "Abogado Propio Principal");
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "c_juzgadodesc", "c_juzgadodesc", "Juzgado");

                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "nomsubusucre", "nomsubusucre", "Creado Por");


                        // Adds Notas as a Nota-type column only when no column already has Campo
                        // notas, so a list that already holds one is not given a duplicate. segexp
                        // and prevcobros repeat the same guard.
                        if (columnasAll.FindAll(c => c.Campo == "notas").ToList().Count() == 0)
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "notas", "notas", "Notas", Modelo.Entidades.TipoColumna.Nota);

                        // Here Campo is a SQL expression with an alias, and ESTADOCOBRO is the
                        // name its value is read back under. The tratamientos case sets the same
                        // pairing by hand on Campo and CampoDatoExtra. The function receives
                        // icodcli, dfechaact and linea of each row.
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "segcli", "dbo.getEstadoCobro(icodcli, dfechaact, linea) as ESTADOCOBRO", "ESTADOCOBRO", "Estado Cobro", DatoExtra: true);

                        // Historial keys each segcli row by a text built from three columns. Style
                        // 23 renders dfechaact as yyyy-mm-dd, so icodcli 12 and linea 3 give
                        // 12-yyyy-mm-dd-3. The query text is plain FROM segcli, so none of the
                        // joins collected in consulta take part.
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos("segcli", "Historial", idAct, "FROM segcli", null)
                        {
                            ExpresionClave = "CAST(icodcli as varchar) + '-' +convert(varchar(20), dfechaact, 23) + '-' + CAST(linea as varchar)"
                        };

                        // This check reads the flag through
                        // Comun.AppContext.AppContext.configuracion, not through the configuracion
                        // member the other checks use. When it is 1, a Contrario column is added
                        // under expedien with prefijo CON, the alias of the cliecont join.
                        if (Comun.AppContext.AppContext.configuracion.bverficcont == 1)
                        {
                            consulta += " LEFT JOIN cliecont CON ON E.codcontrario = CON.icodclicon";
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snombreclicon", "snombreclicon", "Contrario", prefijo: "CON");
                        }
                        break;
                    // segexp follows the segcli pattern. It differs in the Fase column, the
                    // optional juzgado join, the Historial key and the block of client and
                    // expediente columns.
                    case "segexp":
                        consulta = "From segexp";
                        if (configuracion.verrefseg == 1)
                        {
                            consulta += " left join (select codigo, referencia from actuaci) actuaci on actuaci.codigo = segexp.icodigoactupredef ";
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "referencia", "referencia", "Ref");
                        }
                        if (configuracion.bverfaseseg == 1)
                        {
                            // When bverfaseseg is 1, an existing column whose header text is Fase
                            // stops being treated as extra data. If no such column exists, nothing
                            // changes.
                            Modelo.Auxiliar.ExcelExport.Columna columnaFase = columnasAll.Find(c => c.Texto == "Fase");
                            if (columnaFase != null) columnaFase.DatoExtra = false;
                        }
                        Modelo.Auxiliar.ExcelExport.Columna llamarColumnaPublicar2 = columnasAll.Find(c => c.Campo == "publicar");
                        if (llamarColumnaPublicar2 != null)
                        {
                            llamarColumnaPublicar2.prefijo = "segexp";
                        }
                        if (configuracion.bVerModuloValoracionesServicio)
                        {
                            consulta += @" left join ValoracionActuacionCliente val on val.actuacion = segexp.id and val.tipoActuacion = 1 ";
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "puntuacion", "puntuacion", "Valoración");
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "comentario", "comentario", "Opinión");
                        }

                        consulta += @" LEFT JOIN subusu ON segexp.subusu = subusu.icodsubusu ";
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "usuario", "usuario", "Usuario");
                        if (columnasAll.FindAll(c => c.Campo == "notas").ToList().Count() == 0)
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "notas", "notas", "Notas", Modelo.Entidades.TipoColumna.Nota);
                       
                        // This Usuario query, built after the subusu join, is replaced by the
                        // Juzgado query when bverficjuzga is 1. In every case the Historial query
                        // below replaces it.
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(tabla, "Usuario", "usuario", consulta, null)
                        {
                            ExpresionClave = " subusu.nombre "
                        };
                        
                        // The key expression gives null when segexp.codjuzga is null, and the
                        // court name alone when numasunto is null. Otherwise it joins both with a
                        // dash, so a court named X with number 123 gives X - 123.
                        if (configuracion.bverficjuzga == 1)
                        {
                            consulta += " left join juzgado SEJ on segexp.codjuzga = SEJ.codjuzga";
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "c_juzgadodesc", "c_juzgadodesc", "Juzgado");
                            consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(tabla, "Juzgado", "c_juzgadodesc", consulta, null)
                            {
                                ExpresionClave = "case when segexp.codjuzga is null then null else (case when expjuzga.numasunto is null then juzgado.juzgado else juzgado.juzgado + ' - ' + expjuzga.numasunto end) end "
                            };
                        }
                        // Unlike segcli, this Contrario column is added under the segexp table
                        // without prefijo. The CON-prefixed variant comes later.
                        if (configuracion.bverficcont == 1)
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "snombreclicon", "snombreclicon", "Contrario");

                        // Last assignment in this case. Historial rows are keyed by segexp.id, and
                        // the query text is consulta with every join appended so far, including
                        // SEJ when bverficjuzga is 1.
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(tabla, "Historial", idlineaexp, consulta, null)
                        {
                            ExpresionClave = "segexp.id"
                        };

                        // DESDE CLIENTES
                        String prepend = "Cliente Principal";
                        // The next columns are all added under expedien with prefijo C and marked
                        // as extra data. prepend is appended to each header, so snifcli is shown
                        // as NIF/CIF Cliente Principal.
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snombrecli", "snombrecli", string.Format("{0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snifcli", "snifcli", string.Format("NIF/CIF {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "sdomiciliocli", "sdomiciliocli", string.Format("Domicilio {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "spoblacioncli", "spoblacioncli", string.Format("Población {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "sprovinciacli", "sprovinciacli", string.Format("Provincia {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "tipofichero", "tipofichero", string.Format("Tipo Fichero {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "CodSubUSu", "CodSubUSu", string.Format("Usuario {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "scodpostalcli", "scodpostalcli", string.Format("Código Postal {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snifcli", "snifcli", string.Format("NIF/CIF {0}", prepend), prefijo: "C", DatoExtra: true);

                        // campo1 to campo9 and campofecha1 to campofecha4 follow the same pattern,
                        // with headers such as Campo 3 Cliente Principal.
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo1", "campo1", string.Format("Campo 1 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo2", "campo2", string.Format("Campo 2 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo3", "campo3", string.Format("Campo 3 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo4", "campo4", string.Format("Campo 4 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo5", "campo5", string.Format("Campo 5 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo6", "campo6", string.Format("Campo 6 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo7", "campo7", string.Format("Campo 7 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo8", "campo8", string.Format("Campo 8 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campo9", "campo9", string.Format("Campo 9 {0}", prepend), prefijo: "C", DatoExtra: true);

                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campofecha1", "campofecha1", string.Format("Campo fecha 1 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campofecha2", "campofecha2", string.Format("Campo fecha 2 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campofecha3", "campofecha3", string.Format("Campo fecha 3 {0}", prepend), prefijo: "C", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "campofecha4", "campofecha4", string.Format("Campo fecha 4 {0}", prepend), prefijo: "C", DatoExtra: true);

                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "codigo", "codigo", string.Format("Número Interno {0}", prepend), prefijo: "C", DatoExtra: true);

                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "icodcli", "icodcli", string.Format("Código {0}", prepend), prefijo: "C", DatoExtra: true);

                        // The classification fields each carry their own prefijo: TE, TA and PR. E
                        // is shared by snumasunto, srefabogado and srefcliente.
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "tipoexp", "tipoexp", "Tipo de Expediente", prefijo: "TE", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "tipoasunto", "tipoasunto", "Tipo de Asunto", prefijo: "TA", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "procedimiento", "procedimiento", "Tipo de Procedimiento", prefijo: "PR", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snumasunto", "snumasunto", "Núm. Autos", prefijo: "E", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "srefabogado", "srefabogado", "Referencia Propia", prefijo: "E", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "srefcliente", "srefcliente", "Referencia Expediente", prefijo: "E", DatoExtra: true);
                        // Juzgado Principal is only offered when bverficjuzga is 1, and uses
                        // prefijo J.
                        if (configuracion.bverficjuzga == 1) Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "juzgado", "juzgado", "Juzgado Principal", prefijo: "J", DatoExtra: true);
                        if (configuracion.bverficabog == 1)
                        {
                            // The same field snombreabo is selected twice, under the aliases
                            // abopropio and abocontrario with prefijos APP and ACP. This gives the
                            // two lawyer columns distinct names in one result.
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snombreabo as abopropio", "abopropio", "Abogado Propio Principal", prefijo: "APP", DatoExtra: true);
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snombreabo as abocontrario", "abocontrario", "Abogado Contrario Principal", prefijo: "ACP", DatoExtra: true);
                        }
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "snombreabo", "snombreabo", "Abogado Propio Principal");
                        if (Comun.AppContext.AppContext.configuracion.bverficcont == 1)
                        {
                            // Contrario Principal is tied to the CON alias that this join gives to
                            // cliecont.
                            consulta += " LEFT JOIN cliecont CON ON E.codcontrario = CON.icodclicon";
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "expedien", "snombreclicon", "snombreclicon", "Contrario Principal", prefijo: "CON");
                        }
                        break;
                    case "expedien":
                        // The column list comes from añadirEtiexcelCompleto, with tabla passed as
                        // both table arguments. The optional Juzgado column is inserted before
                        // AjustarEtiquetas runs, so the adjustment covers it too. The query
                        // carries only table, the description Expedientes and idexp.
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false);
                        if (configuracion.bverficjuzga == 1) Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "segexp", "juzgado", "juzgado", "Juzgado", prefijo: "J", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos("expedien", "Expedientes", idexp);
                        break;
                    case "tratamientos":
                        // tratamientos adds no new column. It converts an existing Estado Cobro
                        // column, found by header text, into the same expression column that
                        // segcli adds, and flags it with esGestorColumna. Historial then points at
                        // FROM segcli with the composite key. Without that column,
                        // consultaDatosExtra keeps its previous value.
                        Modelo.Auxiliar.ExcelExport.Columna ColumnaEstadoCobro = columnasAll.Find(c => c.Texto == "Estado Cobro");
                        if (ColumnaEstadoCobro != null)
                        {
                            ColumnaEstadoCobro.Campo = "dbo.getEstadoCobro(icodcli, dfechaact, linea) as ESTADOCOBRO";
                            ColumnaEstadoCobro.Tabla = "tratamientos";
                            ColumnaEstadoCobro.esGestorColumna = true;
                            ColumnaEstadoCobro.CampoDatoExtra = "ESTADOCOBRO";
                            ColumnaEstadoCobro.DatoExtra = true;
                            consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(ColumnaEstadoCobro.Tabla, "Historial", idAct,
                                "FROM segcli", null)
                            {
                                ExpresionClave = "CAST(icodcli as varchar) + '-' +convert(varchar(20), dfechaact, 23) + '-' + CAST(linea as varchar)"
                            };
                        }
                        break;
                    case "poderes":
                        // From here on, every case passes columnasNoVisibles to
                        // añadirEtiexcelCompleto.
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                        Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);

                        // The aliases pod, c, abo and pro are the prefijo values of the columns
                        // added below. The INNER JOIN keeps only poderes rows whose icodcli
                        // matches a clientes row. abogados and procurad are LEFT JOINs, so rows
                        // without them give null names.
                        String joinPoderes = "from poderes pod inner join clientes c on pod.icodcli = c.icodcli " +

                        " LEFT JOIN abogados abo on abo.icodabo = pod.icodabo " +

                        " LEFT JOIN procurad pro on pro.icodpro = pod.icodpro ";

                        // Passes pod, the alias joinPoderes gives to poderes, together with the
                        // form's CampoClaveDatosPrincipales as the key.
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(this.tabla, descripcion,
                            this.CampoClaveDatosPrincipales, joinPoderes, "pod");

                        // The client headers take their wording from
                        // EtiquetasIni.EtiqClientes(false), so they follow the configured labels.
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "snombrecli", "snombrecli", "Nombre " + AppContext.AppContext.EtiquetasIni.EtiqClientes(false), prefijo: "c", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "codigo", "codigo", "Codigo " + AppContext.AppContext.EtiquetasIni.EtiqClientes(false), prefijo: "c", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "snombreabo", "snombreabo", "Abogado", prefijo: "abo", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "snombrepro", "snombrepro", "Procurador", prefijo: "pro", DatoExtra: true);

                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "ubicacionpoder", "ubicacionpoder", "Ubicacion", prefijo: "pod", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "notarial", "notarial", "Clase", prefijo: "pod", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "persofecha1", "persofecha1", "F. Recepción Original", prefijo: "pod", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "persofecha2", "persofecha2", "F. Recepción Fotocopi", prefijo: "pod", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "persofecha3", "persofecha3", "F. Devolución Original", prefijo: "pod", DatoExtra: true);
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "poderes", "perso4", "perso4", "Devuelto A", prefijo: "pod", DatoExtra: true);

                        break;
                    case "clivencimientos":
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                        Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(this.tabla, descripcion,
                            this.CampoClaveDatosPrincipales);
                        // IBAN is added under the vencimientos table with prefijo cb. The
                        // ConsultaSqlDatos above gets no join text.
                        Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, "vencimientos", "IBAN", "IBAN", "IBAN", prefijo: "cb", DatoExtra: true);

                        break;
                    case "oporcli":
                        {
                            Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                            Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);
                            // This query, keyed by CampoClaveDatosPrincipales, is replaced a few
                            // lines below by the Usuario query, so the Usuario query is what the
                            // case leaves.
                            consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(this.tabla, descripcion,
                                this.CampoClaveDatosPrincipales);

                            // Here the subusu join matches on oporcli.icodusu, not on a subusu
                            // column as in segcli and segexp.
                            String joinUsuOp = " FROM oporcli " +
                            " LEFT JOIN subusu ON oporcli.icodusu = subusu.icodsubusu ";

                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "usuario", "usuario", "Usuario");
                            consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(tabla, "Usuario", "usuario", joinUsuOp, null)
                            {
                                ExpresionClave = " subusu.nombre "
                            };
                        }
                        break;
                    case "comision":
                        // comision only loads and adjusts labels. consultaDatosExtra keeps
                        // whatever value it already had.
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                        Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);
                        break;
                    case "prevcobros":
                        // prevcobros loads labels without AjustarEtiquetas and adds Notas only
                        // when it is missing.
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                        if (columnasAll.FindAll(c => c.Campo == "notas").ToList().Count() == 0)
                            Modelo.Auxiliar.ExcelExport.añadirColumnaExtra(ref columnasAll, tabla, "notas", "notas", "Notas", Modelo.Entidades.TipoColumna.Nota);

                        break;
                    case "facturas":
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                        Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);
                        // The four anticipo columns are requested only when bveranticipo is on.
                        // The honorario and gasto rate and amount columns are always requested,
                        // each by field name and header.
                        if (configuracion.bveranticipo)
                        {
                            anadirColumnasExtraFacturas("f_porivaanticipo", "% IVA Anticipo");
                            anadirColumnasExtraFacturas("f_porirpfanticipo", "% IRPF Anticipo");
                            anadirColumnasExtraFacturas("f_totalivaanticipo", "Importe IVA Anticipo");
                            anadirColumnasExtraFacturas("f_totalirpfanticipo", "Importe IRPF Anticipo");
                        }
                        anadirColumnasExtraFacturas("f_porivahonorario", "% IVA Honorario");
                        anadirColumnasExtraFacturas("f_porirpfhonorario", "% IRPF Honorario");
                        anadirColumnasExtraFacturas("f_totalivahonorario", "Importe IVA Honorario");
                        anadirColumnasExtraFacturas("f_totalirpfhonorario", "Importe IRPF Honorario");
                        anadirColumnasExtraFacturas("f_porivagasto", "% IVA Gasto");
                        anadirColumnasExtraFacturas("f_porirpfgasto", "% IRPF Gasto");
                        anadirColumnasExtraFacturas("f_totalivagasto", "Importe IVA Gasto");
                        anadirColumnasExtraFacturas("f_totalirpfgasto", "Importe IRPF Gasto");
                        break;
                    case "proforma":
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                        Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);
                        // Same set as facturas, with p_ field names, requested through
                        // anadirColumnasExtraProformas.
                        if (configuracion.bveranticipo)
                        {
                            anadirColumnasExtraProformas("p_porivaanticipo", "% IVA Anticipo");
                            anadirColumnasExtraProformas("p_porirpfanticipo", "% IRPF Anticipo");
                            anadirColumnasExtraProformas("p_totalivaanticipo", "Importe IVA Anticipo");
                            anadirColumnasExtraProformas("p_totalirpfanticipo", "Importe IRPF Anticipo");
                        }
                        anadirColumnasExtraProformas("p_porivahonorario", "% IVA Honorario");
                        anadirColumnasExtraProformas("p_porirpfhonorario", "% IRPF Honorario");
                        anadirColumnasExtraProformas("p_totalivahonorario", "Importe IVA Honorario");
                        anadirColumnasExtraProformas("p_totalirpfhonorario", "Importe IRPF Honorario");
                        anadirColumnasExtraProformas("p_porivagasto", "% IVA Gasto");
                        anadirColumnasExtraProformas("p_porirpfgasto", "% IRPF Gasto");
                        anadirColumnasExtraProformas("p_totalivagasto", "Importe IVA Gasto");
                        anadirColumnasExtraProformas("p_totalirpfgasto", "Importe IRPF Gasto");
                        break;
                    default:
                        // Any other table gets the full labels, AjustarEtiquetas, and a query with
                        // the given description keyed by CampoClaveDatosPrincipales.
                        Modelo.Auxiliar.ExcelExport.añadirEtiexcelCompleto(instancia, this.numEmpresa, ref columnasAll, this.tabla, this.tabla, null, true, false, columnasNoVisibles);
                        Modelo.Auxiliar.ExcelExport.AjustarEtiquetas(instancia, this.numEmpresa, ref columnasAll);
                        consultaDatosExtra = new Modelo.Auxiliar.ExcelExport.ConsultaSqlDatos(this.tabla, descripcion,
                            this.CampoClaveDatosPrincipales);
                        break;
                }
            }

            // Runs after the switch for every tabla, including an empty one. AddRange appends the
            // cell-formatting columns after all those added above, and a null list is skipped.
            if (listaColumnasCellFormating != null)
                columnasAll.AddRange(listaColumnasCellFormating);
        }
        #endregion

    }


}
