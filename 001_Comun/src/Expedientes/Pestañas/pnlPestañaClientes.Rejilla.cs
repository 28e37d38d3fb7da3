/*
 * Builds the column layout of the panel's client grid, and on later calls only refreshes the
 * course-enrolment data of columns already built. On the first call it picks a registry key from
 * the panel's mode flags and fills a list of column descriptions through one of three branches:
 * Jurídico, Poder or the general one, which itself splits by origin and destination client type,
 * course and class management and bonus settings. It then appends the "otros datos" columns, the
 * custom columns from persoCamposManager and the matriculation profile fields, hides columns for
 * restricted operators and applies labels. Only then does it hand the whole list to
 * grid.añadirColumnas, so every change to the list must happen before that call. The field
 * rejillaInicializada links the two paths: it is set only at the very end of a full build, so any
 * later call takes the refresh path.
 */
using DevExpress.Export;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management.Instrumentation;
using System.Runtime.InteropServices.Expando;
using System.Windows.Forms;
using static Modelo.Entidades.campoPerfil;
using static Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaClientes : UserControl, IActuNotificable
    {
        /// <summary>
        /// Works in two modes chosen by rejillaInicializada: a light refresh when the columns
        /// already exist, or a full one-time build that ends by setting the flag and calling
        /// OpcionesVisualizacion.
        /// </summary>
        private void CrearRejilla()
        {
            // Columns are never rebuilt once built. A second call only reloads the data that can
            // change while the panel is open: the modality list and the enrolment states.
            if (rejillaInicializada)
            {
                // Only case files with course management have the Modalidad and Estado Matrícula
                // combos, so no other mode has anything to refresh.
                if (GestionCursos && EsExpediente)
                {
                    // The same setting gates the Modalidad column in the full build below, so the
                    // reload runs only when that column can exist.
                    if (configuracion.bverModalidadCobroExp)
                        recargarModalidad();

                    // Runs on every refresh in this mode, whether or not the modality setting is
                    // on.
                    CargarEstadosMatricula();
                }
            }
            else
            {
                // Gets the client-type record for the destination type. It is read further down
                // for the age, trade name and "otros datos" visibility flags of every type except
                // Cliente and Trabajador.
                var tipocli = contexto.tipoficherocli((int)tipoCliente);


                // The first true flag wins, in this order, and the key always ends with the
                // destination type's enum name. For example, a case file listing Alumno records
                // gets "Comun\EditarExpediente\gridAlumno". If none of the flags is set, the key
                // is built from the origin type instead, so each screen and type pair keeps its
                // own saved grid settings.
                if (EsExpediente)
                    grid.ClaveRegistro = "Comun\\EditarExpediente\\grid" + tipoCliente;
                else if (EsPoder)
                    grid.ClaveRegistro = "Comun\\EditarClientesPoder\\grid" + tipoCliente;
                else if (EsISegCliClientes)
                    grid.ClaveRegistro = $"Comun\\EditarActuacionCliente\\grid{tipoCliente}";
                else if (EsJuridico)
                    grid.ClaveRegistro = $"Comun\\EditarTerceros\\grid{tipoCliente}";
                else if (EsOporTarea)
                    grid.ClaveRegistro = $"Comun\\EditarOportunidad\\grid{tipoCliente}";
                else
                    grid.ClaveRegistro = $"Comun\\Editar{tipoClienteOrigen}\\grid{tipoCliente}";

                // The grid is made editable because several columns built below are combos and
                // editable fields, and the Estado Matrícula combo depends on the
                // EditingControlShowing handler attached further down.
                grid.ReadOnly = false;

                // Every column is first collected here and added to the grid in one call near the
                // end. Because of this, the operator filter and the label pass can still change
                // headers and visibility before the grid sees them.
                List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
                // The argument is always Alumno, not the panel's destination type, so the photo
                // column depends only on whether photos are enabled for students. The same call is
                // repeated after the columns are added, to set the image layout.
                if (Modelo.Configuracion.Visualizacion.FotoFichaDisponible(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, configuracion, true))
                {
                    // When this runs, Foto is the first column, so it comes before the name.
                    columnas.Add(new Controles.Grid.ColumnaGridImagen("Foto", "foto", 100));
                }
                // Name, phones and the related client name are added in every mode, ahead of the
                // branch-specific columns.
                columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "snombrecli", 250));
                columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 1", "stelefonocli", 75));
                columnas.Add(new Controles.Grid.ColumnaGridTexto("Móvil", "smovilcli", 75));
                // The header is "Cliente" but the field is snombrecliAlu, the client linked to the
                // listed record. It is added in all three branches.
                columnas.Add(new Controles.Grid.ColumnaGridTexto("Cliente", "snombrecliAlu", 75));
                // Jurídico and Poder take precedence over the general branch. Only one of the
                // three branches runs, even when several mode flags are set.
                if (EsJuridico)
                {
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Código", "codigo", 75));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF/CIF", "snifcli", 75));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Fax", "sfaxcli", 75));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Correo Electrónico", "email", 75));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo tercero", "tipofichero", 75));
                    // Each of the three branches adds blank-header icodcli and linea columns, so
                    // these two fields are always present in the grid whatever the mode.
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("", "icodcli", 50, false));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 50, false));
                }
                else if (EsPoder)
                {
                    // In Poder mode only the flag decides the Principal column. The general branch
                    // also excludes ISegexp.
                    if (AñadirColumnaPrincipal)
                    {
                        // The image map is keyed by the string "Si", so only rows whose principal
                        // value is exactly "Si" show the icon.
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Principal", "principal", 60, new Dictionary<object, Image> { { "Si", Comun.Properties.Resources.importante } }));
                    }
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Fax", "sfaxcli", 75));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("", "icodcli", 50, false));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 50, false));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Dirección", "sdomiciliocli", 180));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Código Postal", "scodpostalcli", 80));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Población", "spoblacioncli", 110));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Provincia", "sprovinciacli", 110));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("País", "sNombrePais", 110));
                }
                else
                {
                    string etqTipoClienteDest = Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false);
                    string etqTipoClienteOrigen = Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoClienteOrigen, false);

                    // The birth date column is the first one in the general branch, ahead of
                    // Principal and NIF.
                    columnas.Add(new Controles.Grid.ColumnaGridFecha("F. Nacimiento", "fechanacimiento", true, true));

                    // The ISegexp mode never shows Principal, even when AñadirColumnaPrincipal is
                    // set.
                    if (!EsISegexpClientes && AñadirColumnaPrincipal)
                    {
                        var imagenesPrincipal = new Dictionary<object, Image> { { "Si", Comun.Properties.Resources.importante } };
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Principal", "principal", 60, imagenesPrincipal));
                    }

                    if (!EsISegCliClientes && !EsISegexpClientes)
                    {
                        // The reference column is only for case files whose destination type is
                        // Cliente. Its header comes from the label settings.
                        if (EsExpediente && tipoCliente == Cliente)
                            columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliRefCli, "numreferencia", 120));
                    }

                    // The NIF/CIF header comes from the labels for this instance and company.
                    if (!EsISegexpClientes)
                        columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa), "snifcli", 75));

                    // The e-mail column here is wider (125) than in the Jurídico branch (75).
                    if (!EsISegexpClientes)
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Correo Electrónico", "email", 125));

                    // The Posición Procesal combo needs all of these: a case-file grid outside
                    // both ISeg modes, a destination type of Cliente, and a Tradicional or
                    // ClienteServidor program version. Any other version skips it.
                    if (!EsISegCliClientes && !EsISegexpClientes && EsExpediente)
                    {
                        if (tipoCliente == Cliente &&
                            (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.Tradicional ||
                            Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.ClienteServidor))
                        {
                            // The combo values are read from the "posicion" field of the
                            // "expjuzga" table for this instance and company.
                            var cboPosicion = new Auxiliar.FormulariosValoresCombo(this.instancia, this.numEmpresa, "expjuzga", "posicion");
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Posición Procesal", "posicion", 100, false, 0, parametrosBBDD: cboPosicion.parametrosBBDD));
                        }
                    }

                    // The registration date column is shown only for students and providers in
                    // case-file grids.
                    if (!EsISegCliClientes && !EsISegexpClientes && EsExpediente)
                    {
                        // Cliente and Trabajador never get F. Alta here.
                        if (tipoCliente == Alumno || tipoCliente == Proveedor)
                        {
                            columnas.Add(new Controles.Grid.ColumnaGridFecha("F. Alta", "dfechaalta", false));
                        }
                    }

                    // The course block runs for every mode of the general branch when course
                    // management is on. Only the enrolment-state column depends on the mode and is
                    // decided further down.
                    if (GestionCursos)
                    {
                        // The course-state table depends on the destination type. It is used as
                        // the unfiltered source when states are not per case-file type.
                        var tablaCursos = Modelo.GestionFormativa.GestionFormativa.ObtenerTablaPorTipoCliente(tipoCliente);
                        // itipoexp is a field, overwritten on each full build. The cast gives null
                        // when the case-file field comes back null, and the ?.ToString() below
                        // then passes null as the filter.
                        if (configuracion.bEstadoCursoPorTipo)
                            itipoexp = (int?)Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");
                        else
                            itipoexp = null;

                        // The combo built here feeds only the editable Estado Matrícula column.
                        // The read-only variant below does not use it.
                        Auxiliar.FormulariosValoresCombo cboEstadoCurso = null;
                        // The filtered combo is used when states are per type and the panel is not
                        // tied to a non-course activity with a non-empty tipoClase, or when
                        // tipoClase is "Curso". For example, with _actuacionExp null it is always
                        // filtered. With _actuacionExp.tipoClase "Clase" and tipoClase "Clase" it
                        // falls back to the unfiltered table.
                        if (configuracion.bEstadoCursoPorTipo && (!(_actuacionExp != null && _actuacionExp.tipoClase != "Curso" && !string.IsNullOrEmpty(tipoClase)) || tipoClase == "Curso"))
                            cboEstadoCurso = new Auxiliar.FormulariosValoresCombo(instancia, numEmpresa, Modelo.GestionFormativa.GestionFormativa.ObtenerTablaPorTipoCliente(tipoCliente), "estadocurso", true, itipoexp?.ToString());
                        else
                            cboEstadoCurso = new Auxiliar.FormulariosValoresCombo(instancia, tablaCursos, "estadocurso", true, null);

                        // Pending payments and bond sessions are added whenever course management
                        // is on, in any mode of this branch.
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Imp. Cobros Pdtes.", "cobrosPendts", 100, true, true));
                        if (configuracion.VerSistemaBonos)
                            columnas.Add(new Controles.Grid.ColumnaGridTexto("Ses. Disp. Bonos", "numSesionDisp", 100, true, true));

                        // The key is a boxed short 1. As a Dictionary<object, Image> key, a boxed
                        // short is not equal to a boxed int 1, so the key's type has to match the
                        // type of the values in the field. The "Prev. Cobros" column further down
                        // uses an int key and the ISegexp prevcobros column uses a bool key.
                        var imagenesDocPdteFirma = new Dictionary<object, Image> { { (short)1, Comun.Properties.Resources.Realizada } };
                        // Rows without a matching key get the NoRealizada image passed as the
                        // default.
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Gestionar Docs. Pdtes. Firma", "docPdteFirma", 150, imagenesDocPdteFirma, Comun.Properties.Resources.NoRealizada, false));
                        var imagenesCobrosPdte = new Dictionary<object, Image> { { (short)1, Comun.Properties.Resources.Realizada } };
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Gestionar Cobros Pdtes.", "tieneCobrosPdte", 150, imagenesCobrosPdte, Comun.Properties.Resources.NoRealizada, false));

                        // The editable enrolment columns appear only in case-file grids outside
                        // ISegexp. The following else shows a read-only state column instead, and
                        // only when tipoClase is empty.
                        if (EsExpediente && !EsISegexpClientes)
                        {
                            // This is the editable state combo, with its values from
                            // cboEstadoCurso.
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Estado Matrícula", "estadocurso", 100, true, 50, cboEstadoCurso.parametrosBBDD, true, null));
                            // The handler is attached only in the build branch.
                            // rejillaInicializada is set at the end of that branch, so a completed
                            // build attaches it once.
                            grid.EditingControlShowing += grid_EditingControlShowing;
                            columnas.Add(new Controles.Grid.ColumnaGridFecha("F. Matriculación", "dfmatricula", true, false));
                            columnas.Add(new Controles.Grid.ColumnaGridFecha("F. Baja", "dfechabaja", true, false));

                            // The modality column depends on the same setting that makes the
                            // refresh path call recargarModalidad.
                            if (configuracion.bverModalidadCobroExp)
                            {
                                // The case-file type is read again here, separately from itipoexp
                                // above, because this column does not depend on
                                // bEstadoCursoPorTipo.
                                object tipoExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");
                                if (tipoExpediente != null)
                                {
                                    // itipoexpModalidad and valoresModalidad are fields that the
                                    // refresh path can reuse. When the case file has no type, both
                                    // keep their previous values and the combo is built from
                                    // whatever valoresModalidad already holds.
                                    itipoexpModalidad = (int)tipoExpediente;
                                    valoresModalidad = Modelo.Factorias.Servicios.ServicioExpedientes.ObtenerModalidadesExpediente(instancia, numEmpresa, itipoexpModalidad);
                                }
                                // The modality combo takes its value list directly, rather than
                                // through a database parameter set.
                                columnas.Add(new Controles.Grid.ColumnaGridComboBox("Modalidad", "idModalidadCobro", 100, false, valoresModalidad, true, null));
                            }
                        }
                        else if (string.IsNullOrEmpty(tipoClase))
                            columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado Matrícula", "estadocurso", 100, true, true));
                    }

                    // Fax, type, extra phones and age are all skipped for ISegexp, which has its
                    // own column set below.
                    if (!EsISegexpClientes)
                    {
                        // Fax is added here for every mode of the general branch except ISegexp.
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Fax", "sfaxcli", 75, false));

                        // The header is plain "Tipo" unless the origin is Proveedor. In that case
                        // the destination type's label is lowercased and appended: a label of
                        // "Cliente" would read "Tipo cliente".
                        string cabTipo = tipoClienteOrigen != Proveedor ? "Tipo" : string.Format("Tipo {0}", Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, false).ToLower());

                        // The type column is skipped when the mode is ISegCli or the destination
                        // is Proveedor, unless the origin is Proveedor. A Proveedor destination
                        // from a Cliente origin gets its wider type column in the next block
                        // instead.
                        if (!(EsISegCliClientes || tipoCliente == Proveedor) || tipoClienteOrigen == Proveedor)
                        {
                            columnas.Add(new Controles.Grid.ColumnaGridTexto(cabTipo, "tipofichero", 125, false));
                        }

                        // Client records listing providers or students. Providers also get the
                        // type and the extra phones here. The origin is Cliente, so the Proveedor
                        // phone branch further down never adds them a second time.
                        if (!EsISegCliClientes && tipoClienteOrigen == Cliente && (tipoCliente == Proveedor || tipoCliente == Alumno))
                        {
                            // Providers get the type column at width 150, plus the second and
                            // third phones.
                            if (tipoCliente == Proveedor)
                            {
                                columnas.Add(new Controles.Grid.ColumnaGridTexto(cabTipo, "tipofichero", 150));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 2", "telefono2", 100, false));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 3", "telefono3", 100, false));
                            }

                            // The age columns for providers and students follow the flags of the
                            // destination type's record from tipoficherocli. The
                            // Cliente-to-Cliente case uses the global settings further down
                            // instead.
                            if (Convert.ToBoolean(tipocli.bverotrosdatosedad))
                            {
                                // Only one age column is ever added per build: months when the
                                // flag is on, otherwise years.
                                if (Convert.ToBoolean(tipocli.bcalcularedadmescli))
                                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Edad (Meses)", "meses", 75, false));
                                else
                                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Edad", "edad", 75, false));
                            }
                        }
                    }

                    // The six estado columns appear only outside both ISeg modes and only when the
                    // panel asks for state columns.
                    if (!EsISegCliClientes && !EsISegexpClientes && AñadirColumnasEstado)
                    {
                        // With class management, all six states become database combos read from
                        // the destination type's table.
                        if (GestionClases)
                        {
                            // Each combo reads its values from the matching estadoN field of this
                            // table.
                            var tablaEstados = Modelo.GestionFormativa.GestionFormativa.ObtenerTablaPorTipoCliente(tipoCliente);
                            var cbo1 = new Auxiliar.FormulariosValoresCombo(instancia, tablaEstados, "estado1");
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Relaciones", "estado1", 100, false, 0, parametrosBBDD: cbo1.parametrosBBDD));
                            var cbo2 = new Auxiliar.FormulariosValoresCombo(instancia, tablaEstados, "estado2");
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Estado2", "estado2", 100, false, 0, parametrosBBDD: cbo2.parametrosBBDD));
                            var cbo3 = new Auxiliar.FormulariosValoresCombo(instancia, tablaEstados, "estado3");
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Estado3", "estado3", 100, false, 0, parametrosBBDD: cbo3.parametrosBBDD));
                            var cbo4 = new Auxiliar.FormulariosValoresCombo(instancia, tablaEstados, "estado4");
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Estado4", "estado4", 100, false, 0, parametrosBBDD: cbo4.parametrosBBDD));
                            var cbo5 = new Auxiliar.FormulariosValoresCombo(instancia, tablaEstados, "estado5");
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Estado5", "estado5", 100, false, 0, parametrosBBDD: cbo5.parametrosBBDD));
                            var cbo6 = new Auxiliar.FormulariosValoresCombo(instancia, tablaEstados, "estado6");
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Estado6", "estado6", 100, false, 0, parametrosBBDD: cbo6.parametrosBBDD));
                        }
                        else
                        {
                            // Without class management, estado1 to estado6 are reused as bonus
                            // cost fields when bverBonificacion is 1.
                            string cabEstado1 = "Relaciones";

                            // The bonus setting is compared with the integer 1, so any other value
                            // keeps the default "Relaciones" header.
                            if (configuracion.bverBonificacion == 1 && tipoCliente == Cliente)
                                cabEstado1 = "Jornada Laboral";

                            // estado1 is always a fixed SI/NO combo on this path, whatever its
                            // header.
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox(cabEstado1, "estado1", 100, true, new List<string> { "SI", "NO" }, 50, false));

                            // Under bonus mode, Trabajador and Cliente use estado2 as a plain
                            // number or cost field. Every other type, or bonus mode off, gets the
                            // estado2 combo from gridestado2.dat.
                            if (configuracion.bverBonificacion == 1 && (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador || tipoCliente == Cliente))
                            {
                                if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador)
                                {
                                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Nº Hora", "estado2", 75));


                                    // Both bonus combos read their values from fields of the
                                    // "exclipro" table for this instance.
                                    List<string> lista = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "exclipro", "tipoimparticionbonif");
                                    columnas.Add(new Controles.Grid.ColumnaGridComboBox("Tipo de Impartición", "tipoimparticionbonif", 100, false, lista));

                                    List<string> lista2 = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "exclipro", "tipoactividadbonif");
                                    columnas.Add(new Controles.Grid.ColumnaGridComboBox("Tipo de Actividad", "tipoactividadbonif", 100, false, lista2));

                                    // The tutoring type is shown, but not as a combo.
                                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo de Tutoría", "tipotutoriabonif", 75, true, true));
                                }
                                else
                                {
                                    columnas.Add(new Controles.Grid.ColumnaGridTexto("Costes Directos", "estado2", 100));
                                }
                            }
                            else
                            {
                                // This is the only estado combo on this path that is built from a
                                // named file and the company number, not from a table.
                                Auxiliar.FormulariosValoresCombo cbo2 = new Auxiliar.FormulariosValoresCombo(instancia, numEmpresa, "gridestado2.dat");
                                columnas.Add(new Controles.Grid.ColumnaGridComboBox("Estado2", "estado2", 100, false, 0, parametrosBBDD: cbo2.parametrosBBDD));
                            }

                            // For Cliente under bonus mode, estado3 to estado6 become cost headers
                            // and a bonificación total is added. Otherwise they keep their generic
                            // names.
                            if (configuracion.bverBonificacion == 1 && tipoCliente == Cliente)
                            {
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Costes Organización", "estado3", 100));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Total Costes Elegibles", "estado4", 100));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Costes Salariales", "estado5", 100));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Costes Indirectos", "estado6", 100));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Bonificación", "bonificacion", 100, true, true));
                            }
                            else
                            {
                                // Estado3 to Estado6 are plain text columns here, unlike the
                                // combos used with class management.
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado3", "estado3", 75, false));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado4", "estado4", 75, false));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado5", "estado5", 75, false));
                                columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado6", "estado6", 75, false));
                            }
                        }

                        // Still inside the state block: students in case files under bonus mode
                        // get the bonus flag and the first and last connection dates.
                        if (configuracion.bverBonificacion == 1 && tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno && EsExpediente)
                        {
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Bonificado", "bonificado", 100, false, new List<string> { "SI", "NO" }, 50, true));
                            columnas.Add(new Controles.Grid.ColumnaGridFecha("F. Primera Conexión", "dfechainiconexion"));
                            columnas.Add(new Controles.Grid.ColumnaGridFecha("F. Última Conexión", "dfechafinconexion"));
                        }

                        // Cliente case files under bonus mode get the student count, the price per
                        // student and the total.
                        if (configuracion.bverBonificacion == 1 && tipoCliente == Cliente && EsExpediente)
                        {
                            columnas.Add(new Controles.Grid.ColumnaGridNumero("Nº Alumnos", "numalum", 50, true));
                            // The "0.##" argument is a .NET custom numeric format, which shows at
                            // most two decimals and drops trailing zeros: 12.50 shows as 12.5 and
                            // 12 shows as 12.
                            columnas.Add(new Controles.Grid.ColumnaGridTexto("Precio/Alumno", "precioalum", 100, true, false, "0.##"));
                            columnas.Add(new Controles.Grid.ColumnaGridNumero("Importe Total", "importetotalum", 50, true));
                        }
                    }

                    // Número is added outside both ISeg modes, and also inside them when the
                    // origin is Proveedor.
                    if ((!EsISegCliClientes && !EsISegexpClientes) || (tipoClienteOrigen == Proveedor))
                    {
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Número", "codigo", 125, false));
                    }

                    // These two columns are added for every mode of the general branch, ahead of
                    // the mode-specific key columns.
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("", "icodcli", 50, false));
                    columnas.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 50, false));

                    // A Proveedor origin shows the extra phones.
                    if ((tipoClienteOrigen == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor))
                    {
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 2", "telefono2", 75));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 3", "telefono3", 75));
                    }

                    // Non-case-file grids get a blank-header id column here. ISegexp adds its own
                    // "id" column further down, so this one excludes it.
                    if (!EsISegexpClientes && !EsExpediente)
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("", "id", 50, false));

                    // Payment-forecast columns appear only outside both ISeg modes with course
                    // management.
                    if (!EsISegCliClientes && !EsISegexpClientes && GestionCursos)
                    {
                        // Unlike the other image maps, this key is a boxed int 1, so it matches
                        // int values in the field, not short ones.
                        var imagenesRealizadaPrevCobros = new Dictionary<object, Image> { { 1, Comun.Properties.Resources.Realizada } };
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Prev. Cobros", "tienePrevCobros", 80, imagenesRealizadaPrevCobros, Comun.Properties.Resources.NoRealizada, true));
                        columnas.Add(new Controles.Grid.ColumnaGridNumero("Núm. Prev. Cobros", "NumPrevCobros", 100));
                    }

                    if (!EsISegCliClientes && !EsISegexpClientes)
                    {
                        // Facturar uses the same short-keyed Realizada and NoRealizada images as
                        // the pending-document columns.
                        if (AñadirColumnaFacturar)
                        {
                            // Here the default image is passed without the trailing flag that the
                            // other image columns pass.
                            var imagenesFacturar = new Dictionary<object, Image> { { (short)1, Comun.Properties.Resources.Realizada } };
                            columnas.Add(new Controles.Grid.ColumnaGridImagen("Facturar", "facturar", 60, imagenesFacturar, Comun.Properties.Resources.NoRealizada));
                        }

                        // Students listing their clients get a Padre/Madre combo for the
                        // relationship.
                        if (tipoClienteOrigen == Alumno && tipoCliente == Cliente)
                        {
                            columnas.Add(new Controles.Grid.ColumnaGridComboBox("Relación", "progenitor", 100, true, new List<string> { "Padre", "Madre" }, 20, true));
                        }
                    }

                    // The ISegexp mode builds its own set: confirmation, forecast, control column,
                    // amount, id, both tutors and, for students, the profile fields.
                    if (EsISegexpClientes)
                    {
                        var imagenesConfirmado = new Dictionary<object, Image> { { (short)1, Comun.Properties.Resources.check2 } };
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Confirmado", "confirmado", 70, imagenesConfirmado, Comun.Properties.Resources.no, false));

                        // This map is keyed by the bool true, so only fields holding a boolean
                        // true show Realizada.
                        var imagenesPrevCobro = new Dictionary<object, Image> { { true, Comun.Properties.Resources.Realizada } };
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Prev.Cobro", "prevcobros", 100, imagenesPrevCobro, Comun.Properties.Resources.NoRealizada, false));

                        // COLUMNACONTROL is also added in ISegCli mode below, so both ISeg modes
                        // carry this control column.
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("", COLUMNACONTROL, 50, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Importe", "precioReal", 100, true, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("id", "id", 100, false, false));

                        // Tutor 1 fields are labelled Madre and tutor 2 fields are labelled Padre.
                        // Each has its own short-keyed billing image column.
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre Madre", "snombretutor1", 100, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF Madre", "sniftutor1", 100, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono Madre", "stelefonotutor1", 100, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Correo Madre", "emailtutor1", 100, false));
                        var imagenesFacturarTutor1 = new Dictionary<object, Image> { { (short)1, Comun.Properties.Resources.check2 } };
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Facturar Madre", "facturartutor1", 70, imagenesFacturarTutor1, Comun.Properties.Resources.no, false));

                        // These mirror the tutor 1 columns for snombretutor2 to facturartutor2.
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre Padre", "snombretutor2", 100, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF Padre", "sniftutor2", 100, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono Padre", "stelefonotutor2", 100, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Correo Padre", "emailtutor2", 100, false));
                        var imagenesFacturarTutor2 = new Dictionary<object, Image> { { (short)1, Comun.Properties.Resources.check2 } };
                        columnas.Add(new Controles.Grid.ColumnaGridImagen("Facturar Padre", "facturartutor2", 70, imagenesFacturarTutor2, Comun.Properties.Resources.no, false));

                        /********************CAMPOS EXTRAS DEL MATRICULA ALUMNO*******************/
                        if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno && configuracion.bverperfilalumno)
                        {
                            // Each profile field becomes one column, whose data field is the
                            // field's id as a string and whose header is its label. An empty list
                            // adds nothing.
                            List<Modelo.Entidades.campoPerfil> listaCamposPerfil = Modelo.Factorias.Servicios.ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true);
                            foreach (Modelo.Entidades.campoPerfil campo in listaCamposPerfil)
                            {
                                // Only fields of type Fecha get date columns. Every other field
                                // type is shown as text.
                                if (campo.Tipo == TipoCampo.Fecha)
                                {
                                    columnas.Add(new Controles.Grid.ColumnaGridFecha(campo.etiqueta, campo.id.ToString(), false));
                                }
                                else
                                {
                                    columnas.Add(new Controles.Grid.ColumnaGridTexto(campo.etiqueta, campo.id.ToString(), 100, false));
                                }
                            }
                        }
                        /********************CAMPOS EXTRAS DEL MATRICULA ALUMNO*******************/
                    }

                    // ISegCli mode adds the control column and icodtercero.
                    if (EsISegCliClientes)
                    {
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("", COLUMNACONTROL, 50, false));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("", "icodtercero", 50, false));
                    }

                    // The address block appears in case files. País is added only in case files.
                    if (EsExpediente)
                    {
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Dirección", "sdomiciliocli", 180));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Código Postal", "scodpostalcli", 80));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Población", "spoblacioncli", 110));
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Provincia", "sprovinciacli", 110));
                        if (EsExpediente)
                            columnas.Add(new Controles.Grid.ColumnaGridTexto("País", "sNombrePais", 110));
                    }
                }

                // This runs after all three branches, so students get the trade name column in the
                // Jurídico and Poder modes too, when their type record enables it.
                if (tipoCliente == Alumno && Convert.ToBoolean(tipocli.bvernomcomercialcli))
                {
                    string cab = Comun.AppContext.AppContext.EtiquetasIni.clinombrecomercial;
                    // A blank or whitespace label falls back to "Nombre Comercial".
                    if (string.IsNullOrWhiteSpace(cab)) cab = "Nombre Comercial";
                    columnas.Add(new Controles.Grid.ColumnaGridTexto(cab, "snombreclicomercial", 250, false));
                }

                // A client grid opened from a client gets its age column from the global settings,
                // not from the tipoficherocli record used for providers and students.
                if (tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente
                    && tipoClienteOrigen == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente && Convert.ToBoolean(configuracion.bverotrosdatosedadcli))
                {
                    // As above, only one of the two age columns is added.
                    if (Convert.ToBoolean(configuracion.bcalcularedadmescli))
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Edad (Meses)", "meses", 75, false));
                    else
                        columnas.Add(new Controles.Grid.ColumnaGridTexto("Edad", "edad", 75, false));
                }

                // Cliente and Trabajador are checked for visibility by their enum value. Every
                // other type is checked with its record from tipoficherocli.
                object tipoClienteParam = null;

                if (tipoCliente == Cliente ||
                Trabajador == tipoCliente)
                {
                    tipoClienteParam = tipoCliente;
                }
                else
                {
                    tipoClienteParam = tipocli;
                }

                // Each of the following checks adds one text column when the field is visible for
                // tipoClienteParam. The header comes from a per-type label array indexed by
                // (int)tipoCliente, so the same field can have a different header for each type.
                if (configuracion.VisibilidadOtrosDatos("nie", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliNie[(int)tipoCliente], "nie", 180, false));
                if (configuracion.VisibilidadOtrosDatos("pasaporte", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliPasaporte[(int)tipoCliente], "pasaporte", 180, false));
                if (configuracion.VisibilidadOtrosDatos("tarjetaresidencia", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliTarjetaresidencia[(int)tipoCliente], "tarjetaresidencia", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo21", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo21[(int)tipoCliente], "campo21", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo22", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo22[(int)tipoCliente], "campo22", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo23", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo23[(int)tipoCliente], "campo23", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo24", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo24[(int)tipoCliente], "campo24", 180, false));
                if (configuracion.VisibilidadOtrosDatos("origen", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliOrigen[(int)tipoCliente], "origen", 180, false));
                if (configuracion.VisibilidadOtrosDatos("zona", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliZona[(int)tipoCliente], "zona", 180, false));
                if (configuracion.VisibilidadOtrosDatos("empresa", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliEmpresa[(int)tipoCliente], "empresa", 180, false));
                if (configuracion.VisibilidadOtrosDatos("departamento", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliDepartamento[(int)tipoCliente], "departamento", 180, false));
                if (configuracion.VisibilidadOtrosDatos("cargo", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCargo[(int)tipoCliente], "cargo", 180, false));
                if (configuracion.VisibilidadOtrosDatos("numempleados", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clinumempleados[(int)tipoCliente], "numempleados", 180, false));
                if (configuracion.VisibilidadOtrosDatos("sector", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliSector[(int)tipoCliente], "sector", 180, false));
                // The date-like fields in this list, including fechanacimiento, are added as text
                // columns of width 180.
                if (configuracion.VisibilidadOtrosDatos("fechanacimiento", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliFechanacimiento[(int)tipoCliente], "fechanacimiento", 180, false));
                if (configuracion.VisibilidadOtrosDatos("fechapermiso", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliFechapermiso[(int)tipoCliente], "fechapermiso", 180, false));
                // Columns are appended in the order these checks appear, so the grid order follows
                // this list, not the field numbering.
                if (configuracion.VisibilidadOtrosDatos("campo1", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo1[(int)tipoCliente], "campo1", 180, false));

                if (configuracion.VisibilidadOtrosDatos("campo2", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo2[(int)tipoCliente], "campo2", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo3", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo3[(int)tipoCliente], "campo3", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo4", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo4[(int)tipoCliente], "campo4", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo5", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo5[(int)tipoCliente], "campo5", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo6", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo6[(int)tipoCliente], "campo6", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo7", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo7[(int)tipoCliente], "campo7", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo8", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo8[(int)tipoCliente], "campo8", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo9", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo9[(int)tipoCliente], "campo9", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo10", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo10[(int)tipoCliente], "campo10", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campofecha1", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha1[(int)tipoCliente], "campofecha1", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campofecha2", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha2[(int)tipoCliente], "campofecha2", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campofecha3", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha3[(int)tipoCliente], "campofecha3", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campofecha4", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha4[(int)tipoCliente], "campofecha4", 180, false));

                // The persofecha fields are added in blocks between the numbered fields, in the
                // order written here.
                if (configuracion.VisibilidadOtrosDatos("persofecha2", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha2[(int)tipoCliente], "persofecha2", 180, false));
                if (configuracion.VisibilidadOtrosDatos("persofecha3", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha3[(int)tipoCliente], "persofecha3", 180, false));
                if (configuracion.VisibilidadOtrosDatos("persofecha4", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha4[(int)tipoCliente], "persofecha4", 180, false));
                if (configuracion.VisibilidadOtrosDatos("persofecha5", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha5[(int)tipoCliente], "persofecha5", 180, false));

                if (configuracion.VisibilidadOtrosDatos("campo11", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo11[(int)tipoCliente], "campo11", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo12", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo12[(int)tipoCliente], "campo12", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo13", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo13[(int)tipoCliente], "campo13", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo14", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo14[(int)tipoCliente], "campo14", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo15", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo15[(int)tipoCliente], "campo15", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo16", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo16[(int)tipoCliente], "campo16", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo17", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo17[(int)tipoCliente], "campo17", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo18", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo18[(int)tipoCliente], "campo18", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo19", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo19[(int)tipoCliente], "campo19", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campo20", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampo20[(int)tipoCliente], "campo20", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campofecha5", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha5[(int)tipoCliente], "campofecha5", 180, false));

                if (configuracion.VisibilidadOtrosDatos("campofecha6", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha6[(int)tipoCliente], "campofecha6", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campofecha7", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha7[(int)tipoCliente], "campofecha7", 180, false));
                if (configuracion.VisibilidadOtrosDatos("campofecha8", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.CliCampoFecha8[(int)tipoCliente], "campofecha8", 180, false));

                // The perso74 to perso79 columns follow the same visibility and label rule as the
                // rest.
                if (configuracion.VisibilidadOtrosDatos("perso74", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Cliperso74[(int)tipoCliente], "perso74", 180, false));
                if (configuracion.VisibilidadOtrosDatos("perso75", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Cliperso75[(int)tipoCliente], "perso75", 180, false));
                if (configuracion.VisibilidadOtrosDatos("perso76", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Cliperso76[(int)tipoCliente], "perso76", 180, false));
                if (configuracion.VisibilidadOtrosDatos("perso77", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Cliperso77[(int)tipoCliente], "perso77", 180, false));
                if (configuracion.VisibilidadOtrosDatos("perso78", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Cliperso78[(int)tipoCliente], "perso78", 180, false));
                if (configuracion.VisibilidadOtrosDatos("perso79", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Cliperso79[(int)tipoCliente], "perso79", 180, false));

                if (configuracion.VisibilidadOtrosDatos("persofecha6", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha6[(int)tipoCliente], "persofecha6", 180, false));
                if (configuracion.VisibilidadOtrosDatos("persofecha7", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha7[(int)tipoCliente], "persofecha7", 180, false));
                if (configuracion.VisibilidadOtrosDatos("persofecha8", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha8[(int)tipoCliente], "persofecha8", 180, false));
                if (configuracion.VisibilidadOtrosDatos("persofecha9", tipoClienteParam)) columnas.Add(new Controles.Grid.ColumnaGridTexto(Comun.AppContext.AppContext.EtiquetasIni.Clipersofecha9[(int)tipoCliente], "persofecha9", 180, false));

                // The custom columns are appended after all fixed and "otros datos" columns. They
                // are still inside the list, so the operator filter below also applies to them.
                persoCamposManager.AgregarColumnas(columnas, 50);

                // Restricted operators see only the name column: for Cliente and Alumno through
                // bverSoloNomCli, and for Trabajador through bMostrarSoloNombreTrabajadores.
                if ((operador.bverSoloNomCli && (tipoCliente == Cliente || tipoCliente == Alumno)) || (operador.bMostrarSoloNombreTrabajadores && tipoCliente == Trabajador))
                {
                    foreach (Controles.Grid.IColumnaGrid campo in columnas)
                    {
                        // Every other column is hidden and its header cleared, but it stays in the
                        // list, so its data fields are still in the grid.
                        if (campo.Campo != "snombrecli")
                        {
                            campo.Visible = false;
                            campo.Cabecera = "";
                        }
                    }
                }

                // Student case-file grids get their column labels from the "gridExpalumno" set.
                // This runs before the columns are added, so the new headers are the ones the grid
                // receives.
                if (EsExpediente && tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno)
                    Comun.AuxEtiquetas.AuxEtiquetasGarraNix.AsignarValoresEtiquetas(instancia, numEmpresa, grid, "gridExpalumno", columnas);

                // This is the only point where the collected columns reach the grid. Anything
                // changed in the list after this line has no effect here.
                this.grid.añadirColumnas(columnas);

                // Same test as when the Foto column was added, so the cast finds the column that
                // was created then.
                if (Modelo.Configuracion.Visualizacion.FotoFichaDisponible(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, configuracion, true))
                {
                    ((DataGridViewImageColumn)this.grid.Columns["Foto"]).ImageLayout = DataGridViewImageCellLayout.Zoom;
                }

                // snombrecli is the main column, the same field that the operator filter always
                // keeps visible.
                grid.NombreColumnaPrincipal = "snombrecli";
                // Column widths are then stretched to fill the grid.
                grid.AutoAdjustColumnsWidthToGridWidth = true;

                // Row colouring from the backcolor field is turned on per destination type by the
                // bvercolorbd setting.
                if (configuracion.GetValor("bvercolorbd", tipoCliente))
                    grid.ActivarColoreadoFilas("backcolor");

                // The flag is set only after the whole build has succeeded, so later calls take
                // the refresh path.
                rejillaInicializada = true;
                // The display options are applied last, once all columns and grid settings exist.
                OpcionesVisualizacion();
            }
        }


    }
}
