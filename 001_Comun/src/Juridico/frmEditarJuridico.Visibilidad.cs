using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Expedientes.Pestañas;
using DevExpress.XtraTab;
using Modelo.Configuracion;
using Factorias = Modelo.Factorias;
using ServicioFicheros = Modelo.Servicios.ServicioFicheros.ServicioFicheros;
using TipoFichero = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero;

namespace Comun.Juridico
{
    public partial class frmEditarJuridico : Controles.IxraLix.MNMainForm
    {
        private void cambiarEtiquetasForm(string nombre, bool soloTituloForm = false)
        {
            // An icodigo of -1 gets the new-record ("Altas") title, and any other value gets the
            // modification title. If soloTituloForm is true, nothing after the title changes.
            if (this.icodigo != -1)
                this.Text = $"{nombre} (Modificación)";
            else
                this.Text = $"Mantenimiento de {nombre} (Altas)";

            if (!soloTituloForm)
            {

                lblTitulo.Text = nombre;

                // Bancos, CompLitigios, Clientes, Partidos_Judiciales and the five CIA types
                // listed here all relabel the account field as IBAN. CiaEspecialidad only renames
                // the name field. Every other type except the two below keeps its designer labels.
                switch (tipo)
                {
                    case TipoFichero.Bancos:
                        mnCCCuentaBancaria.Etiqueta = "IBAN";
                        break;
                    case TipoFichero.CompLitigios:
                        mnCCCuentaBancaria.Etiqueta = "IBAN";
                        break;
                    case TipoFichero.Clientes:
                    case TipoFichero.Partidos_Judiciales:
                        mnCCCuentaBancaria.Etiqueta = "IBAN";
                        break;
                    case TipoFichero.CIAEntidad:
                    case TipoFichero.CIAJuzgado:
                    case TipoFichero.CIAMutua:
                    case TipoFichero.CIAPeritoAseguradora:
                    case TipoFichero.CIAOtrosCentros:
                        mnCCCuentaBancaria.Etiqueta = "IBAN";
                        break;
                    case TipoFichero.CiaEspecialidad:
                        mnNombre.Etiqueta = "Descripción";
                        break;
                    case TipoFichero.RepresentanteContrario:
                    case TipoFichero.Ministerio:
                        // For these two types each field label comes from a separate ini label
                        // array, all indexed by the number ServicioFicheros.TipoToNumPerso returns
                        // for the current tipo. Array n feeds one field, so a new field needs its
                        // own array lookup here.
                        mnNombre.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso1FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        
                        mnNIF.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso2FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnTlf1.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso3FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnFax.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso4FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnDireccion.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso6FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnPoblacion.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso7FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnCodPostal.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso8FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnProvincia.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso9FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnNacionalidad.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso10FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnTlf2.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso11FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnTlf3.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso12FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnMovil.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso13FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnMail.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso14FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        mnPagWeb.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.Perso15FormPerX[ServicioFicheros.TipoToNumPerso(tipo)];
                        break;

                    default:
                        break;
                }
            }

        }
        private void bloqueoMovil(string cadena)
        {
            // Opens the communications-block dialog for this company with the Exp_Juridico block
            // type. It passes the current mobile value, cadena and the length of the text selected
            // in the mobile box.
            Comun.Auxiliar.frmEditarBloqueoComunicaciones f = new frmEditarBloqueoComunicaciones(
                instancia,
                numEmpresa,
                Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.Exp_Juridico,
                mnMovil.Valor.ToString(),
                cadena,
                mnMovil.CampoTexto.SelectionLength);
            // The mobile value is replaced only when the dialog returns OK. Cancelling or closing
            // leaves the field as it was.
            if (f.ShowDialog() == DialogResult.OK)
            {
                mnMovil.Valor = f.valorTexto;
            }

        }

        #region métodos
        private void CargarEstados(bool inicial = false)
        {

            // Binding and event wiring happen only on the initial call. Each call with inicial
            // true attaches one more OnAnhadirElementoCombo handler, so repeated initial calls
            // would run editarValoresCombo more than once per add.
            if (inicial)
            {
                mnEstado.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioComun
                  .obtenerComboValores(instancia, "ficheros", "estado"));

                // If the "ficheros"/"estado" list is empty, "Alta" and "Baja" are stored through
                // crearComboValores and the local list is bound directly. Later non-initial calls
                // then read the stored values.
                if (mnEstado.CampoCombo.Items.Count == 0)
                {
                    List<string> l = new List<string>() { "Alta", "Baja" };
                    foreach (string i in l)
                        Factorias.Servicios.ServicioComun.crearComboValores(instancia, "ficheros", "estado", i, null, null, null, "");
                    mnEstado.CampoCombo.AsignarDataSource(l);
                }
                mnEstado.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnEstado.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo(mnEstado.Name); };
                // The inner combo gets the same name as its container, and the add handler passes
                // that name to editarValoresCombo.
                mnEstado.CampoCombo.Name = mnEstado.Name;
            }
            else
                mnEstado.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioComun
                  .obtenerComboValores(instancia, "ficheros", "estado"));

        }
        /// <summary>
        /// mnTipo is shared with CargarTiposAsegurados. Which list it edits depends on the name
        /// given here, so only one of the two loaders should run for a form, as
        /// MostrarOcultarCampos ensures per tipo.
        /// </summary>
        private void CargarTiposPeritos(bool ini = false)
        {
            if (ini)
            {
                this.mnTipo.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioComun
                .obtenerComboValores(instancia, "peritos", "tipoperito"));
                mnTipo.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnTipo.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo("mnTipoPerito"); };
                // Both the combo and the control are renamed to the literal "mnTipoPerito", the
                // same string the add handler passes.
                this.mnTipo.CampoCombo.Name = mnTipo.Name = "mnTipoPerito";
            }
            else
            {
                mnTipo.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "peritos", "tipoperito"));
            }

        }

        private void CargarTiposAsegurados(bool ini = false)
        {
            if (ini)
            {
                this.mnTipo.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioComun
                .obtenerComboValores(instancia, "Asegurados", "tipo"));
                mnTipo.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnTipo.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo("mnTipoAsegudaro"); };
                // The "mnTipoAsegudaro" name is set on both combo and control and matches the
                // literal the add handler uses, so the two must change together.
                this.mnTipo.CampoCombo.Name = mnTipo.Name = "mnTipoAsegudaro";
            }
            else
            {
                mnTipo.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "Asegurados", "tipo"));
            }

        }

        /// <summary>
        /// Unlike the other combos, the specialty list comes from the "CboEspecialidad.dat" file
        /// through ServicioHistorial.loadFromFile for this instance and company, not from the
        /// combo-values store.
        /// </summary>
        private void CargarEspecialidad(bool ini = false)
        {
            if (ini)
            {
                mnEspecialidadPersonal.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioHistorial
                    .loadFromFile(instancia, numEmpresa,"CboEspecialidad.dat"));
                mnEspecialidadPersonal.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnEspecialidadPersonal.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo(mnEspecialidadPersonal.Name); };
                this.mnEspecialidadPersonal.CampoCombo.Name = mnEspecialidadPersonal.Name;
            }
            else
            {
                mnEspecialidadPersonal.CampoCombo.AsignarDataSource(Factorias.Servicios.ServicioHistorial
                    .loadFromFile(instancia, numEmpresa, "CboEspecialidad.dat"));
            }
        }
        /// <summary>
        /// Only removes. Passing true does nothing, so a page already removed is never added back.
        /// The Contains check makes repeated removals of the same page harmless.
        /// </summary>
        private void mostrarPestaña(XtraTabPage pestaña, bool mostrar)
        {
            if (!mostrar &&this.tabPrincipal.TabPages.Contains(pestaña))
                this.tabPrincipal.TabPages.Remove(pestaña);
        }
        private void PonerEtiquetasTab()
        {
            pgNotas.Text = Comun.AppContext.AppContext.EtiquetasIni.ExpNotas;
        }
        /// <summary>
        /// The page is removed only when the permission code exists in the table and its value is
        /// false. A missing code leaves the page in place. The result is always false and callers
        /// ignore it.
        /// </summary>
        private bool ocultarSegunPermisos(Dictionary<int, bool> permisosTabla, int permiso, XtraTabPage pagina)
        {
            if (permisosTabla.ContainsKey(permiso))
            {
                if (!permisosTabla[permiso])
                {
                    if (tabPrincipal.TabPages.Contains(pagina))
                    {
                        tabPrincipal.TabPages.Remove(pagina);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Runs in this order: per-type hiding and layout, then splitter size, fixed tab removals,
        /// the other-data panel, contacts, and permissions. A tab removed at any step stays
        /// removed, because mostrarPestaña never re-adds.
        /// </summary>
        private void MostrarOcultarCampos()
        {
            switch (tipo)
            {
                case TipoFichero.Entidad:
                case TipoFichero.Clientes:
                case TipoFichero.RepresentanteContrario:
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    // ocultaDespacho runs before ocultaColegiado and ocultaPais in every branch
                    // that uses them, because those later helpers copy positions that
                    // ocultaDespacho has already shifted up.
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaEspecialidad();
                    ocultaTipo();
                    recolocarIBAN();
                    recolocarNacionalidad();
                    break;
                case TipoFichero.Juzgados:
                    mostrarPestaña(pgDocumentacion, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    mnNIF.Etiqueta = "Código";
                    mnMail.MaxLength = 100;
                    // Runs before the fall-through, so Lexnet is placed using mnPoblacion's
                    // position before ocultaDespacho moves it.
                    mostrarEnlazarLexnet();
                    // Juzgados also gets everything the Juzgados_andaluces branch does.
                    // pgPartidosJudiciales is removed twice, which the Contains check tolerates.
                    goto case TipoFichero.Juzgados_andaluces;
                case TipoFichero.Juzgados_andaluces:
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    ocultaDespacho();
                    ocultaColegiado();
                    // Runs after ocultaColegiado, so mnEstado ends at mnMovil's position, not
                    // mnColegiado's.
                    ocultaCamposParaJuzgadoYOrganismo();
                    ocultaEspecialidad();
                    ocultaTipo();
                    break;
                case TipoFichero.Peritos:
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgDocumentacion, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaEspecialidad();
                    // Peritos keep mnTipo visible and load the expert-type list into it, while the
                    // specialty field is hidden.
                    CargarTiposPeritos(true);
                    break;
                case TipoFichero.Procuradores:
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgDocumentacion, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgExpRelacionados, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaTipo();
                    // Procuradores keep the specialty field and load its list, while mnTipo is
                    // hidden.
                    CargarEspecialidad(true);
                    break;
                case TipoFichero.Partidos_Judiciales:
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaEspecialidad();
                    ocultaTipo();
                    mostrarPestaña(pgDocumentacion, false);
                    break;
                case TipoFichero.CIAAsegurado:
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgDocumentacion, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgExpRelacionados, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaEspecialidad();
                    // Asegurados hide state, account and Lexnet directly, without moving other
                    // fields, and reuse mnTipo for the insured-type list.
                    mnEstado.Visible = false;
                    mnCCCuentaBancaria.Visible = false;
                    mnLexnet.Visible = false;
                    CargarTiposAsegurados(true);
                    this.mnTipo.Etiqueta = "Tipo Asegurado";
                    break;
                case TipoFichero.CIAEntidad:
                case TipoFichero.CIAJuzgado:
                case TipoFichero.CIAMutua:
                case TipoFichero.CIAPeritoAseguradora:
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaEspecialidad();
                    ocultaTipo();
                    ocultaPais();
                    ocultaEstado();
                    mostrarPestaña(pgDocumentacion, false);
                    break;
                case TipoFichero.CIAOtrosCentros:
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaEspecialidad();
                    ocultaTipo();
                    ocultaEstado();
                    recolocarNacionalidad();
                    this.btnCorreo.Visible = false;
                    mostrarPestaña(pgDocumentacion, false);
                    mostrarPestaña(pgTerceros, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgOtrosDatos, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    // In this type the four phone and fax fields accept at most 20 characters.
                    mnTlf1.MaxLength = 20;
                    mnTlf2.MaxLength = 20;
                    mnTlf3.MaxLength = 20;
                    mnFax.MaxLength = 20;
                    break;
                case TipoFichero.CompLitigios:
                    // Called before ocultaDespacho so Lexnet copies mnEstado and mnFax positions
                    // before any shift. CompLitigios keeps the colegiado field and the
                    // third-parties tab.
                    mostrarEnlazarLexnet();
                    ocultaDespacho();
                    mostrarPestaña(pgDocumentacion, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    ocultaTipo();
                    ocultaEspecialidad();
                    break;
                case TipoFichero.CiaEspecialidad:
                    mostrarPestaña(pgOtrosDatos, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    mostrarPestaña(pgContactos, false);
                    mostrarPestaña(pgTerceros, false);
                    // Passing true has no effect. The page survives only because the check after
                    // the switch skips removing pgContrarios for this type.
                    mostrarPestaña(pgContrarios, true);
                    this.btnCorreo.Visible = false;
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaEspecialidad();
                    ocultaTipo();
                    recolocarNacionalidad();
                    // Called after recolocarNacionalidad, so the inmuebles panel uses
                    // mnNacionalidad's position after that move.
                    mostrarPnlInmuebles();
                    break;
                case TipoFichero.Dgt:
                case TipoFichero.Ministerio:
                    mostrarPestaña(pgOtrosDatos, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    mostrarPestaña(pgContactos, false);
                    mostrarPestaña(pgTerceros, false);
                    this.btnCorreo.Visible = false;
                    ocultaDespacho();
                    ocultaColegiado();
                    ocultaPais();
                    ocultaEspecialidad();
                    ocultaTipo();
                    recolocarNacionalidad();
                    break;
                default:
                    // Types with no branch here, Bancos among them, lose documentation,
                    // expert-staff and court-district tabs and hide type and specialty, but keep
                    // their address layout.
                    mostrarPestaña(pgDocumentacion, false);
                    mostrarPestaña(pgPeritosPersonal, false);
                    mostrarPestaña(pgPartidosJudiciales, false);
                    ocultaTipo();
                    ocultaEspecialidad();
                    break;
            }

            // The splitter is set after the per-type layout has run.
            resizePanel();

            // pgContrarios stays only for CiaEspecialidad.
            mostrarPestaña(pgInformacionLegal, false);
            if (tipo != TipoFichero.CiaEspecialidad)
            {
                mostrarPestaña(pgContrarios, false);
            }
            // Only Clientes and CIAAsegurado initialise the other-data panel. For Clientes the tab
            // stays only if configuracion.bverotrosdatoscontrarios is true. CIAAsegurado keeps the
            // tab as it stands, and every other type loses it.
            if (tipo == TipoFichero.Clientes)
            {
                pnlPestañaOtros.Inicializar(instancia, numEmpresa, operador, icodigo, pnlPestañaOtrosDatos.TipoPestaña.Contrarios);
                mostrarPestaña(pgOtrosDatos, configuracion.bverotrosdatoscontrarios);
            }
            else if (tipo == TipoFichero.CIAAsegurado)
                pnlPestañaOtros.Inicializar(instancia, numEmpresa, operador, icodigo, pnlPestañaOtrosDatos.TipoPestaña.Asegurados);
            else
                mostrarPestaña(pgOtrosDatos, false);


            // Contacts stays only for the listed types, and only if no earlier step removed it.
            // The other types lose it here.
            switch (tipo)
            {
                case TipoFichero.Entidad:
                case TipoFichero.Clientes:
                case TipoFichero.Bancos:
                case TipoFichero.CompLitigios:
                case TipoFichero.Juzgados:
                case TipoFichero.Juzgados_andaluces:
                case TipoFichero.Peritos:
                case TipoFichero.RepresentanteContrario:
                    mostrarPestaña(pgContactos, true);
                    break;
                default:
                    mostrarPestaña(pgContactos, false);
                    break;
            }

            //Ocultamos las pestañas en función de sus permisos
            List<Modelo.permisosTablas> l = contexto.PermisosTablas(34);
            // Permissions are read from table 34. If that list is empty, nothing is hidden. If a
            // code repeats, the last value read wins because the indexer overwrites it.
            if (l.Count > 0)
            {
                Dictionary<int, bool> permisosTablas = new Dictionary<int, bool>();
                foreach (var item in l)
                {
                    permisosTablas[item.codPermiso] = item.valor;
                }
                // Code 48 controls the notes tab and code 52 the documentation tab.
                ocultarSegunPermisos(permisosTablas, 48, pgNotas);
                ocultarSegunPermisos(permisosTablas, 52, pgDocumentacion);
            }
        }
        private void mostrarPnlInmuebles()
        {
            // Places the panel 47 pixels below the top of mnNacionalidad before showing it.
            pnlInmueble.Top = mnNacionalidad.Top + 47;
            pnlInmueble.Visible = true;
        }
        /// <summary>
        /// Record types with the shorter field layout get a splitter distance of 260. Any other
        /// type, including Juzgados, Bancos, CompLitigios and CiaEspecialidad, gets 313.
        /// </summary>
        private void resizePanel()
        {
            int distanciaSplitter;
            switch (tipo)
            {
                case TipoFichero.Entidad:
                case TipoFichero.Procuradores:
                case TipoFichero.Peritos:
                case TipoFichero.Clientes:
                case TipoFichero.Juzgados_andaluces:
                case TipoFichero.Partidos_Judiciales:
                case TipoFichero.CIAAsegurado:
                case TipoFichero.CIAEntidad:
                case TipoFichero.CIAJuzgado:
                case TipoFichero.CIAMutua:
                case TipoFichero.CIAPeritoAseguradora:
                case TipoFichero.CIAOtrosCentros:
                case TipoFichero.Dgt:
                case TipoFichero.Ministerio:
                case TipoFichero.RepresentanteContrario:
                    distanciaSplitter = 260;
                    break;
                default:
                    distanciaSplitter = 313;
                    break;
            }
            this.mnSplitContainer.SplitterDistance = distanciaSplitter;
        }
        /// <summary>
        /// Moves the fields below the office field up one row. Each field's old Top is read before
        /// that field is moved: if Despacho, Direccion and Poblacion sit at 10, 56 and 102, then
        /// Pais and the account field go to 102, postal code, town and province go to 56, and
        /// Direccion goes to 10. Reordering these lines would stack the fields on one row.
        /// </summary>
        private void ocultaDespacho()
        {
            mnPais.Top = mnPoblacion.Top;
            mnCCCuentaBancaria.Top = mnPoblacion.Top;
            mnCodPostal.Top = mnDireccion.Top;
            mnPoblacion.Top = mnDireccion.Top;
            mnProvincia.Top = mnDireccion.Top;
            mnDireccion.Top = mnDespacho.Top;
            mnDespacho.Visible = false;
        }
        private void ocultaColegiado()
        {
            // mnEstado takes the hidden colegiado field's full location.
            mnEstado.Location = mnColegiado.Location;
            mnColegiado.Visible = false;
        }
        private void ocultaTipo()
        {
            mnTipo.Visible = false;
        }
        private void ocultaEspecialidad()
        {
            mnEspecialidadPersonal.Visible = false;
        }
        private void ocultaCamposParaJuzgadoYOrganismo()
        {
            // Mobile is hidden for both court types. Country and account are also hidden only for
            // Juzgados_andaluces.
            mnMovil.Visible = false;
            if (tipo == TipoFichero.Juzgados_andaluces)
            {
                mnPais.Visible = false;
                mnCCCuentaBancaria.Visible = false;
            }
            // Widens the web field to 282 by 46. Then mnEstado takes the mobile slot, and the
            // phones shift one slot left with fax taking the third phone's place. Each Left is
            // read before it is overwritten: with phone lefts of 0, 100 and 200, fax goes to 200,
            // Tlf3 to 100 and Tlf2 to 0, and Tlf1 moves to the web row at left 200.
            mnPagWeb.Size = new Size(282, 46);
            mnEstado.Location = mnMovil.Location;
            mnFax.Left = mnTlf3.Left;
            mnFax.Top = mnTlf3.Top;
            mnTlf3.Left = mnTlf2.Left;
            mnTlf2.Left = mnTlf1.Left;
            mnTlf1.Top = mnPagWeb.Top;
            mnTlf1.Left = mnFax.Left;
        }
        private void mostrarEnlazarLexnet()
        {
            // Without a Lexnet-enabled configuration the method returns early and leaves
            // mnLexnet's visibility unchanged.
            if (!ObtenerConfiguracion.esVersionConLexnet(configuracion)) return;
            this.mnLexnet.Visible = true;
            switch (tipo)
            {
                case TipoFichero.Juzgados:
                    // Juzgados put Lexnet on the row where mnPoblacion sits when this runs.
                    this.mnLexnet.Top = mnPoblacion.Top;
                    break;

                case TipoFichero.CompLitigios:
                    this.mnLexnet.Top = mnEstado.Top;
                    this.mnLexnet.Left = this.mnFax.Left;
                    // The width leaves out the gap between mnEstado and mnFax from the web field's
                    // width. For example, a web width of 400, fax left of 200 and state left of 10
                    // give 400 - 190 = 210.
                    this.mnLexnet.Width = this.mnPagWeb.Width - (this.mnFax.Left - this.mnEstado.Left);

                    break;
                default:
                    break;
            }
        }
        private void ocultaPais()
        {
            mnPais.Visible = false;
            // The account field takes the hidden country field's location, which is the row
            // ocultaDespacho set if it ran first.
            mnCCCuentaBancaria.Location = mnPais.Location;
        }
        private void ocultaEstado()
        {
            mnEstado.Visible = false;
        }
        private void recolocarIBAN()
        {
            switch (tipo)
            {
                case TipoFichero.Clientes:
                    // Only Clientes with bvernacionalidadcontrarios set split the web row with the
                    // IBAN field.
                    if (configuracion.bvernacionalidadcontrarios)
                    {
                        // Integer division halves the width and takes off 6, so 300 or 301 both
                        // become 144. IBAN then gets 144 + 12 = 156 and starts right where the web
                        // field ends.
                        mnPagWeb.Width = (mnPagWeb.Width / 2) - 6;
                        mnCCCuentaBancaria.Top = mnPagWeb.Top;
                        mnCCCuentaBancaria.Width = mnPagWeb.Width + 12;
                        mnCCCuentaBancaria.Left = mnPagWeb.Left + mnPagWeb.Width;
                        // The tab order and anchoring follow the web field, so IBAN comes next in
                        // keyboard order and resizes with the field it sits beside.
                        mnCCCuentaBancaria.TabIndex = mnPagWeb.TabIndex + 1;
                        mnCCCuentaBancaria.Anchor = mnPagWeb.Anchor;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion


    }
}
