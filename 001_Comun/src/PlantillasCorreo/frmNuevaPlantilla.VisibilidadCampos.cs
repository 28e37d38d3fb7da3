/*
 * Builds the insertion menus of the email template editor, deciding which field entries appear
 * from the selected company's configuration and the program version. Most methods only toggle the
 * Visible flag of designer menu items from configEmpresaSeleccionada flags. Others build entries
 * at run time: opportunity fields come from the visibility configuration and go through
 * auxCrearMenu, and profile fields become items that call anhadirMacroPerfil when clicked.
 * Free-tab client and case-file submenus are filled by the CargarOtroDatosCliente and
 * CargarTiposExpediente helpers. The methods that clear a submenu before refilling it can run
 * again without duplicating items, but the case-file and client methods add submenus each time
 * they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Conversores;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Comun.AppContext;
using Modelo.Logs;
using Modelo.Configuracion;
namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : LorreVik
    {
        #region Métodos

        /// <summary>
        /// Fills the given menu with one entry per visible opportunity field, either for the
        /// opportunity itself or, when the menu is mnuTareas, for its service lines. The visibility
        /// configuration is read per group, and each field is turned into a database column name
        /// before its entry is created.
        /// </summary>
        private void CargarCamposFromOporFicha(ToolStripMenuItem menu)
        {
            // Every entry created inside the loop is tagged with this entity. The closing
            // "Actuaciones + Notas" entry passes the same value directly.
            EntidadPlantilla idPanel = EntidadPlantilla.Oportunidades;

            //Primero añadimos los campos que no serán personalizables, sino estáticos. Porque tienen algún mecanismo de búsqueda extra (como la descripción en el caso del 
            //usuario), o la validación es especial.
            Type tipoAcceso = typeof(oporcli);
            // Set as a side effect of the GetProperty checks in the loop. Only its null test
            // matters there.
            PropertyInfo prop;

            // The table name decides both the column prefix passed to ComprobarEtiqueta and
            // auxCrearMenu and the "1"/"0" flag passed to CargarConfiguracion. Properties are
            // still looked up on oporcli for either table.
            String tabla = (menu == mnuTareas) ? "oporcliserv" : "oporcli";
            String nuevo = (tabla == "oporcliserv") ? "1" : "0";

            Dictionary<Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> campos = Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CargarConfiguracion(instancia, numEmpresa, configEmpresaSeleccionada, Modelo.Configuracion.Visualizacion.IdPaneles.FichaOportunidad, new Modelo.Visibilidad.visibilidadOpor(), nuevo);
            Dictionary<Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad, List<CampoFicha>> camposAux = Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CargarConfiguracion(instancia, numEmpresa, configEmpresaSeleccionada, Modelo.Configuracion.Visualizacion.IdPaneles.FichaOportunidad, new Modelo.Visibilidad.visibilidadOpor(), nuevo);

            foreach (Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad k in camposAux.Keys)
            {
                if (!campos.ContainsKey(k)) campos.Add(k, camposAux[k]);
            }

            //Campos que sustituyen a los estéticos que requieren un tratamiento especial. El nombre estático aparece en la clave; el que utilizaremos en la base de datos en el valor

            var mapaCampos = new Dictionary<string, Tuple<string, AccionCampoPersonalizadoPlantilla>>(StringComparer.OrdinalIgnoreCase)
            {
                {"previsto",new Tuple<string,AccionCampoPersonalizadoPlantilla>(
                   Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.Precio.ToString(),AccionCampoPersonalizadoPlantilla.None) },
                {"iva",new Tuple<string,AccionCampoPersonalizadoPlantilla>(
                   Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.Iva.ToString(),AccionCampoPersonalizadoPlantilla.None)},
                {"usuario",new Tuple<string,AccionCampoPersonalizadoPlantilla>(
                   "icodusu",AccionCampoPersonalizadoPlantilla.BuscarDescripcion)},
                {"apoyoResponsable",new Tuple<string,AccionCampoPersonalizadoPlantilla>(
                   "codusuapoyo",AccionCampoPersonalizadoPlantilla.BuscarDescripcion)},
                {Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codArea.ToString(),
                    new Tuple<string,AccionCampoPersonalizadoPlantilla>(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codArea.ToString(),AccionCampoPersonalizadoPlantilla.FormatearNumero)},
                {Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codCampaña.ToString(),
                    new Tuple<string,AccionCampoPersonalizadoPlantilla>(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codCampaña.ToString(),AccionCampoPersonalizadoPlantilla.FormatearNumero)},
                {Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codFase.ToString(),
                    new Tuple<string,AccionCampoPersonalizadoPlantilla>(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codFase.ToString(),AccionCampoPersonalizadoPlantilla.FormatearNumero)},
                {Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codFormaContacto.ToString(),
                    new Tuple<string,AccionCampoPersonalizadoPlantilla>(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codFormaContacto.ToString(),AccionCampoPersonalizadoPlantilla.Descripcion)},
                {Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codMotivOportunidad.ToString(),
                    new Tuple<string,AccionCampoPersonalizadoPlantilla>(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codMotivOportunidad.ToString(),AccionCampoPersonalizadoPlantilla.Descripcion)},
                {Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codServicio.ToString(),
                    new Tuple<string,AccionCampoPersonalizadoPlantilla>(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.codServicio.ToString(),AccionCampoPersonalizadoPlantilla.Descripcion)},
                {Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.desUsuAmpliado.ToString(),
                    new Tuple<string,AccionCampoPersonalizadoPlantilla>(Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.desUsuAmpliado.ToString(),AccionCampoPersonalizadoPlantilla.BuscarDescripcion)},
                {"fechaalta",new Tuple<string,AccionCampoPersonalizadoPlantilla>(
                   Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.fecha.ToString(),AccionCampoPersonalizadoPlantilla.FormatearNumero)}
            };

            // Each field goes through a fixed priority chain. First comes the special-case map
            // keyed by the field's lowercased name, then a property of oporcli named like the
            // group, then a property named like the field itself, where "usuario" is also
            // accepted. Fields matching none of these get no menu entry.
            foreach (Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad grupo in campos.Keys)
            {
                foreach (Modelo.Entidades.CampoFicha campo in campos[grupo]) //Actualizamos el valor del campo de los estáticos
                {
                    // Hidden fields never produce an entry, and the whole desUsuAmpliado group is
                    // skipped even though the map has a key for it.
                    if (!campo.visible || grupo == Modelo.Configuracion.Visualizacion.VisualizacionFichaOportunidad.CamposFichaOportunidad.desUsuAmpliado) continue;

                    string etiqueta = campo.nombreCampo.ToLower();

                    string nombreCampo = null;

                    // Example: a field named "Previsto" becomes "previsto", is found in the map,
                    // and yields the column "Precio" (the enum member's name) with action None. A
                    // field named "usuario" yields "icodusu" with BuscarDescripcion, so the macro
                    // resolves the user's description instead of the raw code.
                    if (mapaCampos.ContainsKey(etiqueta)) nombreCampo = mapaCampos[etiqueta].Item1;
                    else if ((prop = tipoAcceso.GetProperty(grupo.ToString())) != null) nombreCampo = grupo.ToString();
                    else if ((prop = tipoAcceso.GetProperty(campo.nombreCampo ?? "")) != null || campo.nombreCampo == "usuario") nombreCampo = campo.nombreCampo;
                    else { continue; }

                    // The menu text comes from ComprobarEtiqueta, given the column, the table and
                    // the label configured for the field.
                    String textoMenu = ComprobarEtiqueta(instancia, nombreCampo, tabla, campo.etiqueta);

                    // Only mapped fields carry a special action. Fields resolved through a
                    // property of oporcli always get None.
                    auxCrearMenu(menu, textoMenu, idPanel, tabla, nombreCampo, mapaCampos.ContainsKey(etiqueta) ? mapaCampos[etiqueta].Item2 : AccionCampoPersonalizadoPlantilla.None);
                }
            }

            // Added after all configured fields, whatever the configuration, so the notes and
            // history macro is always available in this menu.
            auxCrearMenu(menu, "Actuaciones + Notas", EntidadPlantilla.Oportunidades, tabla, "notasHisto");
        }

        /// <summary>
        /// Shows or hides the case-file field entries. Each numeric flag shows its item only when
        /// it equals 1. It then adds a "Pestañas Libres" submenu with the free fields when any
        /// extended case-file tab is enabled.
        /// </summary>
        private void CargarVisibilidadCamposExpedientes()
        {
            mnuReferenciaPropia.Visible = configEmpresaSeleccionada.bverrefpropia == 1;
            mnuRefExpediente.Visible = configEmpresaSeleccionada.bverrefcliente == 1;
            mnuTipoAsunto.Visible = configEmpresaSeleccionada.bvertipoasunto == 1;
            mnuTipoProcedimiento.Visible = configEmpresaSeleccionada.bverprocedimiento == 1;
            // mnuNumautos and mnuJuzgadoExp share the bverficjuzga flag, so they always appear or
            // disappear together.
            mnuNumautos.Visible = configEmpresaSeleccionada.bverficjuzga == 1;
            mnuNIG.Visible = configEmpresaSeleccionada.bvernigexp == 1;
            mnuAbogadoPropio.Visible = mnuAbogadoContrario.Visible = configEmpresaSeleccionada.bverficabog == 1;
            mnuProcuradorPropio.Visible = mnuProcuradorContrario.Visible = configEmpresaSeleccionada.bverficproc == 1;
            mnuContrarioExp.Visible = configEmpresaSeleccionada.bverficcont == 1;
            mnuJuzgadoExp.Visible = configEmpresaSeleccionada.bverficjuzga == 1;
            mnuClientePrincipalExp.Visible = configEmpresaSeleccionada.bVerBaseDatosClientes;
            // The four amount entries are hidden only when the CRM data setting in EtiquetasIni is
            // exactly "1". Any other value, including empty, shows them.
            mnuCostas.Visible = mnuIntereses.Visible = mnuCuantíaPrincipal.Visible = mnuCuantíaTotal.Visible = AppContext.AppContext.EtiquetasIni.verCRMdat != "1";
            // Shown only when the program runs as the case-file edition.
            mnuRefAbo.Visible = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.VERSION_EXPEDIENTES;

            //Creo un submenú para expedientes con los campos libres de expedientes
            //Sólo si está marcado que se usen los campos libres de expedientes y si está activada alguna de las dos cabeceras alternativas de expedientes
            if (configEmpresaSeleccionada.verfichaampliadaexp == 1 || configEmpresaSeleccionada.verPestaña1Exp || configEmpresaSeleccionada.verPestaña2Exp)
            {
                ToolStripMenuItem menuCamposLibresExpedientes = new ToolStripMenuItem("Pestañas Libres");

                // The submenu is attached before it is filled, so it stays in mnuExpedientes even
                // if CargarTiposExpediente adds nothing to it.
                mnuExpedientes.DropDownItems.Add(menuCamposLibresExpedientes);

                //Si todos los tipos de expediente tienen que acceder a los campos libres de expedientes, no hay que discriminar por tipo de expediente,
                //y añadir un submenú para cada uno, sino que irán todos contenidos en el submenú de la propia cabecera.
                //Para ello, para cada tipo de expediente, añadimos un submenú dentro de la cabecera, que contendrá el submenú de la cabecera en sí
                //(información relevante al expediente), y los de los campos libres.

                if (configEmpresaSeleccionada.baplicatodosexp == 0)
                {
                    List<tipoexp> expedientes = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTiposExpediente(instancia, numEmpresa, false);

                    // With fewer than 100 types, one child submenu per type is built and filled
                    // for that type. From 100 types on, it falls back to the single shared fill,
                    // so the menu never holds 100 or more type submenus.
                    if (expedientes.Count < 100)
                    {
                        foreach (tipoexp tipoexp in expedientes)
                        {
                            ToolStripMenuItem menuTipoExpediente = new ToolStripMenuItem(tipoexp.tipoexp1);

                            menuCamposLibresExpedientes.DropDownItems.Add(menuTipoExpediente);

                            CargarTiposExpediente(menuTipoExpediente, tipoexp);
                        }
                    }
                    else
                    {
                        CargarTiposExpediente(menuCamposLibresExpedientes);
                    }
                }
                else
                {
                    CargarTiposExpediente(menuCamposLibresExpedientes);
                }
            }
        }

        /// <summary>
        /// Builds the client free-tab submenu. Each of the three extended client tabs is filled by
        /// its own loader and is kept only if that loader produced at least one item.
        /// </summary>
        private void CargarVisibilidadCamposClientes()
        {           
            //Sólo mostramos el menú de campos libres cliente si está configurada alguna de las 3 pestañas libres de cliente, y hay algún campo que cumpla los requisitos
            if (configEmpresaSeleccionada.verfichaampliada != 1 && configEmpresaSeleccionada.verotrosdatos2cli != 1 && configEmpresaSeleccionada.verotrosdatos3cli != 1) return;

            // Made visible once any of the three flags is 1, even if none of the child menus ends
            // up with items.
            mnuPestanasLibresCliente.Visible = true;

            // Client file type 0 is requested, and this row is passed to all three loaders.
            DataRow datosTipoCliente  = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosTipoficherocli(instancia, numEmpresa, 0);
            DataRow datosTipoCliente2 = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosTipoficherocli(instancia, numEmpresa, 0);

            if (configEmpresaSeleccionada.verfichaampliada == 1)
            {
                mnuOtrosDatosCli.Visible = true;
                this.CargarOtroDatosCliente(mnuOtrosDatosCli, datosTipoCliente);
                // An empty child menu is left out, so the parent never shows an entry that opens
                // nothing.
                if (mnuOtrosDatosCli.DropDownItems.Count > 0) mnuPestanasLibresCliente.DropDownItems.Add(mnuOtrosDatosCli);
            }
            if (configEmpresaSeleccionada.verotrosdatos2cli == 1)
            {
                mnuOtrosDatosCli2.Visible = true;
                this.CargarOtroDatosCliente2(mnuOtrosDatosCli2, datosTipoCliente);
                if (mnuOtrosDatosCli2.DropDownItems.Count > 0) mnuPestanasLibresCliente.DropDownItems.Add(mnuOtrosDatosCli2);
            }
            if (configEmpresaSeleccionada.verotrosdatos3cli == 1)
            {
                mnuOtrosDatosCli3.Visible = true;
                this.CargarOtroDatosCliente3(mnuOtrosDatosCli3, datosTipoCliente);
                if (mnuOtrosDatosCli3.DropDownItems.Count > 0) mnuPestanasLibresCliente.DropDownItems.Add(mnuOtrosDatosCli3);
            }
        }

        /// <summary>
        /// Shows or hides the history (actuaciones) field entries from the company flags. Numeric
        /// flags count as on only when equal to 1, while the boolean flags are used directly.
        /// </summary>
        private void CargarVisibilidadCamposHistorial()
        {
            mnuTipoActuacion.Visible = configEmpresaSeleccionada.vertipoactuseg == 1;
            mnUsuarioActuacion.Visible = configEmpresaSeleccionada.verususeg == 1;
            mnNotasActuacion.Visible = configEmpresaSeleccionada.vernotasactu == 1;
            // Start and end time entries share the verhorasseg flag.
            mnuHoraActuacion.Visible = mnuHoraFinActu.Visible = configEmpresaSeleccionada.verhorasseg == 1;
            mnuFechaAltaActuacion.Visible = configEmpresaSeleccionada.verfechaaltaact == 1;
            // The same date entry is labelled as a notification date in the case-file edition and
            // as a creation date otherwise.
            mnuFechaAltaActuacion.Text = ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.VERSION_EXPEDIENTES ? "Fecha notificación" : "Fecha alta";
            mnuFaseActuación.Visible = configEmpresaSeleccionada.bverfaseseg == 1;
            mnuFechaResolucion.Visible = configEmpresaSeleccionada.bverfecharesolucion;
            mnuTipoPlazo.Visible = configEmpresaSeleccionada.vertipoplazoseg == 1;
            // Procedure type, procedure phase and court entries all depend on the same court flag
            // as the case-file court entry.
            mnutipoDeProcedimientoHistorial.Visible = mnufaseDelProcedimientoHistorial.Visible = mnuJuzgadoHistorial.Visible = configEmpresaSeleccionada.bverficjuzga == 1;
            mnuHistorialPlazos.Visible = configEmpresaSeleccionada.bmostrarplazos;
            mnuHistorialIntervinientes.Visible = configEmpresaSeleccionada.bVerComunicaciones;
            // Confirm and cancel button macros require the cloud client-server mode and at least
            // one of the two appointment-status flags, for clients or for case files.
            bool botonesConfirmacion = ObtenerConfiguracion.CloudClienteServidor && (configEmpresaSeleccionada.bVerCampoEstadoCita || configEmpresaSeleccionada.bVerCampoEstadoCita_Expediente);
            mnuHistorialBtnConfirmar.Visible = botonesConfirmacion;
            mnuHistorialBtnCancelar.Visible = botonesConfirmacion;
        }

        /// <summary>
        /// Rebuilds the profile-field submenu with one item per field from the profile service. A
        /// click on an item inserts that field's macro through anhadirMacroPerfil.
        /// </summary>
        private void CargarVisibilidadCamposPerfil()
        {
            // Cleared first so repeated loads replace the items instead of appending duplicates.
            this.mnuCamposPerfil.DropDownItems.Clear();

            List<campoPerfil> lista = Modelo.Factorias.Servicios.ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true, true);

            foreach (campoPerfil campo in lista)
            {
                // Since C# 5, the foreach variable is fresh for every iteration, so each anonymous
                // handler inserts its own field and not the last one in the list.
                this.mnuCamposPerfil.DropDownItems.Add(campo.etiqueta, null, delegate(object s, EventArgs e)
                {
                    anhadirMacroPerfil(campo);
                });
            }
        }

        /// <summary>
        /// Rebuilds the indicators submenu. Every statistical indicator becomes an entry on the
        /// clientesresumen table, named after the indicator's enum member and labelled with its
        /// configured label. The CRM edition adds further summary entries.
        /// </summary>
        private void CargarVisibilidadCamposIndicadores()
        {
            // Clearing first lets this run again without duplicating entries.
            this.mnuIndicadores.DropDownItems.Clear();

            //Primero añadimos los indicadores estadísticos al submenú de indicadores

            Dictionary<Modelo.Configuracion.Visualizacion.VisualizacionFicha.IndicadoresFicha, IndicadorFicha> indicadoresTotales = Modelo.Configuracion.Visualizacion.VisualizacionFicha.ObtenerIndicadoresTotales(instancia, numEmpresa, configEmpresaSeleccionada, operador);

            foreach (Modelo.Configuracion.Visualizacion.VisualizacionFicha.IndicadoresFicha indicador in indicadoresTotales.Keys)
                auxCrearMenu(mnuIndicadores, indicadoresTotales[indicador].etiqueta, EntidadPlantilla.Plantilla, "clientesresumen", indicador.ToString());

            if (ObtenerConfiguracion.WelleToCRM)
            {
                //Añadimos también el último acceso y el total de oportunidades + abiertas
                foreach (KeyValuePair<Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.CamposDatosClienteOportunidad, String> columna in Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.camposClienteCRM)
                {
                    // Labels come from camposEtiquetaCRM using the same key as camposClienteCRM,
                    // so every key in camposClienteCRM must exist there too, or the indexer throws
                    // KeyNotFoundException.
                    auxCrearMenu(mnuIndicadores, Modelo.Configuracion.Visualizacion.VisualizacionDatosClienteOportunidad.camposEtiquetaCRM[columna.Key], EntidadPlantilla.Plantillaresu, "clientesresumen", columna.Value);
                }

                auxCrearMenu(mnuIndicadores, "F. Último Acceso", EntidadPlantilla.Plantillaresu, "clientesresumen", "fechaultimodatouso");
                // Unlike the other indicator entries, this one reads from the clientes table under
                // the Cliente entity.
                auxCrearMenu(mnuIndicadores, "Total Historial", EntidadPlantilla.Cliente, "clientes", "totalhistorial");
            }
        }

        /// <summary>
        /// Shows the company logo entry only when a logo file name is configured and that file
        /// exists in the instance's logo directory. The combined path is stored in rutaLogo for
        /// later use.
        /// </summary>
        private void CargarVisibilidadLogoEmpresa()
        {
            bool mostrarMenu = false;
            if(!Cadenas.strVacio(AppContext.AppContext.configgenerales.logoEmpresa))
            {
                string rutaDirectorioLogo = ObtenerConfiguracion.DirectorioLogoEmpresa(instancia);
                if(Directory.Exists(rutaDirectorioLogo))
                {
                    // rutaLogo is assigned as soon as the directory exists, even if the file then
                    // turns out to be missing.
                    rutaLogo = Path.Combine(rutaDirectorioLogo, AppContext.AppContext.configgenerales.logoEmpresa);
                    // A missing file is logged as a warning. A missing directory just leaves the
                    // menu hidden without any log.
                    if (File.Exists(rutaLogo)) mostrarMenu = true;
                    else LogManager.RecordWarning(String.Format("Logo {0} no encontrado", rutaLogo));
                }
                
            }
            mnuLogoEmpresa.Visible = mostrarMenu;

        }

        private void añadirItemsMenuClientes()
        {
            añadirItemsMenuPersona(mnuClientes);
        }

        private void añadirItemsMenuExpedientes()
        {
            this.añadirItemsMenuExpediente(mnuExpedientes);
        }

        /// <summary>
        /// The history menu gets the person items, a separator and then the case-file items, in
        /// that order, so person fields always appear above case-file fields.
        /// </summary>
        private void añadirItemsMenuHistorial()
        {
            this.añadirItemsMenuPersona(mnFichaAct);
            this.mnFichaAct.DropDownItems.Add(new ToolStripSeparator());
            this.añadirItemsMenuExpediente(mnFichaAct);
        }

        private void añadirItemsMenuObligaciones()
        {
            this.añadirItemsMenuPersona(mnFichaOblig);
        }

        private void añadirItemsMenuBonos()
        {
            this.añadirItemsMenuPersona(mnFichaBono);
        }

        private void añadirItemsMenuVencimentos()
        {
            this.añadirItemsMenuPersona(mnFichaVenc);
        }

        private void añadirItemsMenuCobros()
        {
            this.añadirItemsMenuPersona(mnFichaCobro);
        }

        //Este método obtiene el nombre de un subnodo del árbol de plantillas de la C por la que se debe filtrar
        //Devuelve una cadena vacía si la C por la que se debe filtrar tiene menos de <niveles>
        private String ObtenerNombreSubnodoOrigenPlantilla(int niveles)
        {
            String patronC = "0(.[0-9]{1,}){" + niveles + "}";

            Match match = Regex.Match(grupo, patronC);

            // Too few levels in grupo give an empty string, and no group name is looked up.
            if (!match.Success) return String.Empty;

            // The matched prefix is the node key whose name is resolved for the given instance and
            // emailer.
            return Comun.PlantillasCorreo.Auxiliar.AuxPlantillasCorreo.ObtenerNombreGrupo(instancia, match.Value, emailer);
        }

        #region Usuarios

        /// <summary>
        /// Fills the permission combo with two options: index 0 for all users and index 1 for the
        /// logged-in operator only. Code that reads the selected index depends on this order.
        /// </summary>
        private void añadirComboUsuarios()
        {            
            cmbPermisos.Items.Add("Todos los usuarios");
            // operador must be an OperadorLogin. Otherwise the "as" cast gives null and reading
            // Operador1 throws NullReferenceException.
            cmbPermisos.Items.Add("Sólo " + (operador as OperadorLogin).Operador1);
        }

        #endregion


        #endregion
    }
}
