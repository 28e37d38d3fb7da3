/*
 * Turns the buttons and menu items of a container control into a flat list of named options, and
 * stores which of them are favourites, and in what order, for each instance, company and panel.
 * Options are built lazily from the controls, recursing into split-button menus and submenus, and
 * are cached in _opciones. Methods that read them drop the cache first when a container exists, so
 * the enabled state is current. Stored records come from ServicioVisualizacion and are linked to
 * an option only by name, through descripcion. When a panel has no records yet, the options
 * flagged as defaults are written as its first ones.
 */
using Comun.AppContext;
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Comun.OpcionesRaton
{
    using static Modelo.Factorias.Servicios;
    public class OpcionesRaton
    {
        private Control _contenedor;
        private IdPaneles _idPanel;
        private string _instancia;
        private int _numEmpresa;

        /// <summary>
        /// Names of options to flag as Defecto. Only the second constructor sets this; otherwise
        /// every option built from controls gets Defecto false, and Visualizaciones seeds nothing.
        /// </summary>
        private string[] _opcionesPorDefecto;
        private string[] _opcionesTextoExtendido;
        private List<OpcionRaton> _opciones;

        /// <summary>
        /// Nombre de las opciones que tienen que tener su texto extendido para mostrar
        /// </summary>
        public readonly string[] OPCIONES_TEXTO_EXTENDIDO = {
            "menuIrA",
            "menuCopiarFichas",
            "menuCopiarActuaciones",
            "menuTraspasarFichas",
            "mnuTraspasarOportunidades",
            "menuTraspasarActuaciones",
            "btnEnviarCorreo",
            "mnuPdfCorreo",
            "mnuPdfCifradoCorreo",
            "btnActuacion",
            "menuCobrosOpt",
            "btnImprimir"
        };

        public readonly string[] OPCIONES_OCULTAS =
        {
            "mnuImprimirListadoMenu",
            "mnuDashIndi"
        };

        /// <summary>
        /// Leaf menu items listed here take this fixed text instead of their own or prefixed text.
        /// The values are read from AppContext when the instance is built.
        /// </summary>
        public readonly Dictionary<string, string> OPCIONES_TEXTO_ESPECIAL = new Dictionary<string, string>()
        {
            {"menuOportunidadOpt", "Alta " + AppContext.AppContext.configgenerales.nombreModuloOporSingular},
            {"menuTareaOpt", "Alta " + AppContext.AppContext.nombreModuloSingular},
            {"menuCrearExpBloque", "Alta Expediente"},
            {"menuObligacionOpt", "Alta Obligación"},
            {"menuCobrosOpt", "Alta Cobro"},
            {"menuCrearPrevCobro", "Alta Cobro Simple"},
            {"menuCrearPrevCobroPer", "Alta Cobro Periódico"}
        };

        private const string MENU_CONFIG_FAVORITOS_NAME = "mnuConfigRaton";
        private const string SUFIJO_MENU_FAVORITO = "_Favorito";
        // Modificar REF_PANELES_GESTOR y cambiar opciones de rejilla si el enum IdPaneles comienza por otro numero
        internal const int REF_PANELES_GESTOR = 1600;
        internal const string SEPARADOR_FAVORITOS_NAME = "mnuSeparador_Favorito";

        /// <summary>
        /// An array passed to the second constructor replaces the default list. A null array, as
        /// with the other constructors, falls back to OPCIONES_TEXTO_EXTENDIDO.
        /// </summary>
        private string[] OpcionesTextoExtendido 
        {
             get 
            { 
                return _opcionesTextoExtendido ?? OPCIONES_TEXTO_EXTENDIDO; 
            }
        }

        /// <summary>
        /// Built from the container on first read and cached, or taken as given from the third
        /// constructor.
        /// </summary>
        public List<OpcionRaton> Opciones 
        {
            get
            {
                if(_opciones == null) _opciones = CargarListaOpciones();
                return _opciones;
            }
        }

        /// <summary>
        /// Queries the service on every read, so callers that loop should read it once. It never
        /// returns null, because a missing result becomes an empty list.
        /// </summary>
        public List<visualizacion> Visualizaciones
        {
            get
            {
                var visualizaciones = ServicioVisualizacion.buscarVisualizacion(_instancia, _numEmpresa, _idPanel) ??
                                      new List<visualizacion>();

                // Si no aparece la visualización cargar visualizaciones por defecto
                if (visualizaciones.Count == 0 && Opciones != null)
                {
                    // Default options are seeded in list order, so defaults [A, B] are stored with
                    // orden 0 and 1. IndexOf matches by reference, which is correct here since the
                    // items come from the same list.
                    var opcionesDefault = Opciones.Where(x => x.Defecto)?.ToList() ?? new List<OpcionRaton>();

                    if (opcionesDefault.Count > 0)
                    {
                        // Recorrer las opciones de la lista opciones por defecto cogidas y transformarlas
                        visualizaciones = opcionesDefault.Select(x => OpcionToVisualizacion(x, true, opcionesDefault.IndexOf(x))).ToList();

                        // Insertar en la base de datos
                        foreach (var visualizacion in visualizaciones)
                            ServicioVisualizacion.insertarVisualizacion(_instancia, _numEmpresa, visualizacion);
                    }
                }

                return visualizaciones;
            }
        }

        public OpcionesRaton(Control contenedor, string instancia, int numEmpresa, int idGestor)
        {
            _contenedor = contenedor;
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idPanel = (IdPaneles)(REF_PANELES_GESTOR + idGestor);
        }

        public OpcionesRaton(Control contenedor, string instancia, int numEmpresa, IdPaneles idPanel, string[] nombreOpcionesTextoExtendido, string[] opcionesPorDefecto = null)
        {
            _contenedor = contenedor;
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idPanel = idPanel;
            _opcionesTextoExtendido = nombreOpcionesTextoExtendido;
            _opcionesPorDefecto = opcionesPorDefecto;
        }
        /// <summary>
        /// Takes a ready-made option list and no container, so the cache is never dropped and the
        /// list is used as given.
        /// </summary>
        public OpcionesRaton(string instancia, int numEmpresa, IdPaneles idPanel, List<OpcionRaton> listaOpciones)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idPanel = idPanel;
            _opciones = listaOpciones;
        }

        /// <summary>
        /// Walks only the direct children of the container. Invisible controls and names in
        /// OPCIONES_OCULTAS are skipped, and controls of any type not tested here add nothing.
        /// </summary>
        private List<OpcionRaton> CargarListaOpciones()
        {
            var listaOpciones = new List<OpcionRaton>();

            foreach (Control c in _contenedor.Controls)
            {
                if (c.Visible &&
                    !OPCIONES_OCULTAS.Contains(c.Name))
                {
                    if (c is MNSplitButton)
                    {
                        var split = (MNSplitButton)c;

                        if (split.SplitMenuStrip != null)
                        {
                            // A split button in the extended-text list passes its own text down as
                            // a prefix for every item in its menu. Otherwise the items show only
                            // their own text.
                            var texto = OpcionesTextoExtendido.Contains(((Control)split).Name) ? split.GetRealText() : null;

                            listaOpciones.AddRange(CargarListaOpciones(split.SplitMenuStrip, texto));
                        }
                        else
                        {
                            listaOpciones.Add(AñadirOpcionBoton(c));
                        }
                    }
                    else if (c is DaltaVia || c is DaltaVia_WinForms)
                    {
                        listaOpciones.Add(AñadirOpcionBoton(c));
                    }
                }
            }

            return listaOpciones;
        }

        /// <summary>
        /// The control must implement IButtonControl. The cast happens only when the option's Click
        /// runs, not when it is built.
        /// </summary>
        private OpcionRaton AñadirOpcionBoton(Control button, string texto = null)
        {
            var textoOpcion = string.IsNullOrEmpty(texto) ? button.Text : texto;

            return new OpcionRaton()
            {
                Nombre = button.Name,
                Texto = FormatearTextoOpcion(textoOpcion),
                Habilitada = button.Enabled,
                Click = (o, s) => ((IButtonControl)button).PerformClick(),
                Defecto = _opcionesPorDefecto != null ? _opcionesPorDefecto.Any(o => o == button.Name) : false
            };
        }

        /// <summary>
        /// Strips mnemonic ampersands and joins multi-line text into one line, for example
        /// "&amp;Send\n mail " becomes "Send mail".
        /// </summary>
        private string FormatearTextoOpcion(string texto)
        {
            return string.Join(" ", texto.Replace("&", string.Empty).Split('\n').Select(t => t.Trim()));
        }

        private List<OpcionRaton> CargarListaOpciones(ContextMenuStrip menuStrip, string nombreMenu = null)
        {
            return CargarListaOpciones(menuStrip.Items, nombreMenu);
        }

        /// <summary>
        /// Recurses through submenus and emits only leaf items, so each option is one clickable
        /// command. Items that are not ToolStripMenuItem, such as separators, are ignored.
        /// </summary>
        private List<OpcionRaton> CargarListaOpciones(ToolStripItemCollection menuContextualItems, string nombreMenu = null)
        {
            List<OpcionRaton> listaOpciones = new List<OpcionRaton>();

            foreach (ToolStripItem it in menuContextualItems)
            {
                if (it is ToolStripMenuItem)
                {
                    var menu = (ToolStripMenuItem) it;
                    // Comprobar si el menu es visible
                    bool trobat;
                    long ID = (new ObjectIDGenerator()).GetId(menu, out trobat);
                    // Available is used rather than Visible because Visible reads false while the
                    // menu is closed. The configuration item and earlier favourite copies are
                    // excluded so that favourites never list themselves.
                    if (menu.Available && menu.Name != MENU_CONFIG_FAVORITOS_NAME && !menu.Name.Contains(SUFIJO_MENU_FAVORITO) && !OPCIONES_OCULTAS.Contains(menu.Name))
                    {
                        // Comprobar si es el último hijo
                        if (menu.DropDownItems.Count > 0)
                        {
                            // A submenu in the extended-text list starts a new prefix from its own
                            // text; any other submenu passes on the prefix it received.
                            var nombre = OpcionesTextoExtendido.Contains(menu.Name) ? menu.Text : nombreMenu;

                            listaOpciones.AddRange(CargarListaOpciones(menu.DropDownItems, nombre));
                        }
                        else
                        {
                            // For parent text "X" and leaf text "Y", the result is "X Y" when the
                            // parent carries a prefix, and just "Y" otherwise.
                            string textoFinal;
                            if (OPCIONES_TEXTO_ESPECIAL.ContainsKey(menu.Name))
                                textoFinal = OPCIONES_TEXTO_ESPECIAL[menu.Name];
                            else
                                textoFinal = string.IsNullOrEmpty(nombreMenu)
                                             ? menu.Text
                                             : $"{nombreMenu} {menu.Text}";

                            listaOpciones.Add(new OpcionRaton()
                            {
                                Nombre = menu.Name,
                                Texto = FormatearTextoOpcion(textoFinal),
                                Habilitada = menu.Enabled,
                                Click = (o, s) => menu.PerformClick(),
                                Defecto = _opcionesPorDefecto != null ? _opcionesPorDefecto.Any(o => o == menu.Name) : false
                            });
                        }
                    }
                }
            }

            return listaOpciones;
        }

        /// <summary>
        /// Returns the options in stored record order, keeping only records marked visible whose
        /// name matches a current option.
        /// </summary>
        public List<OpcionRaton> ObtenerListaOpcionesSeleccionadas()
        {
            // Rebuilding from the container picks up changes in the controls' enabled and visible
            // state.
            if (_contenedor != null) _opciones = null;

            var listaOpcionesSeleccionadas = new List<OpcionRaton>();
            foreach (var visualizacion in Visualizaciones)
            {
                var opcion = Opciones.FirstOrDefault(o => visualizacion.descripcion == o.Nombre && visualizacion.visible);

                if(opcion != null)
                    listaOpcionesSeleccionadas.Add(opcion);
            }

            return listaOpcionesSeleccionadas;
        }

        private visualizacion OpcionToVisualizacion(OpcionRaton opcion, bool visible, int orden)
        {
            return new visualizacion()
            {
                idCampo = Modelo.Configuracion.Visualizacion.IdCampos.None,
                idPanel = _idPanel,
                tipobd = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.ninguno,
                visible = visible,
                orden = orden,
                descripcion = opcion.Nombre
            };
        }

        /// <summary>
        /// Replaces every record of the panel. Each current option is written again, visible with
        /// its position in the ListBox if selected, and hidden with orden -1 if not.
        /// </summary>
        public void GuardarOpcionesSeleccionadas(ListBox opcionesSeleccionadas)
        {
            ServicioVisualizacion.eliminarVisualizacionesPanel(_instancia, _numEmpresa,_idPanel);

            // Guardar la lista de seleccionadas en un lista
            var listSeleccionadas = new List<OpcionRaton>();
            // The ListBox must hold OpcionRaton items. Selection is matched by reference, so they
            // must be the same instances as in the current Opciones list.
            foreach (OpcionRaton item in opcionesSeleccionadas.Items)
            {
                var nombre = item.Nombre;
                listSeleccionadas.Add(item);
            }

            // With options [A, B, C] and a ListBox holding [C, A], this stores A visible with
            // orden 1, B hidden with orden -1, and C visible with orden 0.
            var visualizaciones = Opciones.Select(x => OpcionToVisualizacion(x, listSeleccionadas.Contains(x), listSeleccionadas.Contains(x) ? listSeleccionadas.IndexOf(x) : -1)).ToList();
            foreach (var visualizacion in visualizaciones)
                ServicioVisualizacion.insertarVisualizacion(_instancia, _numEmpresa, visualizacion);
        }

        /// <summary>
        /// Rebuilds the favourites block at the top of menuDestino and can be called again on the
        /// same menu.
        /// </summary>
        public void ObtenerMenuConOpcionesFavoritas(ContextMenuStrip menuDestino, EventHandler accionFavoritos)
        {
            if(_contenedor != null) _opciones = null;

            var opcionesFavoritas = Visualizaciones?.Where(x => x.visible)?.ToList();
            
            // Menu auxiliar de favoritos, servirá para guardar las opciones favoritas y añadirlas hasta arriba del menu entero
            ContextMenuStrip menuAuxFavoritos = new ContextMenuStrip();
            // Removes what an earlier call added, matched by name. The separator's name also
            // contains the favourite suffix, so it is removed here too.
            var menusExistentes = menuDestino.Items.Cast<ToolStripItem>().Where(i => i.Name == MENU_CONFIG_FAVORITOS_NAME || i.Name.Contains(SUFIJO_MENU_FAVORITO)).ToList();
            foreach (var menu in menusExistentes)
                menuDestino.Items.RemoveByKey(menu.Name);

            // Favourites keep the order in which the service returns the records. Records whose
            // name matches no current option are skipped.
            foreach(var opcion in opcionesFavoritas)
            {
                var menu = Opciones.FirstOrDefault(o => o.Nombre == opcion.descripcion);

                if(menu != null)
                {
                    var toolstripMenu = new ToolStripMenuItem();
                    toolstripMenu.Name = $"{menu.Nombre}{SUFIJO_MENU_FAVORITO}";
                    toolstripMenu.Text = menu.Texto;
                    toolstripMenu.Image = Resources.estrella_rejilla;
                    // Enabled is copied when the menu is built, which is why the options are
                    // rebuilt first.
                    toolstripMenu.Enabled = menu.Habilitada;
                    toolstripMenu.Visible = true;
                    toolstripMenu.Click += menu.Click;

                    menuAuxFavoritos.Items.Insert(menuAuxFavoritos.Items.Count, toolstripMenu);
                }
            }

            // Añadir opción de configuración y separador
            if (accionFavoritos != null)
            {
                var opcConfigFavoritos = new ToolStripMenuItem("Seleccionar Opciones Favoritas", Resources.configuración, accionFavoritos, MENU_CONFIG_FAVORITOS_NAME);
                menuAuxFavoritos.Items.Add(opcConfigFavoritos);

                var separador = new ToolStripSeparator();
                separador.Name = SEPARADOR_FAVORITOS_NAME;
                separador.Paint += SeparadorFavoritos_Paint;
                menuAuxFavoritos.Items.Add(separador);
            }

            // The favourite copies, then the configuration entry and the separator, are handed
            // over to be placed at index 0 of the destination menu.
            AuxContextMenuStrip.InsertarToolStripItemMenu(menuAuxFavoritos.Items, 0, menuDestino);
        }

        /// <summary>
        /// Draws the separator as a silver line across the full width of the owning menu at half
        /// its height, not just the separator's own width. The owner must be a ContextMenuStrip, or
        /// the cast fails.
        /// </summary>
        private void SeparadorFavoritos_Paint(object sender, PaintEventArgs e)
        {
            ToolStripSeparator sep = (ToolStripSeparator)sender;
            ContextMenuStrip ctxmnu = (ContextMenuStrip)sep.Owner;
            e.Graphics.FillRectangle(new SolidBrush(Color.Transparent), new Rectangle(0, 0,
                                     sep.Width, sep.Height));
            using (Pen pen = new Pen(Color.Silver, 1.5f))
            {
                e.Graphics.DrawLine(pen, new Point(0, sep.Height / 2), new Point(ctxmnu.Width, sep.Height / 2));
            }
        }
    }
}
