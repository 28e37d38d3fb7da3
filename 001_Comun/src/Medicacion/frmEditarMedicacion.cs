/*
 * Edits one medication line of a client: the constructor loads the record through
 * `servicio.buscarMedicacion`, copies it into the `MNCampo` fields and six notes editors, and
 * `guardarMedicacion` later copies the fields back and either creates or updates the record. The
 * order in the constructor matters. It hides tabs and sets up buttons, loads the record, fills the
 * combo lists, applies the user's labels, and only then decides the mode from the loaded record.
 * Combo lists come from `ServicioComun` by table and field key, and can be edited through a dialog
 * that reloads them afterwards. The Load event hooks key presses and restores from the registry
 * whether the free-fields panel is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Servicios.ServicioClientes;
using Modelo.Entidades;
using Modelo;
using Comun.Historial;
using Comun.Expedientes.Pestañas;
using Modelo.Gestor;
using Comun.Odontograma;
using DevExpress.XtraTab;
using Modelo.Servicios;
using Modelo.Configuracion;
using Comun.Properties;
using Controles;
using Controles.IxraLix;

namespace Comun.Medicacion
{
    public class frmEditarMedicacion : MNMainForm
    {
        /// <summary>
        /// Shared user context; the instance, company, operator and configuration properties below
        /// read through it on every access.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Client code and line number; each stays 0 when the caller passes null, and `linea` is
        /// overwritten with the value returned by `crearMedicacion` when a new record is saved.
        /// </summary>
        int icodcli;
        int linea;
        Modelo.Servicios.ServicioClientes.ServicioClientes servicio;
        /// <summary>
        /// Value name under the form's `ClaveRegistro` that stores whether `panelCamposLibres` is
        /// visible, as "True" or "False".
        /// </summary>
        const string REGISTRO_PANELCAMPOSLIBRES = "PanelCamposLibres";

        string _instancia { get { return contexto.instancia; } }
        int _numEmpresa { get { return contexto.numEmpresa; } }
        Operador operador { get { return contexto.operador; } }
        config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// This starting instance is replaced in the constructor by whatever `buscarMedicacion`
        /// returns, which may be null.
        /// </summary>
        private clipers3 _objMedicacion = new clipers3();
        /// <summary>
        /// Readonly, so it can only be set in the constructor, after `CargarDatos` has run. True
        /// means the loaded record has `CodCli &gt; 0`, and saving then updates that record instead
        /// of creating a new one.
        /// </summary>
        private readonly bool _modoEdicion = false;
        /// <summary>
        /// The record as last loaded or saved; `btnCancelar_Click` sets it to null, so callers see
        /// null after a cancel.
        /// </summary>
        public clipers3 Medicacion
        {
            get
            {
                return _objMedicacion;
            }
        }

        enum pestañas { Ninguna = -1, Notas, Historial }
        /// <summary>
        /// Maps the selected tab to `pestañas` through the page Tag. `pgNotas` has Tag "0" (Notas)
        /// and `pgHistorial` has "1" (Historial). `pgNotas2` to `pgNotas6` have no Tag and give
        /// Ninguna, as does having no page selected.
        /// </summary>
        pestañas PestañaSeleccionada
        {
            get
            {
                var pestaña = tabPrincipal.SelectedTabPage;
                if (pestaña == null || pestaña.Tag == null) return pestañas.Ninguna;
                return (pestañas)Convert.ToInt32(pestaña.Tag);
            }
        }

        /// <summary>
        /// Order matters here. `inicializar` removes tabs and sets `btnMedicacion.Visible`, which
        /// `CargarEventos` reads later on Load. `CargarDatos` must run before `_modoEdicion` is
        /// computed, because the mode depends on the loaded record.
        /// </summary>
        public frmEditarMedicacion(Modelo.Contexto.ContextoUsu contexto, int? icodcli, int? linea)
        {
            InitializeComponent();
            this.servicio = Modelo.Factorias.Servicios.ServicioClientes;
            this.contexto = contexto;
            if (icodcli != null) this.icodcli = Convert.ToInt32(icodcli);
            if (linea != null) this.linea = Convert.ToInt32(linea);
            inicializar();
            CargarDatos();

            cargarEstados(true);
            cargarTipoMedicacion(true);
            cargarTipoAlmacen(true);
            cargarTipoEnvase(true);
            cargarFrecuencia(true);
            cargarCamposLibres(true);
            CargarEtiquetas();
            // A null record or one with `CodCli` 0 leaves the form in create mode.
            _modoEdicion = _objMedicacion != null && _objMedicacion.CodCli > 0;
        }

        /// <summary>
        /// Pairs each field with its label keys: the form key "FormCliPers3" and an entry key. The
        /// same entry keys appear as property names in `GuardarEtiquetas`, so a field added here
        /// needs a matching line there.
        /// </summary>
        private void CargarEtiquetas()
        {
            Dictionary<Control, TuplaEtiqueta> l = new Dictionary<Control, TuplaEtiqueta>();
            l.Add(mnMedicacion, new TuplaEtiqueta("FormCliPers3", "CliPer2"));
            l.Add(mnTipoMedicacion, new TuplaEtiqueta("FormCliPers3", "CliPer1"));
            l.Add(mnEstado, new TuplaEtiqueta("FormCliPers3", "CliPer4"));
            l.Add(mnFechaAlta, new TuplaEtiqueta("FormCliPers3", "CliPerFecha1"));
            l.Add(mnFechaBaja, new TuplaEtiqueta("FormCliPers3", "CliPerFecha2"));
            l.Add(mnMotivo, new TuplaEtiqueta("FormCliPers3", "CliPer3"));
            l.Add(mnVisado, new TuplaEtiqueta("FormCliPers3", "CliPersologic7"));
            l.Add(mnFechaVisado, new TuplaEtiqueta("FormCliPers3", "CliPerFecha4"));
            l.Add(mnFechaPrescripcion, new TuplaEtiqueta("FormCliPers3", "CliPerFecha5"));
            l.Add(mnFechaCaducidad, new TuplaEtiqueta("FormCliPers3", "CliPerFecha6"));
            l.Add(mnPrincipioActivo, new TuplaEtiqueta("FormCliPers3", "CliPer23"));
            l.Add(mnTipoAlmacen, new TuplaEtiqueta("FormCliPers3", "CliPer21"));
            l.Add(mnTipoEnvase, new TuplaEtiqueta("FormCliPers3", "CliPer22"));
            l.Add(mnDondeComprarlo, new TuplaEtiqueta("FormCliPers3", "Clidonde"));
            l.Add(mnDosis, new TuplaEtiqueta("FormCliPers3", "Clidosis"));
            l.Add(mnCampoLibre1, new TuplaEtiqueta("FormCliPers3", "CliPer11"));
            l.Add(mnCampoLibre2, new TuplaEtiqueta("FormCliPers3", "CliPer12"));
            l.Add(mnCampoLibre3, new TuplaEtiqueta("FormCliPers3", "CliPer13"));
            l.Add(mnCampoLibre4, new TuplaEtiqueta("FormCliPers3", "CliPer14"));
            l.Add(mnCampoLibre5, new TuplaEtiqueta("FormCliPers3", "CliPer15"));
            l.Add(mnCampoLibre6, new TuplaEtiqueta("FormCliPers3", "CliPer16"));
            l.Add(mnFrecuencia, new TuplaEtiqueta("FormCliPers3", "CliPer24"));
            l.Add(mnDesayuno, new TuplaEtiqueta("FormCliPers3", "CliPer5"));
            l.Add(mnComida, new TuplaEtiqueta("FormCliPers3", "CliPer9"));
            l.Add(mnMerienda, new TuplaEtiqueta("FormCliPers3", "CliPer6"));
            l.Add(mnNoche, new TuplaEtiqueta("FormCliPers3", "CliPer10"));
            l.Add(mnCena, new TuplaEtiqueta("FormCliPers3", "CliPer7"));

            crearListaEtiquetas(l);
        }

        private static String MODIFICAR_ETIQUETA = "Modificar Etiqueta";
        /// <summary>
        /// Label lookup keys. `campo` is the form-level key and `predefinido` the entry key, both
        /// passed to `Etiquetas.ObtenerEtiqueta` and `EtiquetasIni.cambiarValor`.
        /// </summary>
        private struct TuplaEtiqueta
        {
            public string campo;
            public string predefinido;
            public TuplaEtiqueta(string campo, string predefinido)
            {
                this.campo = campo;
                this.predefinido = predefinido;
            }
        }
        /// <summary>
        /// For each field, reads its stored label and adds a context menu to rename it. The exact
        /// type check skips any control that is not exactly `MNCampo`, including subclasses. Each
        /// lambda captures its own loop item, so each menu renames its own field.
        /// </summary>
        private void crearListaEtiquetas(Dictionary<Control, TuplaEtiqueta> lista)
        {
            foreach (var item in lista)
            {
                Control controlactual = item.Key;
                var tipoControl = controlactual.GetType();
                if (tipoControl == typeof(MNCampo))
                {
                    MNCampo campo = (MNCampo)controlactual;
                    string etiqueta = Modelo.Gestor.Etiquetas.ObtenerEtiqueta(_instancia, _numEmpresa, item.Value.campo, item.Value.predefinido, 1, null);
                    campo.Etiqueta = etiqueta;
                    campo.CrearContextMenuEtiqueta(MODIFICAR_ETIQUETA, (sender, args) =>
                    {
                        frmCambiarLabel f = new frmCambiarLabel(campo.Etiqueta);
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            campo.Etiqueta = f.Texto;
                            // A rename is saved in three places in this order. First the single
                            // entry in `EtiquetasIni`, then the label table keyed by the field's
                            // Tag, then every label of the form copied back by `GuardarEtiquetas`.
                            AppContext.AppContext.EtiquetasIni.cambiarValor(item.Value.campo, item.Value.predefinido, campo.Etiqueta);
                            GuardarEtiquetaEtiexcel(campo);
                            GuardarEtiquetas();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Copies the current label of every field onto the matching `EtiquetasIni` property. It is
        /// called after any single rename, so all fields are written each time.
        /// </summary>
        private void GuardarEtiquetas()
        {
            AppContext.AppContext.EtiquetasIni.CliPer2 = mnMedicacion.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer1 = mnTipoMedicacion.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer4 = mnEstado.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPerFecha1 = mnFechaAlta.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPerFecha2 = mnFechaBaja.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer3 = mnMotivo.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPersologic7 = mnVisado.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPerFecha4 = mnFechaVisado.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPerFecha5 = mnFechaPrescripcion.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPerFecha6 = mnFechaCaducidad.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer23 = mnPrincipioActivo.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer21 = mnTipoAlmacen.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer22 = mnTipoEnvase.Etiqueta;
            AppContext.AppContext.EtiquetasIni.Clidonde = mnDondeComprarlo.Etiqueta;
            AppContext.AppContext.EtiquetasIni.Clidosis = mnDosis.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer11 = mnCampoLibre1.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer12 = mnCampoLibre2.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer13 = mnCampoLibre3.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer14 = mnCampoLibre4.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer15 = mnCampoLibre5.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer16 = mnCampoLibre6.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer24 = mnFrecuencia.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer5 = mnDesayuno.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer9 = mnComida.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer6 = mnMerienda.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer10 = mnNoche.Etiqueta;
            AppContext.AppContext.EtiquetasIni.CliPer7 = mnCena.Etiqueta;
        }

        /// <summary>
        /// Uses the field's designer Tag as the column key, for example "perso4" for `mnEstado`. A
        /// field with no Tag gets no entry in the "clipers3" label table.
        /// </summary>
        private void GuardarEtiquetaEtiexcel(MNCampo campo)
        {
            string tag = (string)campo.Tag;
            if (string.IsNullOrEmpty(tag)) return;
            Modelo.Factorias.Servicios.ServicioComun.escribirEtiquetaExcel(_instancia, "clipers3", tag, campo.Etiqueta, false);

        }

        /// <summary>
        /// Saves without closing, unlike the Guardar button.
        /// </summary>
        void CrearFicha()
        {
            guardarMedicacion();
        }

        /// <summary>
        /// This overload only ever removes a page, and never adds one back. Showing a page again
        /// therefore needs a new form.
        /// </summary>
        private void mostrarOcultarPestaña(XtraTabPage pestaña, bool mostrar)
        {
            if (!mostrar && tabPrincipal.TabPages.Contains(pestaña))
                tabPrincipal.TabPages.Remove(pestaña);
        }

        /// <summary>
        /// Only the value 1 counts as shown; null, 0 or any other value removes the page.
        /// </summary>
        private void mostrarOcultarPestaña(XtraTabPage pestaña, short? mostrar)
        {
            mostrarOcultarPestaña(pestaña, mostrar == 1 ? true : false);
        }

        private void PonerEtiquetas()
        {
            pgNotas.Text = AppContext.AppContext.EtiquetasIni.ExpNotas;
        }

        /// <summary>
        /// Runs from the constructor, before Load. The visibility given to `btnMedicacion` here
        /// decides in `CargarEventos` whether typing in the medication field opens the article
        /// picker. It is visible only when the "bverarttipomed" setting exists and its value is
        /// true.
        /// </summary>
        private void MostrarOcultarCampos()
        {
            mostrarOcultarPestaña(pgNotas2, configuracion.bvernotas2art);
            mostrarOcultarPestaña(pgNotas3, configuracion.bvernotas3art);
            mostrarOcultarPestaña(pgNotas4, configuracion.bvernotas4art);
            mostrarOcultarPestaña(pgNotas5, configuracion.bvernotas5art);
            mostrarOcultarPestaña(pgNotas6, configuracion.bvernotas6art);

            ConfigVisualizacion cv = Modelo.Factorias.Servicios.ServicioComun.buscarConfigVisualizacionPorNombreCampo(_instancia,this._numEmpresa,"bverarttipomed");
            btnMedicacion.Visible = cv != null && cv.valor;
        }
        /// <summary>
        /// Copies the stored record into the fields. If no record is found it returns at once and
        /// the designer defaults stay, so the form shows an empty new entry.
        /// </summary>
        void CargarDatos()
        {
            _objMedicacion = servicio.buscarMedicacion(_instancia, _numEmpresa, icodcli, linea);
            if (_objMedicacion == null)
                return;
            mnEstado.Valor = _objMedicacion.Perso4;
            // Dates are only set when present, so an empty date leaves the field at its designer
            // value of null.
            if(_objMedicacion.PersoFecha1.HasValue)
                mnFechaAlta.Valor = _objMedicacion.PersoFecha1.Value;
            if (_objMedicacion.PersoFecha2.HasValue)
                mnFechaBaja.Valor = _objMedicacion.PersoFecha2.Value;
            mnMedicacion.Valor = _objMedicacion.Perso2;
            // Uses the field's displayed text to look up the article, so the dosage and
            // purchase-place lists match the stored medication name.
            CargarDatosPredefinidas(mnMedicacion.Text);
            mnMotivo.Valor = _objMedicacion.Perso3;
            mnVisado.Valor = _objMedicacion.PersoLogic7;
            if(_objMedicacion.PersoFecha4.HasValue)
                mnFechaVisado.Valor = _objMedicacion.PersoFecha4.Value;
            mnTipoMedicacion.Valor = _objMedicacion.Perso1;
            mnCampoLibre1.Valor = _objMedicacion.Perso8;
            mnCampoLibre2.Valor = _objMedicacion.Perso11;
            mnCampoLibre3.Valor = _objMedicacion.Perso12;
            mnCampoLibre4.Valor = _objMedicacion.Perso13;
            mnCampoLibre5.Valor = _objMedicacion.Perso14;
            mnCampoLibre6.Valor = _objMedicacion.Perso15;
            mnTipoAlmacen.Valor = _objMedicacion.Perso21;
            mnTipoEnvase.Valor = _objMedicacion.Perso22;
            mnPrincipioActivo.Valor = _objMedicacion.Perso23;
            if (_objMedicacion.PersoFecha5.HasValue)
                mnFechaPrescripcion.Valor = _objMedicacion.PersoFecha5.Value;
            if (_objMedicacion.PersoFecha6.HasValue)
                mnFechaCaducidad.Valor = _objMedicacion.PersoFecha6.Value;
            mnDosis.Valor = _objMedicacion.Perso25;
            mnDondeComprarlo.Valor = _objMedicacion.Perso26;
            mnFrecuencia.Valor = _objMedicacion.Perso24;
            mnDesayuno.Valor = _objMedicacion.Perso5;
            mnComida.Valor = _objMedicacion.Perso9;
            mnMerienda.Valor = _objMedicacion.Perso6;
            mnNoche.Valor = _objMedicacion.Perso10;
            mnCena.Valor = _objMedicacion.Perso7;
            // Notes are first loaded as RTF; if the editor rejects the text, for example plain
            // text stored without RTF markup, it is loaded as plain text. The same fallback
            // applies to each of the six notes.
            try 
            { 
                txtNotas1.TextoRtf = _objMedicacion.notas;
            }
            catch { 
                txtNotas1.TextoPlano = _objMedicacion.notas; 
            }

            try 
            { 
                txtNotas2.TextoRtf = _objMedicacion.notas2;
            }
            catch { 
                txtNotas2.TextoPlano = _objMedicacion.notas2; 
            }

            try 
            { 
                txtNotas3.TextoRtf = _objMedicacion.notas3;
            }
            catch { 
                txtNotas3.TextoPlano = _objMedicacion.notas3; 
            }

            try 
            { 
                txtNotas4.TextoRtf = _objMedicacion.notas4;
            }
            catch { 
                txtNotas4.TextoPlano = _objMedicacion.notas4; 
            }

            try 
            { 
                txtNotas5.TextoRtf = _objMedicacion.notas5;
            }
            catch { 
                txtNotas5.TextoPlano = _objMedicacion.notas5; 
            }
            try 
            { 
                txtNotas6.TextoRtf = _objMedicacion.notas6;
            }
            catch { 
                txtNotas6.TextoPlano = _objMedicacion.notas6; 
            }
        }

        /// <summary>
        /// Finds the article whose description equals the medication name. If found, it binds the
        /// dosage and purchase-place lists kept per article, for example keys "tipodosis42" and
        /// "vendidoen42" for article id 42. An empty name or no match leaves the lists as they
        /// were.
        /// </summary>
        private void CargarDatosPredefinidas(string medicacion)
        {
            if (String.IsNullOrEmpty(medicacion)) return;
            Modelo.Entidades.articulos a = Modelo.Factorias.Servicios.ServicioArticulos.buscarArticuloPorCampo(_instancia, _numEmpresa, DbType.String, "descripcion", medicacion);
            if (a != null)
            {
                mnDosis.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipodosis" + a.id));
                mnDondeComprarlo.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "vendidoen" + a.id));
            }
        }

        /// <summary>
        /// Reverse of `CargarDatos`: writes every field back onto `_objMedicacion`. Combo and text
        /// values are cast to string; dates come from `NullableDateTime`, so a cleared date is
        /// stored as null.
        /// </summary>
        private void guardarDatos()
        {
            if (_objMedicacion == null)
                return;
            _objMedicacion.Perso4 = (string)mnEstado.Valor;
            _objMedicacion.PersoFecha1 = mnFechaAlta.CampoFecha.NullableDateTime;
            _objMedicacion.PersoFecha2 = mnFechaBaja.CampoFecha.NullableDateTime;
            _objMedicacion.Perso2 = (string)mnMedicacion.Valor;
            _objMedicacion.Perso3 = (string)mnMotivo.Valor;
            // The check box is stored as a short: checked gives 1, unchecked gives 0.
            _objMedicacion.PersoLogic7 = Convert.ToInt16(mnVisado.CampoCheck.Checked);
            _objMedicacion.PersoFecha4 = mnFechaVisado.CampoFecha.NullableDateTime;
            _objMedicacion.Perso1 = (string)mnTipoMedicacion.Valor;
            _objMedicacion.Perso8 = (string)mnCampoLibre1.Valor;
            _objMedicacion.Perso11 = (string)mnCampoLibre2.Valor;
            _objMedicacion.Perso12 = (string)mnCampoLibre3.Valor;
            _objMedicacion.Perso13 = (string)mnCampoLibre4.Valor;
            _objMedicacion.Perso14 = (string)mnCampoLibre5.Valor;
            _objMedicacion.Perso15 = (string)mnCampoLibre6.Valor;
            _objMedicacion.Perso21 = (string)mnTipoAlmacen.Valor;
            _objMedicacion.Perso22 = (string)mnTipoEnvase.Valor;
            _objMedicacion.Perso23 = (string)mnPrincipioActivo.Valor;
            _objMedicacion.PersoFecha5 = mnFechaPrescripcion.CampoFecha.NullableDateTime;
            _objMedicacion.PersoFecha6 = mnFechaCaducidad.CampoFecha.NullableDateTime;
            _objMedicacion.Perso25 = (string)mnDosis.Valor;
            _objMedicacion.Perso26 = (string)mnDondeComprarlo.Valor;
            _objMedicacion.Perso24 = (string)mnFrecuencia.Valor;
            _objMedicacion.Perso5 = (string)mnDesayuno.Valor;
            _objMedicacion.Perso9 = (string)mnComida.Valor;
            _objMedicacion.Perso6 = (string)mnMerienda.Valor;
            _objMedicacion.Perso10 = (string)mnNoche.Valor;
            _objMedicacion.Perso7 = (string)mnCena.Valor;
            // Reads RTF first and falls back to plain text if the editor throws, matching how the
            // notes were loaded.
            try { _objMedicacion.notas = txtNotas1.TextoRtf;
            } catch { _objMedicacion.notas = txtNotas1.TextoPlano; }
            try { _objMedicacion.notas2 = txtNotas2.TextoRtf;
            } catch { _objMedicacion.notas2 = txtNotas2.TextoPlano; }
            try { _objMedicacion.notas3 = txtNotas3.TextoRtf;
            } catch { _objMedicacion.notas3 = txtNotas3.TextoPlano; }
            try { _objMedicacion.notas4 = txtNotas4.TextoRtf;
            } catch { _objMedicacion.notas4 = txtNotas4.TextoPlano; }
            try { _objMedicacion.notas5 = txtNotas5.TextoRtf;
            } catch { _objMedicacion.notas5 = txtNotas5.TextoPlano; }
            try { _objMedicacion.notas6 = txtNotas6.TextoRtf;
            } catch { _objMedicacion.notas6 = txtNotas6.TextoPlano; }
        }

        private void inicializar()
        {
            PonerEtiquetas();
            MostrarOcultarCampos();
        }

        /// <summary>
        /// Only the Historial tab loads anything; it asks the history panel to load this client's
        /// and line's medication history each time that tab is selected.
        /// </summary>
        private void CargarRejillas()
        {
            pestañas p = PestañaSeleccionada;

            switch (p)
            {
                case pestañas.Historial:
                    panelActuacionesClienteTomaMed.cargarDatosHistorialMedicacion(contexto,icodcli,linea);
                    break;
            }
        }

        /// <summary>
        /// In create mode the loaded object is replaced by a fresh one before the fields are
        /// copied. The client code is set on it, and the new line number returned by the service is
        /// kept in `linea`. With `close` set, setting `DialogResult` to OK ends a modal dialog.
        /// </summary>
        private void guardarMedicacion(bool close=false)
        {
            if (!_modoEdicion)
                _objMedicacion = new clipers3();
            guardarDatos();
            if (!_modoEdicion)
            {
                _objMedicacion.CodCli = icodcli;
                linea = servicio.crearMedicacion(_instancia, _numEmpresa, _objMedicacion);
            }
            else
                servicio.actualizarMedicacion(_instancia, _numEmpresa, _objMedicacion);
            if (close)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// With `inicial`, this binds the list, seeds it if empty, and wires the edit menu and
        /// add-item event once. Later calls, made after the list dialog closes, only rebind, so
        /// handlers are not attached twice. The combo is given the field's name so
        /// `EditarListasCombo` can route by name.
        /// </summary>
        private void cargarEstados(bool inicial = false)
        {
            if (inicial)
            {
                mnEstado.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "clipers3", "perso4"));
                // When the stored list for "clipers3"/"perso4" is empty, "Alta" and "Baja" are
                // written to the store and bound directly, so the first run shows both values
                // without reading the list again.
                if (mnEstado.CampoCombo.Items.Count == 0)
                {
                    List<String> lista = new List<String>(new String[] { "Alta", "Baja" });
                    foreach (var x in lista)
                        Modelo.Factorias.Servicios.ServicioComun.crearComboValores(this._instancia, "clipers3", "perso4", x, null, null, null, "");
                    mnEstado.CampoCombo.AsignarDataSource(lista);
                }
                mnEstado.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnEstado.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo(mnEstado.Name); };
                mnEstado.CampoCombo.Name = mnEstado.Name;
            }
            else mnEstado.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "clipers3", "perso4"));
        }

        /// <summary>
        /// Same pattern as `cargarEstados`, but the list is kept under "articulos"/"tipomedicacion"
        /// and is seeded with "Crónica" and "Puntual" when empty.
        /// </summary>
        private void cargarTipoMedicacion(bool inicial = false)
        {
            if (inicial)
            {
                mnTipoMedicacion.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipomedicacion"));
                if (mnTipoMedicacion.CampoCombo.Items.Count == 0)
                {
                    List<String> lista = new List<String>(new String[] { "Crónica", "Puntual" });
                    foreach (var x in lista)
                        Modelo.Factorias.Servicios.ServicioComun.crearComboValores(this._instancia, "articulos", "tipomedicacion", x, null, null, null, "");
                    mnTipoMedicacion.CampoCombo.AsignarDataSource(lista);
                }
                mnTipoMedicacion.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnTipoMedicacion.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo(mnTipoMedicacion.Name); };
                mnTipoMedicacion.CampoCombo.Name = mnTipoMedicacion.Name;
            }
            else mnTipoMedicacion.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipomedicacion"));
        }
        /// <summary>
        /// Same pattern without seeding: an empty "tipoalmacen" list stays empty until edited.
        /// </summary>
        private void cargarTipoAlmacen(bool inicial = false)
        {
            if (inicial)
            {
                mnTipoAlmacen.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipoalmacen"));
                mnTipoAlmacen.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnTipoAlmacen.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo(mnTipoAlmacen.Name); };
                mnTipoAlmacen.CampoCombo.Name = mnTipoAlmacen.Name;
            }
            else mnTipoAlmacen.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipoalmacen"));
        }
        /// <summary>
        /// Same pattern without seeding, for the "tipoenvase" list.
        /// </summary>
        private void cargarTipoEnvase(bool inicial = false)
        {
            if (inicial)
            {
                mnTipoEnvase.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipoenvase"));
                mnTipoEnvase.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnTipoEnvase.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo(mnTipoEnvase.Name); };
                mnTipoEnvase.CampoCombo.Name = mnTipoEnvase.Name;
            }
            else mnTipoEnvase.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipoenvase"));
        }

        /// <summary>
        /// Same pattern without seeding, for the "clipers3"/"perso24" list.
        /// </summary>
        private void cargarFrecuencia(bool inicial = false)
        {
            if (inicial)
            {
                mnFrecuencia.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "clipers3", "perso24"));
                mnFrecuencia.crearContextMenu("Modificar Lista Selección...", new EventHandler(EditarListasCombo));
                mnFrecuencia.CampoCombo.OnAnhadirElementoCombo += (sender, args) => { editarValoresCombo(mnFrecuencia.Name); };
                mnFrecuencia.CampoCombo.Name = mnFrecuencia.Name;
            }
            else mnFrecuencia.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "clipers3", "perso24"));
        }

        /// <summary>
        /// Each child of `panelCamposLibres` must be an `MNCampo` named "mnCampoLibreN". The first
        /// 12 characters are "mnCampoLibre", so "mnCampoLibre3" gives index 3 and list key
        /// "campoLibre3". With `idCombo` null every field is rebound; otherwise only the field with
        /// that index is.
        /// </summary>
        private void cargarCamposLibres(bool inicial = false, int? idCombo = null)
        {
            foreach (Control c in panelCamposLibres.Controls)
            {
                int indice = Convert.ToInt32(((MNCampo)c).Name.Substring(12));
                if ((idCombo != null && idCombo == indice) || (idCombo == null))
                {
                    ((MNCampo)c).CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "clipers3", "campoLibre" + indice));
                    if (inicial)
                    {
                        // The menu edits the list of this field's number; indice is declared in the
                        // loop, so each field keeps its own.
                        ((MNCampo)c).crearContextMenu("Modificar Lista Selección...", (sender, args) => editarValoresCombo("CampoLibre", indice));
                        ((MNCampo)c).CampoCombo.OnAnhadirElementoCombo += (sender, args) =>
                        {
                            // The combo was renamed to its field's name below, so the sender's
                            // name yields the same index; for example, sender "mnCampoLibre5"
                            // edits list "campoLibre5".
                            editarValoresCombo("CampoLibre", Convert.ToInt32(((MNComboBox)sender).Name.Substring(12)));
                        };
                        ((MNCampo)c).CampoCombo.Name = ((MNCampo)c).Name;
                    }
                }
            }
        }

        /// <summary>
        /// The menu item's parent menu knows which control it opened on; if that is not a combo,
        /// nothing happens. Otherwise the combo's name, which is set to its field's name, selects
        /// the list to edit.
        /// </summary>
        private void EditarListasCombo(object sender, EventArgs e)
        {
            if (!(((ContextMenu)((MenuItem)sender).Parent).SourceControl is MNComboBox)) return;
            MNComboBox cb = (MNComboBox)((ContextMenu)((MenuItem)sender).Parent).SourceControl;
            editarValoresCombo(cb.Name);
        }

        /// <summary>
        /// Opens the list editor for the matching table and key, and rebinds that one combo after
        /// the dialog closes, whatever the dialog returns. A name not listed here does nothing. For
        /// "CampoLibre", `idCombo` 2 edits and reloads "campoLibre2" only.
        /// </summary>
        protected void editarValoresCombo(string nombreCombo, int? idCombo = null)
        {
            frmSeleccionarComboValores f;
            switch (nombreCombo)
            {
                case "mnEstado":
                    f = new frmSeleccionarComboValores(_instancia, 0, "clipers3", "perso4");
                    f.ShowDialog();
                    cargarEstados();
                    break;
                case "mnTipoMedicacion":
                    f = new frmSeleccionarComboValores(_instancia, 0, "articulos", "tipomedicacion");
                    f.ShowDialog();
                    cargarTipoMedicacion();
                    break;
                case "mnTipoAlmacen":
                    f = new frmSeleccionarComboValores(_instancia, 0, "articulos", "tipoalmacen");
                    f.ShowDialog();
                    cargarTipoAlmacen();
                    break;
                case "mnTipoEnvase":
                    f = new frmSeleccionarComboValores(_instancia, 0, "articulos", "tipoenvase");
                    f.ShowDialog();
                    cargarTipoEnvase();
                    break;
                case "mnFrecuencia":
                    f = new frmSeleccionarComboValores(_instancia, 0, "clipers3", "perso24");
                    f.ShowDialog();
                    cargarFrecuencia();
                    break;
                case "CampoLibre":
                    f = new frmSeleccionarComboValores(_instancia, 0, "clipers3", "campoLibre" + idCombo);
                    f.ShowDialog();
                    cargarCamposLibres(false, idCombo);
                    break;
            }
        }
        /// <summary>
        /// `txtIniTecleado` passes a typed character on to the picker's search text. On OK with an
        /// article chosen, the fields are filled from that article.
        /// </summary>
        protected void AbrirVentanaMedicacion(string txtIniTecleado = "")
        {
            using (frmSeleccionarArticulos f = new frmSeleccionarArticulos(_instancia, _numEmpresa, "Medicación", operador))
            {
                f.txtIniTecleado = txtIniTecleado;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    Modelo.Entidades.articulos x = f.ArticuloSeleccionado;
                    //Si Se ha cancelado sale
                    if (x != null)
                    {
                        mnMedicacion.Valor = x.descripcion;
                        mnTipoAlmacen.Valor = x.tipoalmacen;
                        mnTipoEnvase.Valor = x.tipoenvase;
                        mnTipoMedicacion.Valor = x.tipomedicacion;
                        // The active ingredient is only replaced when the article has one;
                        // otherwise the earlier value stays.
                        if (x.idpactivos != null)
                            mnPrincipioActivo.Valor = Modelo.Factorias.Servicios.ServicioArticulos.ObtenerPrincipiosActivos(this._instancia, (int)x.idpactivos);
                        
                        // The per-article list is bound before its value is set, so the value can
                        // be matched against the new list items.
                        mnDosis.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "tipodosis" + x.id));
                        mnDosis.Valor = x.tipodosis;
                        mnDondeComprarlo.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(this._instancia, "articulos", "vendidoen" + x.id));
                        mnDondeComprarlo.Valor = x.vendidoen;
                    }
                }
            }
        }

        /// <summary>
        /// Same picker pattern for the active ingredient; the field changes only on OK.
        /// </summary>
        private void AbrirPrincipioActivo(string txtIniTecleado = "")
        {
            using (frmPrincipiosActivos f = new frmPrincipiosActivos(_instancia, this._numEmpresa))
            {
                f.txtIniTecleado = txtIniTecleado;
                if (f.ShowDialog() == DialogResult.OK) mnPrincipioActivo.Valor = f.PActivo;
            }
        }

        /// <summary>
        /// Runs on Load, after `MostrarOcultarCampos` has set the button's visibility. Typing in
        /// the medication field opens the picker only when the button is visible.
        /// </summary>
        private void CargarEventos()
        {
            if (btnMedicacion.Visible)
                mnMedicacion.CampoTexto.KeyPress +=new KeyPressEventHandler(mnMedicacion_KeyPress);
            mnPrincipioActivo.CampoTexto.KeyPress += new KeyPressEventHandler(mnPrincipioActivo_KeyPress);
        }

        /// <summary>
        /// The tab control's registry key is replaced with a form-specific one before its saved
        /// state is read.
        /// </summary>
        private void frmEditarMedicacion_Load(object sender, EventArgs e)
        {
            CargarEventos();

            this.tabPrincipal.ClaveRegistro = "Comun\\frmEditarMedicacion\\tabPrincipal";
            this.tabPrincipal.cargarTabRegistro();

            string resul = Modelo.Configuracion.Registro.leerClave(ClaveRegistro, REGISTRO_PANELCAMPOSLIBRES);
            // With no stored value, the designer layout stays: the panel is shown. A stored
            // "False" hides the panel, swaps the two toggle icons, which sit at the same spot, and
            // shrinks the splitter by the panel height. For example, 309 minus 51 gives 258.
            if (resul != "")
            {
                var visibleCampos = Convert.ToBoolean(resul);
                this.panelCamposLibres.Visible = visibleCampos;
                this.btnDesplegarPanel.Visible = !visibleCampos;
                this.btnOcultarPanel.Visible = visibleCampos;
                this.mnSplitContainer.SplitterDistance -= visibleCampos ? 0 : this.panelCamposLibres.Height;
            }
        }

        /// <summary>
        /// Also wired to `OnAceptar` in the designer; both save and close with OK.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            guardarMedicacion(true);
        }

        /// <summary>
        /// Clears the record so `Medicacion` returns null to the caller. The button's
        /// `DialogResult` of Cancel is the result seen when the dialog closes.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            _objMedicacion = null;
            this.Close();
        }

        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarRejillas();
        }

        private void btnMedicacion_Click(object sender, EventArgs e)
        {
            AbrirVentanaMedicacion();
        }

        private void btnPrincipioActivo_Click(object sender, EventArgs e)
        {
            AbrirPrincipioActivo();
        }

        /// <summary>
        /// A printable key opens the ingredient picker with that character as its first search
        /// text; `Handled` stops the character from also being typed into the field. Control keys
        /// such as Backspace pass through.
        /// </summary>
        private void mnPrincipioActivo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                e.Handled = true;
                AbrirPrincipioActivo(e.KeyChar.ToString());
            }
        }

        /// <summary>
        /// Same behaviour for the medication field, checked again against the button's current
        /// visibility.
        /// </summary>
        private void mnMedicacion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (btnMedicacion.Visible)
            {
                if (!char.IsControl(e.KeyChar))
                {
                    e.Handled = true;
                    AbrirVentanaMedicacion(e.KeyChar.ToString());
                }
            }
        }

        /// <summary>
        /// Opposite of `btnOcultarPanel_Click`: adds the panel height back to the splitter
        /// distance, so both toggles together leave the layout unchanged, and stores the new state.
        /// </summary>
        private void btnDesplegarPanel_Click(object sender, EventArgs e)
        {
            this.panelCamposLibres.Visible = true;
            this.btnDesplegarPanel.Visible = false;
            this.btnOcultarPanel.Visible = true;
            this.mnSplitContainer.SplitterDistance += this.panelCamposLibres.Height;
            GuardarRegistro();
        }

        private void btnOcultarPanel_Click(object sender, EventArgs e)
        {
            this.panelCamposLibres.Visible = false;
            this.btnDesplegarPanel.Visible = true;
            this.btnOcultarPanel.Visible = false;
            this.mnSplitContainer.SplitterDistance -= this.panelCamposLibres.Height;
            GuardarRegistro();
        }

        /// <summary>
        /// Writes the panel's visibility under the form's registry key; nothing is stored when that
        /// key is empty.
        /// </summary>
        public void GuardarRegistro()
        {
            if (!String.IsNullOrEmpty(ClaveRegistro))
            {
                Modelo.Configuracion.Registro.modificarClave(ClaveRegistro, REGISTRO_PANELCAMPOSLIBRES, panelCamposLibres.Visible);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each field's Tag names the column used by `GuardarEtiquetaEtiexcel`, and the Tags "0"
        /// and "1" on `pgNotas` and `pgHistorial` drive `PestañaSeleccionada`. Field names must
        /// stay in step with `editarValoresCombo` and `cargarCamposLibres`.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAceptar = new DaltaVia_WinForms();
            this.mnSplitContainer = new MNSplitContainer();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.btnOcultarPanel = new System.Windows.Forms.PictureBox();
            this.btnDesplegarPanel = new System.Windows.Forms.PictureBox();
            this.mnEstado = new MNCampo();
            this.mnDondeComprarlo = new MNCampo();
            this.mnDosis = new MNCampo();
            this.mnFechaCaducidad = new MNCampo();
            this.mnFechaPrescripcion = new MNCampo();
            this.btnPrincipioActivo = new System.Windows.Forms.PictureBox();
            this.mnPrincipioActivo = new MNCampo();
            this.mnTipoEnvase = new MNCampo();
            this.mnTipoAlmacen = new MNCampo();
            this.mnTipoMedicacion = new MNCampo();
            this.mnFechaVisado = new MNCampo();
            this.mnVisado = new MNCampo();
            this.mnFechaBaja = new MNCampo();
            this.mnFechaAlta = new MNCampo();
            this.btnMedicacion = new System.Windows.Forms.PictureBox();
            this.mnMedicacion = new MNCampo();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.mnMotivo = new MNCampo();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCamposLibres = new MNPanel();
            this.mnCampoLibre6 = new MNCampo();
            this.mnCampoLibre5 = new MNCampo();
            this.mnCampoLibre4 = new MNCampo();
            this.mnCampoLibre3 = new MNCampo();
            this.mnCampoLibre2 = new MNCampo();
            this.mnCampoLibre1 = new MNCampo();
            this.panelFrecuencia = new MNPanel();
            this.mnCena = new MNCampo();
            this.mnNoche = new MNCampo();
            this.mnMerienda = new MNCampo();
            this.mnComida = new MNCampo();
            this.mnDesayuno = new MNCampo();
            this.mnFrecuencia = new MNCampo();
            this.pnlPestañas = new System.Windows.Forms.Panel();
            this.tabPrincipal = new MNTabControl();
            this.pgNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas1 = new RichHtmlEditor();
            this.pgNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas2 = new RichHtmlEditor();
            this.pgNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas3 = new RichHtmlEditor();
            this.pgNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas4 = new RichHtmlEditor();
            this.pgNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas5 = new RichHtmlEditor();
            this.pgNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas6 = new RichHtmlEditor();
            this.pgHistorial = new DevExpress.XtraTab.XtraTabPage();
            this.panelActuacionesClienteTomaMed = new panelActuaciones();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnSplitContainer.Panel1.SuspendLayout();
            this.mnSplitContainer.Panel2.SuspendLayout();
            this.mnSplitContainer.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOcultarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesplegarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrincipioActivo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMedicacion)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelCamposLibres.SuspendLayout();
            this.panelFrecuencia.SuspendLayout();
            this.pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.pgNotas.SuspendLayout();
            this.pgNotas2.SuspendLayout();
            this.pgNotas3.SuspendLayout();
            this.pgNotas4.SuspendLayout();
            this.pgNotas5.SuspendLayout();
            this.pgNotas6.SuspendLayout();
            this.pgHistorial.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(352, 0);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.MinimumSize = new System.Drawing.Size(0, 45);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 45);
            this.btnAceptar.TabIndex = 15;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // mnSplitContainer
            // 
            this.mnSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnSplitContainer.ClaveRegistro = null;
            this.mnSplitContainer.Location = new System.Drawing.Point(12, 12);
            this.mnSplitContainer.Name = "mnSplitContainer";
            this.mnSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mnSplitContainer.Panel1.Controls.Add(this.pnlContenido);
            this.mnSplitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitContainer.Panel2.Controls.Add(this.pnlPestañas);
            this.mnSplitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitContainer.PosicionPanel2 = MNSplitContainer.EPosicionPanel2.Abajo;
            this.mnSplitContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mnSplitContainer.Size = new System.Drawing.Size(890, 593);
            this.mnSplitContainer.SplitterDistance = 309;
            this.mnSplitContainer.TabIndex = 35;
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.btnOcultarPanel);
            this.pnlContenido.Controls.Add(this.btnDesplegarPanel);
            this.pnlContenido.Controls.Add(this.mnEstado);
            this.pnlContenido.Controls.Add(this.mnDondeComprarlo);
            this.pnlContenido.Controls.Add(this.mnDosis);
            this.pnlContenido.Controls.Add(this.mnFechaCaducidad);
            this.pnlContenido.Controls.Add(this.mnFechaPrescripcion);
            this.pnlContenido.Controls.Add(this.btnPrincipioActivo);
            this.pnlContenido.Controls.Add(this.mnPrincipioActivo);
            this.pnlContenido.Controls.Add(this.mnTipoEnvase);
            this.pnlContenido.Controls.Add(this.mnTipoAlmacen);
            this.pnlContenido.Controls.Add(this.mnTipoMedicacion);
            this.pnlContenido.Controls.Add(this.mnFechaVisado);
            this.pnlContenido.Controls.Add(this.mnVisado);
            this.pnlContenido.Controls.Add(this.mnFechaBaja);
            this.pnlContenido.Controls.Add(this.mnFechaAlta);
            this.pnlContenido.Controls.Add(this.btnMedicacion);
            this.pnlContenido.Controls.Add(this.mnMedicacion);
            this.pnlContenido.Controls.Add(this.lblTitulo);
            this.pnlContenido.Controls.Add(this.mnMotivo);
            this.pnlContenido.Controls.Add(this.flowLayoutPanel1);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(890, 309);
            this.pnlContenido.TabIndex = 38;
            // 
            // btnOcultarPanel
            // 
            this.btnOcultarPanel.BackColor = System.Drawing.Color.LightGray;
            this.btnOcultarPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOcultarPanel.Image = global::Comun.Properties.Resources.menos_claro;
            this.btnOcultarPanel.Location = new System.Drawing.Point(858, 159);
            this.btnOcultarPanel.Name = "btnOcultarPanel";
            this.btnOcultarPanel.Padding = new System.Windows.Forms.Padding(1);
            this.btnOcultarPanel.Size = new System.Drawing.Size(24, 24);
            this.btnOcultarPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnOcultarPanel.TabIndex = 54;
            this.btnOcultarPanel.TabStop = false;
            this.btnOcultarPanel.Click += new System.EventHandler(this.btnOcultarPanel_Click);
            // 
            // btnDesplegarPanel
            // 
            this.btnDesplegarPanel.BackColor = System.Drawing.Color.LightGray;
            this.btnDesplegarPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDesplegarPanel.Image = global::Comun.Properties.Resources.mas_claro;
            this.btnDesplegarPanel.Location = new System.Drawing.Point(858, 159);
            this.btnDesplegarPanel.Name = "btnDesplegarPanel";
            this.btnDesplegarPanel.Padding = new System.Windows.Forms.Padding(1);
            this.btnDesplegarPanel.Size = new System.Drawing.Size(24, 24);
            this.btnDesplegarPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnDesplegarPanel.TabIndex = 53;
            this.btnDesplegarPanel.TabStop = false;
            this.btnDesplegarPanel.Click += new System.EventHandler(this.btnDesplegarPanel_Click);
            // 
            // mnEstado
            // 
            this.mnEstado.AutoHideBorder = false;
            this.mnEstado.BackColor = System.Drawing.SystemColors.Window;
            this.mnEstado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnEstado.ColumnasQueOcupa = 2;
            this.mnEstado.Etiqueta = "Estado";
            this.mnEstado.FilasQueOcupa = 0;
            this.mnEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstado.Location = new System.Drawing.Point(440, 40);
            this.mnEstado.MaxLength = 0;
            this.mnEstado.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnEstado.Name = "mnEstado";
            this.mnEstado.Size = new System.Drawing.Size(130, 46);
            this.mnEstado.SoloLectura = false;
            this.mnEstado.TabIndex = 3;
            this.mnEstado.Tag = "perso4";
            this.mnEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnEstado.Valor = "";
            // 
            // mnDondeComprarlo
            // 
            this.mnDondeComprarlo.AutoHideBorder = false;
            this.mnDondeComprarlo.BackColor = System.Drawing.SystemColors.Window;
            this.mnDondeComprarlo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnDondeComprarlo.ColumnasQueOcupa = 0;
            this.mnDondeComprarlo.Etiqueta = "Dónde Comprarlo";
            this.mnDondeComprarlo.FilasQueOcupa = 0;
            this.mnDondeComprarlo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDondeComprarlo.Location = new System.Drawing.Point(578, 140);
            this.mnDondeComprarlo.MaxLength = 0;
            this.mnDondeComprarlo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDondeComprarlo.Name = "mnDondeComprarlo";
            this.mnDondeComprarlo.Size = new System.Drawing.Size(134, 46);
            this.mnDondeComprarlo.SoloLectura = false;
            this.mnDondeComprarlo.TabIndex = 15;
            this.mnDondeComprarlo.Tag = "perso26";
            this.mnDondeComprarlo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnDondeComprarlo.Valor = "";
            // 
            // mnDosis
            // 
            this.mnDosis.AutoHideBorder = false;
            this.mnDosis.BackColor = System.Drawing.SystemColors.Window;
            this.mnDosis.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnDosis.ColumnasQueOcupa = 0;
            this.mnDosis.Etiqueta = "Dosis";
            this.mnDosis.FilasQueOcupa = 0;
            this.mnDosis.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDosis.Location = new System.Drawing.Point(718, 140);
            this.mnDosis.MaxLength = 0;
            this.mnDosis.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDosis.Name = "mnDosis";
            this.mnDosis.Size = new System.Drawing.Size(134, 46);
            this.mnDosis.SoloLectura = false;
            this.mnDosis.TabIndex = 16;
            this.mnDosis.Tag = "perso25";
            this.mnDosis.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnDosis.Valor = "";
            // 
            // mnFechaCaducidad
            // 
            this.mnFechaCaducidad.AutoHideBorder = false;
            this.mnFechaCaducidad.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaCaducidad.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaCaducidad.ColumnasQueOcupa = 1;
            this.mnFechaCaducidad.Etiqueta = "Fecha Caducidad";
            this.mnFechaCaducidad.FilasQueOcupa = 0;
            this.mnFechaCaducidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaCaducidad.Location = new System.Drawing.Point(718, 92);
            this.mnFechaCaducidad.MaxLength = 0;
            this.mnFechaCaducidad.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaCaducidad.Name = "mnFechaCaducidad";
            this.mnFechaCaducidad.Size = new System.Drawing.Size(134, 46);
            this.mnFechaCaducidad.SoloLectura = false;
            this.mnFechaCaducidad.TabIndex = 10;
            this.mnFechaCaducidad.Tag = "persofecha6";
            this.mnFechaCaducidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaCaducidad.Valor = null;
            // 
            // mnFechaPrescripcion
            // 
            this.mnFechaPrescripcion.AutoHideBorder = false;
            this.mnFechaPrescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaPrescripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaPrescripcion.ColumnasQueOcupa = 1;
            this.mnFechaPrescripcion.Etiqueta = "Fecha Prescripción";
            this.mnFechaPrescripcion.FilasQueOcupa = 0;
            this.mnFechaPrescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaPrescripcion.Location = new System.Drawing.Point(578, 92);
            this.mnFechaPrescripcion.MaxLength = 0;
            this.mnFechaPrescripcion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaPrescripcion.Name = "mnFechaPrescripcion";
            this.mnFechaPrescripcion.Size = new System.Drawing.Size(134, 46);
            this.mnFechaPrescripcion.SoloLectura = false;
            this.mnFechaPrescripcion.TabIndex = 9;
            this.mnFechaPrescripcion.Tag = "persofecha5";
            this.mnFechaPrescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaPrescripcion.Valor = null;
            // 
            // btnPrincipioActivo
            // 
            this.btnPrincipioActivo.BackColor = System.Drawing.Color.White;
            this.btnPrincipioActivo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrincipioActivo.Image = global::Comun.Properties.Resources.opciones;
            this.btnPrincipioActivo.InitialImage = global::Comun.Properties.Resources.opciones;
            this.btnPrincipioActivo.Location = new System.Drawing.Point(270, 159);
            this.btnPrincipioActivo.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.btnPrincipioActivo.Name = "btnPrincipioActivo";
            this.btnPrincipioActivo.Size = new System.Drawing.Size(24, 25);
            this.btnPrincipioActivo.TabIndex = 51;
            this.btnPrincipioActivo.TabStop = false;
            this.btnPrincipioActivo.Click += new System.EventHandler(this.btnPrincipioActivo_Click);
            // 
            // mnPrincipioActivo
            // 
            this.mnPrincipioActivo.AutoHideBorder = false;
            this.mnPrincipioActivo.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrincipioActivo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnPrincipioActivo.ColumnasQueOcupa = 0;
            this.mnPrincipioActivo.Etiqueta = "Principio Activo";
            this.mnPrincipioActivo.FilasQueOcupa = 0;
            this.mnPrincipioActivo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrincipioActivo.Location = new System.Drawing.Point(15, 141);
            this.mnPrincipioActivo.MaxLength = 0;
            this.mnPrincipioActivo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPrincipioActivo.Name = "mnPrincipioActivo";
            this.mnPrincipioActivo.Size = new System.Drawing.Size(252, 46);
            this.mnPrincipioActivo.SoloLectura = false;
            this.mnPrincipioActivo.TabIndex = 11;
            this.mnPrincipioActivo.Tag = "perso23";
            this.mnPrincipioActivo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPrincipioActivo.Valor = "";
            // 
            // mnTipoEnvase
            // 
            this.mnTipoEnvase.AutoHideBorder = false;
            this.mnTipoEnvase.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoEnvase.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTipoEnvase.ColumnasQueOcupa = 0;
            this.mnTipoEnvase.Etiqueta = "Tipo de Envase";
            this.mnTipoEnvase.FilasQueOcupa = 0;
            this.mnTipoEnvase.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoEnvase.Location = new System.Drawing.Point(440, 141);
            this.mnTipoEnvase.MaxLength = 0;
            this.mnTipoEnvase.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTipoEnvase.Name = "mnTipoEnvase";
            this.mnTipoEnvase.Size = new System.Drawing.Size(134, 46);
            this.mnTipoEnvase.SoloLectura = false;
            this.mnTipoEnvase.TabIndex = 14;
            this.mnTipoEnvase.Tag = "perso22";
            this.mnTipoEnvase.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoEnvase.Valor = "";
            // 
            // mnTipoAlmacen
            // 
            this.mnTipoAlmacen.AutoHideBorder = false;
            this.mnTipoAlmacen.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoAlmacen.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTipoAlmacen.ColumnasQueOcupa = 0;
            this.mnTipoAlmacen.Etiqueta = "Tipo de Almacén";
            this.mnTipoAlmacen.FilasQueOcupa = 0;
            this.mnTipoAlmacen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoAlmacen.Location = new System.Drawing.Point(299, 141);
            this.mnTipoAlmacen.MaxLength = 0;
            this.mnTipoAlmacen.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTipoAlmacen.Name = "mnTipoAlmacen";
            this.mnTipoAlmacen.Size = new System.Drawing.Size(134, 46);
            this.mnTipoAlmacen.SoloLectura = false;
            this.mnTipoAlmacen.TabIndex = 13;
            this.mnTipoAlmacen.Tag = "perso21";
            this.mnTipoAlmacen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoAlmacen.Valor = "";
            // 
            // mnTipoMedicacion
            // 
            this.mnTipoMedicacion.AutoHideBorder = false;
            this.mnTipoMedicacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoMedicacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTipoMedicacion.ColumnasQueOcupa = 0;
            this.mnTipoMedicacion.Etiqueta = "Tipo de Medicación";
            this.mnTipoMedicacion.FilasQueOcupa = 0;
            this.mnTipoMedicacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoMedicacion.Location = new System.Drawing.Point(299, 40);
            this.mnTipoMedicacion.MaxLength = 0;
            this.mnTipoMedicacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTipoMedicacion.Name = "mnTipoMedicacion";
            this.mnTipoMedicacion.Size = new System.Drawing.Size(134, 46);
            this.mnTipoMedicacion.SoloLectura = false;
            this.mnTipoMedicacion.TabIndex = 2;
            this.mnTipoMedicacion.Tag = "perso1";
            this.mnTipoMedicacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoMedicacion.Valor = "";
            // 
            // mnFechaVisado
            // 
            this.mnFechaVisado.AutoHideBorder = false;
            this.mnFechaVisado.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaVisado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaVisado.ColumnasQueOcupa = 1;
            this.mnFechaVisado.Etiqueta = "Fecha Visado";
            this.mnFechaVisado.FilasQueOcupa = 0;
            this.mnFechaVisado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaVisado.Location = new System.Drawing.Point(440, 91);
            this.mnFechaVisado.MaxLength = 0;
            this.mnFechaVisado.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaVisado.Name = "mnFechaVisado";
            this.mnFechaVisado.Size = new System.Drawing.Size(134, 46);
            this.mnFechaVisado.SoloLectura = false;
            this.mnFechaVisado.TabIndex = 8;
            this.mnFechaVisado.Tag = "persofecha4";
            this.mnFechaVisado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaVisado.Valor = null;
            // 
            // mnVisado
            // 
            this.mnVisado.AutoHideBorder = false;
            this.mnVisado.BackColor = System.Drawing.SystemColors.Window;
            this.mnVisado.CambiarUbicacionEtiqueta = true;
            this.mnVisado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnVisado.ColumnasQueOcupa = 0;
            this.mnVisado.Etiqueta = "Visado";
            this.mnVisado.FilasQueOcupa = 0;
            this.mnVisado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnVisado.LeftLabel = 20;
            this.mnVisado.Location = new System.Drawing.Point(365, 91);
            this.mnVisado.MaxLength = 0;
            this.mnVisado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnVisado.Name = "mnVisado";
            this.mnVisado.Size = new System.Drawing.Size(102, 46);
            this.mnVisado.SoloLectura = false;
            this.mnVisado.TabIndex = 7;
            this.mnVisado.Tag = "persologic7";
            this.mnVisado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnVisado.TopLabel = 20;
            this.mnVisado.Valor = false;
            // 
            // mnFechaBaja
            // 
            this.mnFechaBaja.AutoHideBorder = false;
            this.mnFechaBaja.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaBaja.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaBaja.ColumnasQueOcupa = 1;
            this.mnFechaBaja.Etiqueta = "Fecha Baja";
            this.mnFechaBaja.FilasQueOcupa = 0;
            this.mnFechaBaja.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaBaja.Location = new System.Drawing.Point(718, 41);
            this.mnFechaBaja.MaxLength = 0;
            this.mnFechaBaja.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaBaja.Name = "mnFechaBaja";
            this.mnFechaBaja.Size = new System.Drawing.Size(134, 46);
            this.mnFechaBaja.SoloLectura = false;
            this.mnFechaBaja.TabIndex = 5;
            this.mnFechaBaja.Tag = "persofecha2";
            this.mnFechaBaja.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaBaja.Valor = null;
            // 
            // mnFechaAlta
            // 
            this.mnFechaAlta.AutoHideBorder = false;
            this.mnFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaAlta.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaAlta.ColumnasQueOcupa = 1;
            this.mnFechaAlta.Etiqueta = "Fecha Alta";
            this.mnFechaAlta.FilasQueOcupa = 0;
            this.mnFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaAlta.Location = new System.Drawing.Point(578, 41);
            this.mnFechaAlta.MaxLength = 0;
            this.mnFechaAlta.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaAlta.Name = "mnFechaAlta";
            this.mnFechaAlta.Size = new System.Drawing.Size(134, 46);
            this.mnFechaAlta.SoloLectura = false;
            this.mnFechaAlta.TabIndex = 4;
            this.mnFechaAlta.Tag = "persofecha1";
            this.mnFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaAlta.Valor = null;
            // 
            // btnMedicacion
            // 
            this.btnMedicacion.BackColor = System.Drawing.Color.White;
            this.btnMedicacion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMedicacion.Image = global::Comun.Properties.Resources.opciones;
            this.btnMedicacion.InitialImage = global::Comun.Properties.Resources.opciones;
            this.btnMedicacion.Location = new System.Drawing.Point(270, 57);
            this.btnMedicacion.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.btnMedicacion.Name = "btnMedicacion";
            this.btnMedicacion.Size = new System.Drawing.Size(24, 25);
            this.btnMedicacion.TabIndex = 1;
            this.btnMedicacion.TabStop = false;
            this.btnMedicacion.Click += new System.EventHandler(this.btnMedicacion_Click);
            // 
            // mnMedicacion
            // 
            this.mnMedicacion.AutoHideBorder = false;
            this.mnMedicacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnMedicacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnMedicacion.ColumnasQueOcupa = 2;
            this.mnMedicacion.Etiqueta = "Medicación";
            this.mnMedicacion.FilasQueOcupa = 0;
            this.mnMedicacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMedicacion.Location = new System.Drawing.Point(15, 40);
            this.mnMedicacion.MaxLength = 0;
            this.mnMedicacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnMedicacion.Name = "mnMedicacion";
            this.mnMedicacion.Size = new System.Drawing.Size(252, 46);
            this.mnMedicacion.SoloLectura = false;
            this.mnMedicacion.TabIndex = 1;
            this.mnMedicacion.Tag = "perso2";
            this.mnMedicacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnMedicacion.Valor = "";
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblTitulo.Location = new System.Drawing.Point(11, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new System.Drawing.Size(103, 20);
            this.lblTitulo.TabIndex = 41;
            this.lblTitulo.Text = "Medicación";
            // 
            // mnMotivo
            // 
            this.mnMotivo.AutoHideBorder = false;
            this.mnMotivo.BackColor = System.Drawing.SystemColors.Window;
            this.mnMotivo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnMotivo.ColumnasQueOcupa = 0;
            this.mnMotivo.Etiqueta = "Motivo";
            this.mnMotivo.FilasQueOcupa = 0;
            this.mnMotivo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMotivo.Location = new System.Drawing.Point(15, 91);
            this.mnMotivo.MaxLength = 0;
            this.mnMotivo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnMotivo.Name = "mnMotivo";
            this.mnMotivo.Size = new System.Drawing.Size(344, 46);
            this.mnMotivo.SoloLectura = false;
            this.mnMotivo.TabIndex = 6;
            this.mnMotivo.Tag = "perso3";
            this.mnMotivo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnMotivo.Valor = "";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.panelCamposLibres);
            this.flowLayoutPanel1.Controls.Add(this.panelFrecuencia);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(5, 188);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(874, 117);
            this.flowLayoutPanel1.TabIndex = 57;
            // 
            // panelCamposLibres
            // 
            this.panelCamposLibres.BorderColor = System.Drawing.Color.Transparent;
            this.panelCamposLibres.Controls.Add(this.mnCampoLibre6);
            this.panelCamposLibres.Controls.Add(this.mnCampoLibre5);
            this.panelCamposLibres.Controls.Add(this.mnCampoLibre4);
            this.panelCamposLibres.Controls.Add(this.mnCampoLibre3);
            this.panelCamposLibres.Controls.Add(this.mnCampoLibre2);
            this.panelCamposLibres.Controls.Add(this.mnCampoLibre1);
            this.panelCamposLibres.Location = new System.Drawing.Point(3, 3);
            this.panelCamposLibres.Name = "panelCamposLibres";
            this.panelCamposLibres.Size = new System.Drawing.Size(868, 51);
            this.panelCamposLibres.TabIndex = 59;
            // 
            // mnCampoLibre6
            // 
            this.mnCampoLibre6.AutoHideBorder = false;
            this.mnCampoLibre6.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoLibre6.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoLibre6.ColumnasQueOcupa = 0;
            this.mnCampoLibre6.Etiqueta = "Campo Libre";
            this.mnCampoLibre6.FilasQueOcupa = 0;
            this.mnCampoLibre6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoLibre6.Location = new System.Drawing.Point(712, 0);
            this.mnCampoLibre6.MaxLength = 0;
            this.mnCampoLibre6.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCampoLibre6.Name = "mnCampoLibre6";
            this.mnCampoLibre6.Size = new System.Drawing.Size(134, 46);
            this.mnCampoLibre6.SoloLectura = false;
            this.mnCampoLibre6.TabIndex = 25;
            this.mnCampoLibre6.Tag = "perso15";
            this.mnCampoLibre6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoLibre6.Valor = "";
            // 
            // mnCampoLibre5
            // 
            this.mnCampoLibre5.AutoHideBorder = false;
            this.mnCampoLibre5.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoLibre5.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoLibre5.ColumnasQueOcupa = 0;
            this.mnCampoLibre5.Etiqueta = "Campo Libre";
            this.mnCampoLibre5.FilasQueOcupa = 0;
            this.mnCampoLibre5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoLibre5.Location = new System.Drawing.Point(573, 0);
            this.mnCampoLibre5.MaxLength = 0;
            this.mnCampoLibre5.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCampoLibre5.Name = "mnCampoLibre5";
            this.mnCampoLibre5.Size = new System.Drawing.Size(134, 46);
            this.mnCampoLibre5.SoloLectura = false;
            this.mnCampoLibre5.TabIndex = 24;
            this.mnCampoLibre5.Tag = "perso14";
            this.mnCampoLibre5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoLibre5.Valor = "";
            // 
            // mnCampoLibre4
            // 
            this.mnCampoLibre4.AutoHideBorder = false;
            this.mnCampoLibre4.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoLibre4.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoLibre4.ColumnasQueOcupa = 0;
            this.mnCampoLibre4.Etiqueta = "Campo Libre";
            this.mnCampoLibre4.FilasQueOcupa = 0;
            this.mnCampoLibre4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoLibre4.Location = new System.Drawing.Point(433, 0);
            this.mnCampoLibre4.MaxLength = 0;
            this.mnCampoLibre4.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCampoLibre4.Name = "mnCampoLibre4";
            this.mnCampoLibre4.Size = new System.Drawing.Size(134, 46);
            this.mnCampoLibre4.SoloLectura = false;
            this.mnCampoLibre4.TabIndex = 23;
            this.mnCampoLibre4.Tag = "perso13";
            this.mnCampoLibre4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoLibre4.Valor = "";
            // 
            // mnCampoLibre3
            // 
            this.mnCampoLibre3.AutoHideBorder = false;
            this.mnCampoLibre3.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoLibre3.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoLibre3.ColumnasQueOcupa = 0;
            this.mnCampoLibre3.Etiqueta = "Campo Libre";
            this.mnCampoLibre3.FilasQueOcupa = 0;
            this.mnCampoLibre3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoLibre3.Location = new System.Drawing.Point(293, 0);
            this.mnCampoLibre3.MaxLength = 0;
            this.mnCampoLibre3.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCampoLibre3.Name = "mnCampoLibre3";
            this.mnCampoLibre3.Size = new System.Drawing.Size(134, 46);
            this.mnCampoLibre3.SoloLectura = false;
            this.mnCampoLibre3.TabIndex = 22;
            this.mnCampoLibre3.Tag = "perso12";
            this.mnCampoLibre3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoLibre3.Valor = "";
            // 
            // mnCampoLibre2
            // 
            this.mnCampoLibre2.AutoHideBorder = false;
            this.mnCampoLibre2.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoLibre2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoLibre2.ColumnasQueOcupa = 0;
            this.mnCampoLibre2.Etiqueta = "Campo Libre";
            this.mnCampoLibre2.FilasQueOcupa = 0;
            this.mnCampoLibre2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoLibre2.Location = new System.Drawing.Point(149, 1);
            this.mnCampoLibre2.MaxLength = 0;
            this.mnCampoLibre2.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCampoLibre2.Name = "mnCampoLibre2";
            this.mnCampoLibre2.Size = new System.Drawing.Size(134, 46);
            this.mnCampoLibre2.SoloLectura = false;
            this.mnCampoLibre2.TabIndex = 21;
            this.mnCampoLibre2.Tag = "perso11";
            this.mnCampoLibre2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoLibre2.Valor = "";
            // 
            // mnCampoLibre1
            // 
            this.mnCampoLibre1.AutoHideBorder = false;
            this.mnCampoLibre1.BackColor = System.Drawing.SystemColors.Window;
            this.mnCampoLibre1.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCampoLibre1.ColumnasQueOcupa = 0;
            this.mnCampoLibre1.Etiqueta = "Campo Libre";
            this.mnCampoLibre1.FilasQueOcupa = 0;
            this.mnCampoLibre1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCampoLibre1.Location = new System.Drawing.Point(6, 2);
            this.mnCampoLibre1.MaxLength = 0;
            this.mnCampoLibre1.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCampoLibre1.Name = "mnCampoLibre1";
            this.mnCampoLibre1.Size = new System.Drawing.Size(134, 46);
            this.mnCampoLibre1.SoloLectura = false;
            this.mnCampoLibre1.TabIndex = 20;
            this.mnCampoLibre1.Tag = "perso8";
            this.mnCampoLibre1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCampoLibre1.Valor = "";
            // 
            // panelFrecuencia
            // 
            this.panelFrecuencia.BackColor = System.Drawing.Color.White;
            this.panelFrecuencia.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrecuencia.Controls.Add(this.mnCena);
            this.panelFrecuencia.Controls.Add(this.mnNoche);
            this.panelFrecuencia.Controls.Add(this.mnMerienda);
            this.panelFrecuencia.Controls.Add(this.mnComida);
            this.panelFrecuencia.Controls.Add(this.mnDesayuno);
            this.panelFrecuencia.Controls.Add(this.mnFrecuencia);
            this.panelFrecuencia.Location = new System.Drawing.Point(3, 60);
            this.panelFrecuencia.Name = "panelFrecuencia";
            this.panelFrecuencia.Size = new System.Drawing.Size(868, 54);
            this.panelFrecuencia.TabIndex = 60;
            // 
            // mnCena
            // 
            this.mnCena.AutoHideBorder = false;
            this.mnCena.BackColor = System.Drawing.SystemColors.Window;
            this.mnCena.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCena.ColumnasQueOcupa = 0;
            this.mnCena.Etiqueta = "Cena";
            this.mnCena.FilasQueOcupa = 0;
            this.mnCena.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCena.Location = new System.Drawing.Point(712, 4);
            this.mnCena.MaxLength = 0;
            this.mnCena.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCena.Name = "mnCena";
            this.mnCena.Size = new System.Drawing.Size(132, 46);
            this.mnCena.SoloLectura = false;
            this.mnCena.TabIndex = 35;
            this.mnCena.Tag = "perso7";
            this.mnCena.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCena.Valor = "";
            // 
            // mnNoche
            // 
            this.mnNoche.AutoHideBorder = false;
            this.mnNoche.BackColor = System.Drawing.SystemColors.Window;
            this.mnNoche.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNoche.ColumnasQueOcupa = 0;
            this.mnNoche.Etiqueta = "Noche";
            this.mnNoche.FilasQueOcupa = 0;
            this.mnNoche.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNoche.Location = new System.Drawing.Point(573, 4);
            this.mnNoche.MaxLength = 0;
            this.mnNoche.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNoche.Name = "mnNoche";
            this.mnNoche.Size = new System.Drawing.Size(132, 46);
            this.mnNoche.SoloLectura = false;
            this.mnNoche.TabIndex = 34;
            this.mnNoche.Tag = "perso10";
            this.mnNoche.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNoche.Valor = "";
            // 
            // mnMerienda
            // 
            this.mnMerienda.AutoHideBorder = false;
            this.mnMerienda.BackColor = System.Drawing.SystemColors.Window;
            this.mnMerienda.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnMerienda.ColumnasQueOcupa = 0;
            this.mnMerienda.Etiqueta = "Merienda";
            this.mnMerienda.FilasQueOcupa = 0;
            this.mnMerienda.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMerienda.Location = new System.Drawing.Point(434, 4);
            this.mnMerienda.MaxLength = 0;
            this.mnMerienda.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnMerienda.Name = "mnMerienda";
            this.mnMerienda.Size = new System.Drawing.Size(132, 46);
            this.mnMerienda.SoloLectura = false;
            this.mnMerienda.TabIndex = 33;
            this.mnMerienda.Tag = "perso6";
            this.mnMerienda.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnMerienda.Valor = "";
            // 
            // mnComida
            // 
            this.mnComida.AutoHideBorder = false;
            this.mnComida.BackColor = System.Drawing.SystemColors.Window;
            this.mnComida.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnComida.ColumnasQueOcupa = 0;
            this.mnComida.Etiqueta = "Comida";
            this.mnComida.FilasQueOcupa = 0;
            this.mnComida.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnComida.Location = new System.Drawing.Point(293, 4);
            this.mnComida.MaxLength = 0;
            this.mnComida.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnComida.Name = "mnComida";
            this.mnComida.Size = new System.Drawing.Size(132, 46);
            this.mnComida.SoloLectura = false;
            this.mnComida.TabIndex = 32;
            this.mnComida.Tag = "perso9";
            this.mnComida.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnComida.Valor = "";
            // 
            // mnDesayuno
            // 
            this.mnDesayuno.AutoHideBorder = false;
            this.mnDesayuno.BackColor = System.Drawing.SystemColors.Window;
            this.mnDesayuno.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnDesayuno.ColumnasQueOcupa = 0;
            this.mnDesayuno.Etiqueta = "Desayuno";
            this.mnDesayuno.FilasQueOcupa = 0;
            this.mnDesayuno.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDesayuno.Location = new System.Drawing.Point(152, 4);
            this.mnDesayuno.MaxLength = 0;
            this.mnDesayuno.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDesayuno.Name = "mnDesayuno";
            this.mnDesayuno.Size = new System.Drawing.Size(132, 46);
            this.mnDesayuno.SoloLectura = false;
            this.mnDesayuno.TabIndex = 31;
            this.mnDesayuno.Tag = "perso5";
            this.mnDesayuno.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDesayuno.Valor = "";
            // 
            // mnFrecuencia
            // 
            this.mnFrecuencia.AutoHideBorder = false;
            this.mnFrecuencia.BackColor = System.Drawing.SystemColors.Window;
            this.mnFrecuencia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFrecuencia.ColumnasQueOcupa = 0;
            this.mnFrecuencia.Etiqueta = "Frecuencia";
            this.mnFrecuencia.FilasQueOcupa = 0;
            this.mnFrecuencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFrecuencia.Location = new System.Drawing.Point(7, 4);
            this.mnFrecuencia.MaxLength = 0;
            this.mnFrecuencia.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFrecuencia.Name = "mnFrecuencia";
            this.mnFrecuencia.Size = new System.Drawing.Size(132, 46);
            this.mnFrecuencia.SoloLectura = false;
            this.mnFrecuencia.TabIndex = 30;
            this.mnFrecuencia.Tag = "perso24";
            this.mnFrecuencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnFrecuencia.Valor = "";
            // 
            // pnlPestañas
            // 
            this.pnlPestañas.Controls.Add(this.tabPrincipal);
            this.pnlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañas.Name = "pnlPestañas";
            this.pnlPestañas.Size = new System.Drawing.Size(890, 280);
            this.pnlPestañas.TabIndex = 21;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.Header.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.AppearancePage.Header.Options.UseBackColor = true;
            this.tabPrincipal.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\Form\\tabMedicacion";
            this.tabPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.pgNotas;
            this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPrincipal.Size = new System.Drawing.Size(890, 280);
            this.tabPrincipal.TabIndex = 0;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pgNotas,
            this.pgNotas2,
            this.pgNotas3,
            this.pgNotas4,
            this.pgNotas5,
            this.pgNotas6,
            this.pgHistorial});
            this.tabPrincipal.Tag = "1";
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            // 
            // pgNotas
            // 
            this.pgNotas.Controls.Add(this.txtNotas1);
            this.pgNotas.Name = "pgNotas";
            this.pgNotas.Size = new System.Drawing.Size(884, 241);
            this.pgNotas.Tag = "0";
            this.pgNotas.Text = "Notas";
            // 
            // txtNotas1
            // 
            this.txtNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas1.estilo = RichHtmlEditor.Estilo.Normal;
            this.txtNotas1.INDENT = 10;
            this.txtNotas1.Location = new System.Drawing.Point(0, 0);
            this.txtNotas1.Name = "txtNotas1";
            this.txtNotas1.Size = new System.Drawing.Size(884, 241);
            this.txtNotas1.TabIndex = 48;
            this.txtNotas1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas1.TextoPlano = "";
            this.txtNotas1.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgNotas2
            // 
            this.pgNotas2.Controls.Add(this.txtNotas2);
            this.pgNotas2.Name = "pgNotas2";
            this.pgNotas2.Size = new System.Drawing.Size(884, 241);
            this.pgNotas2.Text = "Notas 2";
            // 
            // txtNotas2
            // 
            this.txtNotas2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas2.estilo = RichHtmlEditor.Estilo.Normal;
            this.txtNotas2.INDENT = 10;
            this.txtNotas2.Location = new System.Drawing.Point(0, 0);
            this.txtNotas2.Name = "txtNotas2";
            this.txtNotas2.Size = new System.Drawing.Size(884, 241);
            this.txtNotas2.TabIndex = 49;
            this.txtNotas2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas2.TextoPlano = "";
            this.txtNotas2.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgNotas3
            // 
            this.pgNotas3.Controls.Add(this.txtNotas3);
            this.pgNotas3.Name = "pgNotas3";
            this.pgNotas3.Size = new System.Drawing.Size(884, 241);
            this.pgNotas3.Text = "Notas 3";
            // 
            // txtNotas3
            // 
            this.txtNotas3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas3.estilo = RichHtmlEditor.Estilo.Normal;
            this.txtNotas3.INDENT = 10;
            this.txtNotas3.Location = new System.Drawing.Point(0, 0);
            this.txtNotas3.Name = "txtNotas3";
            this.txtNotas3.Size = new System.Drawing.Size(884, 241);
            this.txtNotas3.TabIndex = 49;
            this.txtNotas3.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas3.TextoPlano = "";
            this.txtNotas3.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgNotas4
            // 
            this.pgNotas4.Controls.Add(this.txtNotas4);
            this.pgNotas4.Name = "pgNotas4";
            this.pgNotas4.Size = new System.Drawing.Size(884, 241);
            this.pgNotas4.Text = "Notas 4";
            // 
            // txtNotas4
            // 
            this.txtNotas4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas4.estilo = RichHtmlEditor.Estilo.Normal;
            this.txtNotas4.INDENT = 10;
            this.txtNotas4.Location = new System.Drawing.Point(0, 0);
            this.txtNotas4.Name = "txtNotas4";
            this.txtNotas4.Size = new System.Drawing.Size(884, 241);
            this.txtNotas4.TabIndex = 49;
            this.txtNotas4.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas4.TextoPlano = "";
            this.txtNotas4.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgNotas5
            // 
            this.pgNotas5.Controls.Add(this.txtNotas5);
            this.pgNotas5.Name = "pgNotas5";
            this.pgNotas5.Size = new System.Drawing.Size(884, 241);
            this.pgNotas5.Text = "Notas 5";
            // 
            // txtNotas5
            // 
            this.txtNotas5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas5.estilo = RichHtmlEditor.Estilo.Normal;
            this.txtNotas5.INDENT = 10;
            this.txtNotas5.Location = new System.Drawing.Point(0, 0);
            this.txtNotas5.Name = "txtNotas5";
            this.txtNotas5.Size = new System.Drawing.Size(884, 241);
            this.txtNotas5.TabIndex = 49;
            this.txtNotas5.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas5.TextoPlano = "";
            this.txtNotas5.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgNotas6
            // 
            this.pgNotas6.Controls.Add(this.txtNotas6);
            this.pgNotas6.Name = "pgNotas6";
            this.pgNotas6.Size = new System.Drawing.Size(884, 241);
            this.pgNotas6.Text = "Notas 6";
            // 
            // txtNotas6
            // 
            this.txtNotas6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas6.estilo = RichHtmlEditor.Estilo.Normal;
            this.txtNotas6.INDENT = 10;
            this.txtNotas6.Location = new System.Drawing.Point(0, 0);
            this.txtNotas6.Name = "txtNotas6";
            this.txtNotas6.Size = new System.Drawing.Size(884, 241);
            this.txtNotas6.TabIndex = 49;
            this.txtNotas6.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas6.TextoPlano = "";
            this.txtNotas6.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pgHistorial
            // 
            this.pgHistorial.Controls.Add(this.panelActuacionesClienteTomaMed);
            this.pgHistorial.Name = "pgHistorial";
            this.pgHistorial.Size = new System.Drawing.Size(884, 241);
            this.pgHistorial.Tag = "1";
            this.pgHistorial.Text = "Historial";
            // 
            // panelActuacionesClienteTomaMed
            // 
            this.panelActuacionesClienteTomaMed.DatosCargados = false;
            this.panelActuacionesClienteTomaMed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelActuacionesClienteTomaMed.Location = new System.Drawing.Point(0, 0);
            this.panelActuacionesClienteTomaMed.Name = "panelActuacionesClienteTomaMed";
            this.panelActuacionesClienteTomaMed.NotasVisibles = false;
            this.panelActuacionesClienteTomaMed.Size = new System.Drawing.Size(884, 241);
            this.panelActuacionesClienteTomaMed.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Controls.Add(this.btnCancelar);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 617);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(914, 50);
            this.panel3.TabIndex = 36;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(448, 0);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.MinimumSize = new System.Drawing.Size(0, 45);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 45);
            this.btnCancelar.TabIndex = 15;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmEditarMedicacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(914, 667);
            this.Controls.Add(this.mnSplitContainer);
            this.Controls.Add(this.panel3);
            this.GuardarEstadoVentana = LorreVik.eGuardarEstado.Si;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(930, 624);
            this.Name = "frmEditarMedicacion";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Medicación";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmEditarMedicacion_Load);
            this.mnSplitContainer.Panel1.ResumeLayout(false);
            this.mnSplitContainer.Panel1.PerformLayout();
            this.mnSplitContainer.Panel2.ResumeLayout(false);
            this.mnSplitContainer.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOcultarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesplegarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrincipioActivo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMedicacion)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelCamposLibres.ResumeLayout(false);
            this.panelFrecuencia.ResumeLayout(false);
            this.pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.pgNotas.ResumeLayout(false);
            this.pgNotas2.ResumeLayout(false);
            this.pgNotas3.ResumeLayout(false);
            this.pgNotas4.ResumeLayout(false);
            this.pgNotas5.ResumeLayout(false);
            this.pgNotas6.ResumeLayout(false);
            this.pgHistorial.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DaltaVia_WinForms btnAceptar;
        private MNSplitContainer mnSplitContainer;
        private System.Windows.Forms.Panel panel3;
        private DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlPestañas;
        private MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage pgNotas;
        private RichHtmlEditor txtNotas1;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos;
        private pnlPestañaOtrosDatos pnlPestañaOtros;
        private DevExpress.XtraTab.XtraTabPage pgHistorial;
        private DevExpress.XtraTab.XtraTabPage pgNotas2;
        private DevExpress.XtraTab.XtraTabPage pgNotas3;
        private DevExpress.XtraTab.XtraTabPage pgNotas4;
        private DevExpress.XtraTab.XtraTabPage pgNotas5;
        private DevExpress.XtraTab.XtraTabPage pgNotas6;
        private RichHtmlEditor txtNotas2;
        private RichHtmlEditor txtNotas3;
        private RichHtmlEditor txtNotas4;
        private RichHtmlEditor txtNotas5;
        private RichHtmlEditor txtNotas6;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.PictureBox btnOcultarPanel;
        private System.Windows.Forms.PictureBox btnDesplegarPanel;
        private MNCampo mnEstado;
        private MNCampo mnDondeComprarlo;
        private MNCampo mnDosis;
        private MNCampo mnFechaCaducidad;
        private MNCampo mnFechaPrescripcion;
        private System.Windows.Forms.PictureBox btnPrincipioActivo;
        private MNCampo mnPrincipioActivo;
        private MNCampo mnTipoEnvase;
        private MNCampo mnTipoAlmacen;
        private MNCampo mnTipoMedicacion;
        private MNCampo mnFechaVisado;
        private MNCampo mnVisado;
        private MNCampo mnFechaBaja;
        private MNCampo mnFechaAlta;
        private System.Windows.Forms.PictureBox btnMedicacion;
        private MNCampo mnMedicacion;
        private System.Windows.Forms.Label lblTitulo;
        private MNCampo mnMotivo;
        private panelActuaciones panelActuacionesClienteTomaMed;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Every child must stay an `MNCampo` named "mnCampoLibreN", because `cargarCamposLibres`
        /// casts each child and parses N from its name.
        /// </summary>
        private MNPanel panelCamposLibres;
        private MNCampo mnCampoLibre6;
        private MNCampo mnCampoLibre5;
        private MNCampo mnCampoLibre4;
        private MNCampo mnCampoLibre3;
        private MNCampo mnCampoLibre2;
        private MNCampo mnCampoLibre1;
        private MNPanel panelFrecuencia;
        private MNCampo mnCena;
        private MNCampo mnNoche;
        private MNCampo mnMerienda;
        private MNCampo mnComida;
        private MNCampo mnDesayuno;
        private MNCampo mnFrecuencia;
    }
}
