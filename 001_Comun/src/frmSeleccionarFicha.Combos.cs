/*
 * Builds and restores the filter controls of the record selection form. It fills the type combos
 * from the program configuration, restores saved filter choices and window layout from the
 * registry, applies an expedientes filter passed in by another module, and handles multi-row
 * selection in the two grids. rellenarComboTipos has to fill the combos and the posicionCombo and
 * equivalenciasCombo maps before CargarClavesRegistro and PosicionarEnTipoDeVersion run, because
 * both read them. Those maps translate between client types and combo indexes in both directions,
 * and they count a slot reserved for expedientes. DobleClick keeps a per-tab count of selected
 * rows and the marca check-all toggle, which marcarTodoSiEsPrimeraCarga resets. extraerClavesDatos
 * turns a table of keys into the filter text kept in condicionClientes and condicionExpedientes.
 */
using LumiSoft.Net.IMAP.Client;
using Modelo.Conversores;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using UIAutomation = System.Windows.Automation;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarFicha : Controles.IxraLix.MNMainForm, Comun.Auxiliar.IRefrescable
    {

        #region Métodos para el Filtro por tipo de cliente

        /// <summary>
        /// Rellena los controles combo por primera vez en base a las configuraciones del programa.
        /// </summary>
        private void rellenarComboTipos()
        {
            // Holds the label of the type being added. It hides the field of the same name, which
            // is why the checks on the selection mode below use this.tipo.
            string tipo;

            // Esta variable es un índice para los expedientes.
            int posicionExp = -1;
            // Es la posición de forma correlativa que tienen nuestros filtros en el cmbTipoCliente.
            int posicion = 0;

            // Every block below follows the same pattern: add the label to cmbTipoCliente, store
            // the label under the enum's int value, map type to position and position back to
            // type, then advance posicion. A type is added only when its configuration flag is on
            // and esTipoOculto does not hide it, so the same type can land at different indexes in
            // different setups. Look types up through posicionCombo instead of assuming a fixed
            // index.
            if (configuracion.bveralumno == 1 && !esTipoOculto(ServicioClientes.tipoCliente.Alumno))
            {
                tipo = "Alumnos";
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Alumno, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Alumno, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Alumno);
            }
            // From the calendar, clients appear only when bvercalendarioactucli is set. Elsewhere
            // only esTipoOculto decides.
            if ((desde != desdeModulo.Calendario || configuracion.bvercalendarioactucli) &&
                !esTipoOculto(ServicioClientes.tipoCliente.Cliente))
            {
                // This label comes from EtiquetasIni, so its text is configurable, unlike fixed
                // texts such as "Alumnos".
                tipo = AppContext.AppContext.EtiquetasIni.EtiqClientes(true);
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Cliente, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Cliente, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Cliente);
            }
            // clipot is compared as the text "1", not as a number.
            if (desde != desdeModulo.Calendario &&
                AppContext.AppContext.EtiquetasIni.clipot == "1" &&
                !esTipoOculto(ServicioClientes.tipoCliente.Potencial))
            {
                tipo = "Potenciales";
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Potencial, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Potencial, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Potencial);
            }
            if (desde != desdeModulo.Calendario &&
                configuracion.bvercompania == 1 &&
                !esTipoOculto(ServicioClientes.tipoCliente.Compañía))
            {
                tipo = "Compañías";
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Compañía, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Compañía, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Compañía);
            }
            // Expedientes take a position here but are not added to cmbTipoCliente. Advancing
            // posicion gives later types the index they will have in cmbTipoBD once Expedientes is
            // inserted there. Example: with Alumnos at 0 and Clientes at 1, expedientes reserve 2
            // and Mutua gets 3, although Mutua is item 2 of cmbTipoCliente.
            if ((this.tipo == tipoSeleccion.Todos || this.tipo == tipoSeleccion.SoloExpedientes) && configuracion.VerExpedientes)
            {
                posicionExp = posicion;
                posicion++;
            }
            if (desde != desdeModulo.Calendario &&
                configuracion.bvermutua == 1 &&
                !esTipoOculto(ServicioClientes.tipoCliente.Mutua))
            {
                tipo = AppContext.AppContext.EtiquetasIni.EtiqAsegurador(true);
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Mutua, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Mutua, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Mutua);
            }
            // Pacientes have no calendar condition, so, like Alumnos, they can be listed when
            // opened from the calendar.
            if (configuracion.bverpaciente == 1 &&
                !esTipoOculto(ServicioClientes.tipoCliente.Paciente))
            {
                tipo = "Pacientes";
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Paciente, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Paciente, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Paciente);
            }
            if (desde != desdeModulo.Calendario &&
                configuracion.VerProveedores(operador) &&
                !esTipoOculto(ServicioClientes.tipoCliente.Proveedor))
            {
                tipo = "Proveedores";
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Proveedor, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Proveedor, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Proveedor);
            }
            if (desde != desdeModulo.Calendario &&
                configuracion.VerTerceros(operador) &&
                !esTipoOculto(ServicioClientes.tipoCliente.Tercero))
            {
                tipo = AppContext.AppContext.EtiquetasIni.EtiqTerceros(true);
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Tercero, tipo);            
                posicionCombo.Add(ServicioClientes.tipoCliente.Tercero, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Tercero);
            }
            if (desde != desdeModulo.Calendario &&
                configuracion.bVerFinancieras &&
                !esTipoOculto(ServicioClientes.tipoCliente.Financiador))
            {
                tipo = AppContext.AppContext.EtiquetasIni.EtiqFinanciador(true);
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Financiador, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Financiador, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Financiador);
            }
            // Workers are listed whenever the operator's bmostrarfichatrab is anything other than
            // 1.
            if (desde != desdeModulo.Calendario &&
                operador.bmostrarfichatrab != 1 &&
                !esTipoOculto(ServicioClientes.tipoCliente.Trabajador))
            {
                tipo = "Trabajadores";
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Trabajador, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Trabajador, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Trabajador);
            }
            if (desde != desdeModulo.Calendario)
            {
                cmbTipoCliente.Items.Add("Todos");
                posicionCombo.Add(ServicioClientes.tipoCliente.Todos, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Todos);
            }
            if (desde != desdeModulo.Calendario && 
                configuracion.bvervoluntarios == 1 &&
                !esTipoOculto(ServicioClientes.tipoCliente.Voluntario))
            {
                tipo = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Voluntario, true);
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.Voluntario, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.Voluntario, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Voluntario);
            }
            if (desde != desdeModulo.Calendario &&
                configuracion.bvermascota == 1 &&
                !esTipoOculto(ServicioClientes.tipoCliente.MascotaTutor))
            {
                tipo = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.MascotaTutor, true);
                cmbTipoCliente.Items.Add(tipo);
                etiquetasTiposCliente.Add((int)ServicioClientes.tipoCliente.MascotaTutor, tipo);
                posicionCombo.Add(ServicioClientes.tipoCliente.MascotaTutor, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.MascotaTutor);
            }
            // Se replica el combo al de los tipos de BD (sin incluir expedientes).
            // Debe ir después del bloque de arriba para incluir también a los tipos añadidos ahí.
            if (this.tipo == tipoSeleccion.Todos || this.tipo == tipoSeleccion.SoloClientes)
                foreach (object item in cmbTipoCliente.Items)
                    cmbTipoBD.Items.Add(item.ToString());

            // Inserting at posicionExp puts Expedientes in the reserved slot, so the cmbTipoBD
            // indexes match posicionCombo. When no client types were copied, it simply becomes the
            // only item. From the calendar, VerExpedientes is checked directly instead of
            // posicionExp.
            if ((desde == desdeModulo.Calendario && configuracion.VerExpedientes) ||
                (desde != desdeModulo.Calendario && posicionExp >= 0))
            {
                if (cmbTipoBD.Items.Count == 0)
                    cmbTipoBD.Items.Add(Expedientes);
                else
                    cmbTipoBD.Items.Insert(posicionExp, Expedientes);
            }

            //Comprobar Filtro propio
            if ((desde == desdeModulo.Agenda || MostrarFiltroPropio) && this.tipo == tipoSeleccion.Todos)
            {
                // FiltroPropio is appended last to cmbTipoBD and mapped in equivalenciasCombo to
                // Trabajador under a new position, so picking it resolves to the worker type. The
                // ContainsKey guard keeps the position already recorded when Trabajadores were
                // listed, so the map holds one entry per type.
                cmbTipoBD.Items.Add(FiltroPropio);
                if(!posicionCombo.ContainsKey(ServicioClientes.tipoCliente.Trabajador))
                    posicionCombo.Add(ServicioClientes.tipoCliente.Trabajador, posicion);
                equivalenciasCombo.Add(posicion++, ServicioClientes.tipoCliente.Trabajador);
            }
        }

        #endregion

        #region Métodos para el Filtro por Estado Expediente

        private void rellenarComboEstadoExpedientes()
        {
            // The states are requested for the "Expedientes" context of this instancia and
            // numEmpresa. They are appended to the combo, so calling this again would add them a
            // second time.
            string[] estados = Estados.ObtenerListaEstados(instancia,numEmpresa,"Expedientes");
            foreach (string estado in estados)
                cmbEstadoExp.Items.Add(estado);
        }

        #endregion

        #region Métodos para precargar el filtro desde otro módulo

        /// <summary>
        /// Copies filtroSelExp, a filter handed in by another module, into the expedientes
        /// controls. Nothing happens when the form shows no expedientes or no filter was given.
        /// </summary>
        private void precargarDatosFiltroExp()
        {
            if (tipo == tipoSeleccion.SoloExpedientes || tipo == tipoSeleccion.Todos)
            {
                if (filtroSelExp != null)
                {
                    if (!Cadenas.strVacio(filtroSelExp.itemCombo))
                    {
                        // The items of cmbFiltroExp are KeyValuePair<string, string> and are
                        // matched on Value. The exact-match flag and the search text are applied
                        // only when a field matches; if none does, both are ignored.
                        for (int i = 0; i < cmbFiltroExp.Items.Count; i++)
                        {
                            if (((KeyValuePair<string, string>)cmbFiltroExp.Items[i]).Value == filtroSelExp.itemCombo)
                            {
                                cmbFiltroExp.SelectedIndex = i;
                                chkCoincidenciaExactaExp.Checked = filtroSelExp.busquedaExacta;
                                if (!Cadenas.strVacio(filtroSelExp.textoABuscar))
                                    txtFiltroExp.Text = filtroSelExp.textoABuscar;
                                break;
                            }
                        }
                    }

                    // Years of 1900 or less, such as zero, leave the year filter off. The checkbox
                    // is switched on before the value is set.
                    if (filtroSelExp.añoBusqueda > 1900)
                    {
                        chkAñoExp.Checked = true;
                        nmrAñoExp.Value = filtroSelExp.añoBusqueda;
                    }

                    if (!Cadenas.strVacio(filtroSelExp.estadoExp))
                    {
                        // The state is matched by its exact text. No match leaves the current
                        // selection as it was.
                        for (int i = 0; i < cmbEstadoExp.Items.Count; i++)
                        {
                            if (Convert.ToString(cmbEstadoExp.Items[i]) == filtroSelExp.estadoExp)
                            {
                                cmbEstadoExp.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Métodos para la Selección Múltiple

        private void activarSeleccionMultiple(bool activar)
        {
            // The selection columns exist only after the grids are set up. Before that, only the
            // labels below are affected.
            if (rejillaInicializada)
            {

                // col1 and col2 both refer to the expedientes grid's column. The selection column
                // is shown or hidden in both grids together.
                DataGridViewColumn col1 = gridExpedientes.Columns[COLUMNA_SELECCION_MULTIPLE];

                gridClientes.Columns[COLUMNA_SELECCION_MULTIPLE].Visible = col1.Visible = activar;

                // Freezing keeps the checkbox column in view while scrolling sideways.
                // Deactivating only hides the column; Frozen stays true.
                if (activar)
                {
                    DataGridViewColumn col2 = gridExpedientes.Columns[COLUMNA_SELECCION_MULTIPLE];
                    gridClientes.Columns[COLUMNA_SELECCION_MULTIPLE].Frozen = col2.Frozen = true;
                }
            }

            // The counter labels are hidden on every call, whether activating or not.
            // actualizarEtiquetaSeleccionados only changes their text.
            lbSeleccionadosExp.Visible = lbSeleccionadosCli.Visible = false;
        }

        // Solo se usa la etiqueta de la pestaña que corresponda.
        private void actualizarEtiquetaSeleccionados(int numero)
        {
            // The label is chosen by whichever tab is active at the moment of the call.
            Label lb = esPestañaExpedientes ? lbSeleccionadosExp : lbSeleccionadosCli;
            lb.Text = "Registros Seleccionados: " + numero;
        }

        #endregion

        #region Métodos para Filtrar

        /// <summary>
        /// Tab 0 filters clients and tab 1 filters expedientes. Any other tab index filters
        /// nothing.
        /// </summary>
        private void aplicarFiltro()
        {
            //Filtrado
            switch (tabTipos.SelectedIndex)
            {
                case 0: //Clientes
                    filtrarClientes();
                    break;
                case 1: //Expedientes
                    filtrarExpedientes();
                    break;
            }
        }
        #endregion

        #region Métodos para guardar y cargar cachés de filtros

        /// <summary>
        /// Restores the last filter state and the window layout from the registry, where indexes
        /// are stored as text. A saved combo index is accepted only if Count &gt;= valor + 1. For
        /// example, a saved "4" with four items fails (4 &gt;= 5 is false) and falls back to 0. Any
        /// exception, such as non-numeric text or an index a combo rejects, jumps to the catch and
        /// skips every key not yet read.
        /// </summary>
        private void CargarClavesRegistro()
        {
            try
            {
                string valor;

                // NoCargarRegistro skips only the free-text filters here. The combos and
                // checkboxes below are still restored.
                if (!NoCargarRegistro)
                {
                    //Cargar el texto del filtro de clientes del registro
                    valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroCliente, ClaveTextoFiltro);
                    if (!string.IsNullOrEmpty(valor)) txtFiltroCliente.Text = valor;
                }

                //Cargar el item seleccionado del combobox de clientes del registro
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroCliente, ClaveComboFiltro);
                if (!string.IsNullOrEmpty(valor) && cmbFiltroCliente.Items.Count >= Convert.ToInt32(valor) + 1)
                {
                    cmbFiltroCliente.SelectedIndex = Convert.ToInt32(valor);
                }
                else cmbFiltroCliente.SelectedIndex = 0;

                //Cargar el checkbox de la coincidencia exacta
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroCliente, ClaveBusquedaExacta);
                // The checkboxes are only ever set to true here. Any value other than "1" leaves
                // the state the form already had.
                if (!string.IsNullOrEmpty(valor) && valor == "1")
                {
                    chkCoincidenciaExactaCliente.Checked = true;
                }

                if (tipo == tipoSeleccion.SoloClientes)
                {
                    //Cargar el item seleccionado del combobox de tipo de clientes del registro
                    valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroCliente, ClaveRegComboSel);
                    // The saved type is used when registry loading is allowed, or when
                    // CargarFiltroTipoCliente forces it even though loading is off.
                    if ((!NoCargarRegistro || CargarFiltroTipoCliente) && 
                        !string.IsNullOrEmpty(valor) && 
                        cmbTipoCliente.Items.Count >= Convert.ToInt32(valor) + 1)
                    {
                        cmbTipoCliente.SelectedIndex = Convert.ToInt32(valor);
                    }
                    else cmbTipoCliente.SelectedIndex = 0;
                }
                else if (tipo == tipoSeleccion.Todos)
                {
                    //Cargar el item seleccionado del combobox de tipo de BD del registro
                    valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveComboTipoBD);
                    if (!string.IsNullOrEmpty(valor) && cmbTipoBD.Items.Count >= Convert.ToInt32(valor) + 1)
                    {
                        cmbTipoBD.SelectedIndex = Convert.ToInt32(valor);
                    }
                    else
                    {
                        PosicionarEnTipoDeVersion();
                    }
                }
                else cmbTipoBD.SelectedIndex = 0;


                if (!NoCargarRegistro)
                {
                    //Cargar el texto del filtro de expedientes del registro
                    valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroExpedientes, ClaveTextoFiltro);
                    if (!string.IsNullOrEmpty(valor)) txtFiltroExp.Text = valor;
                }

                //Cargar el item seleccionado del combobox de expedientes del registro
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroExpedientes, ClaveComboFiltro);
                // Only the lower bound is checked here. An index past the last item makes the
                // assignment throw, and the catch resets the combos.
                if (!string.IsNullOrEmpty(valor) && Convert.ToInt32(valor) >= 0)
                {
                    cmbFiltroExp.SelectedIndex = Convert.ToInt32(valor);
                }
                else cmbFiltroExp.SelectedIndex = 0;

                //Cargar el item seleccionado del combobox de estados de los expedientes del registro
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroExpedientes, ClaveComboEstado);
                // No range check is made here. An invalid index also ends in the catch.
                if (!string.IsNullOrEmpty(valor))
                {
                    cmbEstadoExp.SelectedIndex = Convert.ToInt32(valor);
                }
                else cmbEstadoExp.SelectedIndex = 0;

                // Cargar el checkbox del año
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroExpedientes, ClaveCheckAño);
                // The year checkbox is restored separately from the year value read further down.
                if (!string.IsNullOrEmpty(valor) && valor == "1")
                {
                    chkAñoExp.Checked = true;
                }

                //Cargar el checkbox de la coincidencia exacta
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroExpedientes, ClaveBusquedaExacta);
                if (!string.IsNullOrEmpty(valor) && valor == "1")
                {
                    chkCoincidenciaExactaExp.Checked = true;
                }

                // Cargar el NumericUpDown
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroExpedientes, ClaveTextoAño);
                // With no saved year, the current year is used.
                if (!string.IsNullOrEmpty(valor))
                {
                    nmrAñoExp.Value = Convert.ToInt32(valor);
                }
                else nmrAñoExp.Value = DateTime.Now.Year;

                //Cargar si está activa la selección múltiple
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroExpedientes, ClaveSeleccionMultiple);
                // The menu check and seleccionMultiple are kept in step. seleccionMultiple decides
                // how DobleClick behaves.
                if (!string.IsNullOrEmpty(valor))
                {
                    mnuActuacionBloque.Checked = valor == "1";
                    seleccionMultiple = mnuActuacionBloque.Checked;
                }

                // Width, height and window state come from the global folder. The state is stored
                // as the int value of FormWindowState and cast back.
                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveAnchuraVentana);
                if (!string.IsNullOrEmpty(valor)) Width = Convert.ToInt32(valor);

                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveAlturaVentana);
                if (!string.IsNullOrEmpty(valor)) Height = Convert.ToInt32(valor);

                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveEstadoVentana);
                if (!string.IsNullOrEmpty(valor)) WindowState = (FormWindowState)Convert.ToInt32(valor);

                valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveCheckActuaciones);
                if (!string.IsNullOrEmpty(valor) && valor == "1") cmbAsociarExistente.Checked = true;

                // The advanced options panel may be null, and then its settings are not read.
                if(pnlOpcionesAvanzadas != null)
                {
                    valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveCheckAsociarExpedientes);
                    if (!string.IsNullOrEmpty(valor) && valor == "1") pnlOpcionesAvanzadas.chkAsociarATodosSusExpedientes.Checked = true;

                    // Mode key: empty or "0" links the mail, "1" links and copies the attachments,
                    // and "2" copies to the mail. Any other value leaves the radio buttons
                    // untouched.
                    valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroGlobal, ClaveRadModo);
                    if (string.IsNullOrEmpty(valor)||valor=="0") pnlOpcionesAvanzadas.radEnlazarCorreo.Checked = true;
                    else if (valor == "1") pnlOpcionesAvanzadas.radEnlazarYCopiarAdjuntos.Checked = true;
                    else if (valor == "2") pnlOpcionesAvanzadas.radCopiarAlCorreo.Checked = true;
                }
            }
            catch
            {
                // Resets the combos and the year after any failure. Text and checkboxes restored
                // before the failing key keep their values.
                cmbTipoCliente.SelectedIndex = cmbTipoBD.SelectedIndex = 0;
                cmbFiltroCliente.SelectedIndex = 0;
                cmbFiltroExp.SelectedIndex = 0;
                cmbEstadoExp.SelectedIndex = 0;
                nmrAñoExp.Value = DateTime.Now.Year;
            }
        }

        /// <summary>
        /// Selecciona en el combo tipoBD un tipo en función de la versión.
        /// Si no, lo selecciona con el parámetro por defecto
        /// Esto tiene sentido para GESTION CLINICA
        ///     y para el nuevo programa orientado a consultorios
        /// Ambos se abren con el formulario de inicio
        /// Si no se selecciona nada (expedientes por ej), queda mal
        /// </summary>
        private void PosicionarEnTipoDeVersion()
        {
            // Only the CRMclinicas version has a preferred type, Paciente. Every other version
            // falls through to Expedientes.
            ServicioClientes.tipoCliente? tipoFoco = null;
            switch (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma)
            {
                case Modelo.Configuracion.ObtenerConfiguracion.version.CRMclinicas:
                    tipoFoco = ServicioClientes.tipoCliente.Paciente;
                    break;
                default:
                    break;
            }

            if (tipoFoco.HasValue)
            {
                // The posicionCombo index can be used directly as a cmbTipoBD index because of the
                // slot reserved for expedientes. If Paciente is not listed, the selection is left
                // unchanged.
                if(posicionCombo.ContainsKey(tipoFoco.Value))
                    cmbTipoBD.SelectedIndex = posicionCombo[tipoFoco.Value];                
            }
            else
            {
                // FindStringExact returns -1 when Expedientes is not in the list, and that leaves
                // nothing selected.
                cmbTipoBD.SelectedIndex = cmbTipoBD.FindStringExact(Expedientes);
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Builds two filter expressions from a table of keys: client codes and year-qualified
        /// expediente numbers. A null table leaves the previous conditions untouched.
        /// </summary>
        private void extraerClavesDatos(DataTable datos)
        {
            if(datos != null)
            {
                const string SEPARADOR_PARAM = ",";
                const string SENTENCIA_OR = "OR";
                const string SENTENCIA_COND_CLI = "icodcli IN ({0})";
                const string EXRESION_COND_EXP = "(inumexp = {0} and iyear = {1})";

                List<int> codigosClientes = new List<int>();
                List<int[]> numerosExpedientes = new List<int[]>();

                foreach (DataRow row in datos.Rows)
                {
                    // A row with both inumexp and iyear is stored as an expediente pair. A row
                    // with inumexp but no iyear has that number added to the client codes. Only
                    // rows without a usable inumexp fall through to icodcli.
                    if (datos.Columns.Contains("inumexp") && datos.Columns.Contains("iyear"))
                    {
                        if (noNulo(row["iyear"]) && noNulo(row["inumexp"]))
                        {
                            int[] claveExp = new int[] { Convert.ToInt32(row["inumexp"]), Convert.ToInt32(row["iyear"]) };
                            // Pairs are deduplicated on both number and year, so the same number
                            // in two years counts as two entries.
                            if (!numerosExpedientes.Any(exp => exp[0] == claveExp[0] && exp[1] == claveExp[1])) numerosExpedientes.Add(claveExp);
                            continue;
                        }
                        if (noNulo(row["inumexp"]))
                        {
                            var numExp = Convert.ToInt32(row["inumexp"]);
                            if (!codigosClientes.Contains(numExp)) codigosClientes.Add(numExp);
                            continue;
                        }
                    }
                    if (datos.Columns.Contains("icodcli") && noNulo(row["icodcli"]))
                    {
                        var codCli = Convert.ToInt32(row["icodcli"]);
                        if (!codigosClientes.Contains(codCli)) codigosClientes.Add(codCli);
                    }
                }

                // Both conditions are cleared before they are rebuilt, so a table with no usable
                // keys leaves both null.
                condicionClientes = condicionExpedientes = null;
                if (codigosClientes.Count > 0)
                {
                    // The codes are chained with meterEnExpresion using commas, and the chain is
                    // then placed inside the icodcli IN (...) pattern.
                    foreach (int clave in codigosClientes) condicionClientes = meterEnExpresion(condicionClientes, Convert.ToString(clave), SEPARADOR_PARAM);
                    condicionClientes = string.Format(SENTENCIA_COND_CLI, condicionClientes);
                }
                if (numerosExpedientes.Count > 0)
                {
                    // Each pair becomes, for example, "(inumexp = 12 and iyear = y)" for the pair
                    // {12, y}, and the pairs are chained with OR. No outer parentheses are added.
                    foreach (int[] clave in numerosExpedientes) condicionExpedientes = meterEnExpresion(condicionExpedientes, string.Format(EXRESION_COND_EXP, clave[0], clave[1]), SENTENCIA_OR);
                }
            }
        }

        private void DobleClick(DataGridView grid, int RowIndex, int ColumnIndex)
        {
            // Without multi-selection, double-clicking a data row picks it through seleccionar.
            // Header clicks (RowIndex -1) are ignored.
            if (!seleccionMultiple)
            {
                if (RowIndex >= 0) seleccionar();
            }
            else
            {
                // The current tab's counter is read here, adjusted, and written back to that tab's
                // field at the end.
                int numeroSeleccionados = esPestañaExpedientes ? numeroExpedientesSeleccionados : numeroClientesSeleccionados;

                // Selección de una fila
                if (RowIndex >= 0)
                {
                    // The cast requires the grid to be bound to DataRowView rows. The selection
                    // mark lives in the data row's column, not in the cell.
                    DataRow dr = ((DataRowView)grid.Rows[RowIndex].DataBoundItem).Row;

                    // Each double-click flips the mark between 1 and 0 and moves the counter up or
                    // down by one.
                    if (!esColumnaSelMarcada(dr))
                    {
                        dr[COLUMNA_SELECCION_MULTIPLE] = 1;
                        numeroSeleccionados++;
                    }
                    else
                    {
                        dr[COLUMNA_SELECCION_MULTIPLE] = 0;
                        numeroSeleccionados--;
                    }

                    // Repaints the grid so the changed mark shows at once.
                    grid.Invalidate();
                }
                // Selección de todas las filas
                else
                {
                    // A header click on column 0 acts as check-all. Header clicks on other columns
                    // change no marks, but the label is still rewritten.
                    if (ColumnIndex == 0)
                    {
                        // marca alternates between 0 and 1. From 0, a click makes it 1, every row
                        // gets 1 and the counter becomes the row count. The next click clears
                        // every row and the counter becomes 0.
                        marca = (marca + 1) % 2; //Para el Check-All

                        //Primero se marcan o desmarcan filas
                        foreach (DataGridViewRow row in grid.Rows) ((DataRowView)row.DataBoundItem).Row[COLUMNA_SELECCION_MULTIPLE] = marca;

                        //Se indica el número de seleccionados
                        if (marca == 1) numeroSeleccionados = grid.Rows.Count;
                        else numeroSeleccionados = 0;

                        grid.Invalidate();
                    }
                }

                if (esPestañaExpedientes) numeroExpedientesSeleccionados = numeroSeleccionados;
                else numeroClientesSeleccionados = numeroSeleccionados;

                actualizarEtiquetaSeleccionados(numeroSeleccionados);
            }
        }

        /// <summary>
        /// Marks every row the first time externally loaded data is shown.
        /// </summary>
        private void marcarTodoSiEsPrimeraCarga(DataGridView grid, ref bool esPrimeraCarga)
        {
            if (esCargaDatosExternos & esPrimeraCarga)
            {
                // Forcing marca to 0 makes the toggle in DobleClick land on 1, so every row is
                // marked whatever the earlier state. This only has an effect with multi-selection
                // on, because otherwise DobleClick ignores header clicks; the flag is still
                // cleared.
                marca = 0; // Estado de marca vigente -> Para el Check-All
                DobleClick(grid, -1, 0); // Marca todas las filas
                // Clearing the ref flag stops later loads from overwriting the user's marks.
                esPrimeraCarga = false;
            }
        }

        private bool OpcionActivada(MostrarPanelAsociar opcion)
        {
            // True only when every bit of opcion is set. For example, if mostrarPanelAsociar is
            // AsociarActuacion | AsociarFicha, AsociarFicha tests true and
            // CrearActuacionConOpciones tests false.
            return (mostrarPanelAsociar & opcion) == opcion;
        }

        private void AjustarPanelAsociar()
        {
            // The panel is hidden only when the value is exactly NoMostrar.
            pnlActuaciones.Visible = mostrarPanelAsociar != MostrarPanelAsociar.NoMostrar;
            bool opMasOpciones = OpcionActivada(MostrarPanelAsociar.CrearActuacionConOpciones);
            // The create option appears for either variant. The advanced options button appears
            // only with CrearActuacionConOpciones.
            cmbCrearActuacion.Visible = OpcionActivada(MostrarPanelAsociar.CrearActuacionSinOpciones)
                || OpcionActivada(MostrarPanelAsociar.CrearActuacionConOpciones);
            btnOpcionesAvanzadas.Visible = opMasOpciones;
            cmbAsociarExistente.Visible = OpcionActivada(MostrarPanelAsociar.AsociarActuacion);

            cmbAsociarADocumentacion.Visible = OpcionActivada(MostrarPanelAsociar.AsociarFicha);
            cmbAsociarADocumentacion.Text = "Ficha";

            // When the panel is hidden, the tab control takes over its space by growing by the
            // panel's height. This is added again on every call that finds the panel hidden.
            if (!pnlActuaciones.Visible) tabTipos.Height += pnlActuaciones.Height;
        }
        #endregion

    }
}
