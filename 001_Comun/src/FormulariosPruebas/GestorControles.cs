/*
 * Keeps the ordered list of test controls for one form and raises ControlesActualizados with that
 * list whenever it changes. The list is built from stored pruebascontrolesformulario records,
 * either as editable design panels or as data-entry controls. In design mode, the static
 * ControladorEdicion events remove or reorder panels. GuardarControlesEdicion then writes each
 * remaining panel with its list position as its order, and writes removed panels as deleted. In
 * data-entry mode, GuardarValorControles and CargarValorControles write and read the values of
 * field, note and table-cell controls for one entity type and id.
 */
using Comun.Auxiliar;
using Comun.FormulariosPruebas.ControlesEdicion;
using Comun.FormulariosPruebas.ControlesPrueba;
using DevExpress.XtraEditors.DXErrorProvider;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms;
using ServicioPruebasForms = Modelo.Factorias.Servicios.ServicioPruebasForms;

namespace Comun.FormulariosPruebas
{
    /// <summary>
    /// Works as the in-memory model behind a form designer or a data-entry form; the hosting view
    /// redraws from the list it receives through ControlesActualizados.
    /// </summary>
    public class GestorControles
    {
        /// <summary>
        /// Subscribers receive the manager's own internal list rather than a copy, so changing it
        /// changes the manager's state.
        /// </summary>
        public delegate void ControlesModificados(List<Control> controles);
        public event ControlesModificados ControlesActualizados;

        /// <summary>
        /// Used by every service call; modoEdicion is fixed at construction and decides which
        /// control family loading builds.
        /// </summary>
        private ContextoUsu contexto;
        private bool modoEdicion;

        /// <summary>
        /// The order of listado is the order saved as orden; eliminados collects controls removed
        /// since the last load so they can be saved as deleted.
        /// </summary>
        private List<Control> listado;
        private List<Control> eliminados;

        /// <summary>
        /// Per-kind counters give each new design panel a 1-based Numero; reloading clears the
        /// lists but not these counters, so numbers keep rising across loads on the same instance.
        /// </summary>
        private int contadorCampos;
        private int contadorNotas;
        private int contadorTablas;

        public GestorControles(ContextoUsu contexto, bool modoEdicion = false)
        {
            this.contexto = contexto;
            this.modoEdicion = modoEdicion;

            listado = new List<Control>();
            eliminados = new List<Control>();

            // These handlers attach to static events, so this instance hears removals and moves
            // from any editing panel; EliminarControl and MoverControl ignore controls not in this
            // instance's list.
            ControladorEdicion.ControlBorrado += EliminarControl;
            ControladorEdicion.ControlDesplazado += MoverControl;

            contadorCampos = contadorNotas = contadorTablas = 0;
        }

        /// <summary>
        /// Returns the stored control definitions of form idForm straight from the service, with no
        /// filtering or ordering applied here.
        /// </summary>
        public List<pruebascontrolesformulario> GetControlesEdicionFormulario(int idForm)
        {
            List<pruebascontrolesformulario> lista = ServicioPruebasForms.ObtenerControlesFormulario(contexto, idForm);

            return lista;
        }
        /// <summary>
        /// Replaces the current list and forgets pending deletions, builds one control per record,
        /// then notifies once; records whose type matches no known kind produce null and are
        /// skipped.
        /// </summary>
        public void CargarControlesEdicionFormulario(List<pruebascontrolesformulario> controlesPruebas)
        {
            listado.Clear();
            eliminados.Clear();

            foreach (pruebascontrolesformulario pruebasControl in controlesPruebas)
            {
                // Design mode needs the type cast here because ObtenerControlEdicion also serves
                // new panels that have no record; ObtenerControlPrueba reads the type from the
                // record itself.
                Control control = modoEdicion ? ObtenerControlEdicion((TipoControlPrueba)pruebasControl.tipo, pruebasControl) : ObtenerControlPrueba(pruebasControl);
                if (control != null)
                    listado.Add(control);
            }

            ControlesActualizados?.Invoke(listado);
        }
        public void CargarControlesEdicionFormulario(int idform)
        {
            List<pruebascontrolesformulario> controlesPruebas = GetControlesEdicionFormulario(idform);

            CargarControlesEdicionFormulario(controlesPruebas);
        }
        /// <summary>
        /// The new panel has no PruebasControl, which is what makes GuardarControl insert it rather
        /// than update it on the next save.
        /// </summary>
        public void AgregarControlEdicion(TipoControlPrueba tipo)
        {
            Control control = ObtenerControlEdicion(tipo, null);

            if (control != null)
            {
                listado.Add(control);
                ControlesActualizados?.Invoke(listado);
            }
        }
        /// <summary>
        /// orden only advances for IPnlControlPrueba controls, so saved positions stay contiguous
        /// from 0; for a list [A, other control, B], A gets 0 and B gets 1.
        /// </summary>
        public void GuardarControlesEdicion(pruebasformulario formulario)
        {
            int orden = 0;
            foreach (Control control in listado)
            {
                if (control is IPnlControlPrueba)
                {
                    IPnlControlPrueba panelControlPrueba = (IPnlControlPrueba)control;
                    this.GuardarControl(formulario, panelControlPrueba, orden);
                    orden += 1;
                }
            }
            // Removed panels are written with order 0 and eliminado true; a panel added and
            // removed before any save has no record and is skipped inside GuardarControl.
            foreach (Control control in eliminados)
            {
                if (control is IPnlControlPrueba)
                {
                    IPnlControlPrueba panelControlPrueba = (IPnlControlPrueba)control;
                    this.GuardarControl(formulario, panelControlPrueba, 0, true);
                }
            }
        }

        /// <summary>
        /// The pre-increment makes the first panel of each kind Numero 1; a counter only advances
        /// when its kind matches.
        /// </summary>
        private Control ObtenerControlEdicion(TipoControlPrueba tipo, pruebascontrolesformulario pruebascontrol = null)
        {
            switch (tipo)
            {
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.CAMPO:
                    return new pnlControlCampo { Numero = ++contadorCampos, PruebasControl = pruebascontrol };
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.NOTA:
                    return new pnlControlNotas { Numero = ++contadorNotas, PruebasControl = pruebascontrol };
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.TABLA:
                    return new pnlControlTabla { Numero = ++contadorTablas, PruebasControl = pruebascontrol };
            }
            return null;
        }
        /// <summary>
        /// Builds the data-entry control for a stored record, passing the context so the control
        /// can read its own configuration.
        /// </summary>
        private Control ObtenerControlPrueba(pruebascontrolesformulario pruebascontrol)
        {
            switch ((TipoControlPrueba)pruebascontrol.tipo)
            {
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.CAMPO:
                    return new ctrlCampoPrueba(contexto, pruebascontrol);
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.NOTA:
                    return new ctrlNotasPrueba(contexto, pruebascontrol);
                case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.TABLA:
                    return new ctrlTablaPrueba(contexto, pruebascontrol);
            }
            return null;
        }

        /// <summary>
        /// Chooses insert or update by whether the panel already carries a record. A new record
        /// gets the form id and the panel's extra data, and is attached to the panel so that a
        /// second save updates it instead of inserting it again.
        /// </summary>
        private void GuardarControl(pruebasformulario formulario, IPnlControlPrueba panel, int orden, bool eliminado = false)
        {
            bool esInsert = false;

            pruebascontrolesformulario pruebascontrol = panel.PruebasControl;
            if (pruebascontrol == null)
            {
                // Deletion of a control that was never stored needs no database work.
                if (eliminado)
                    return;
                
                pruebascontrol = new pruebascontrolesformulario();
                pruebascontrol.idform = formulario.id;

                panel.IncluirDatosAdicionalesControl(pruebascontrol);

                panel.PruebasControl = pruebascontrol;
                esInsert = true;
            }

            // These fields are overwritten on every save from the panel's current state, including
            // order and the deleted flag.
            pruebascontrol.titulo = panel.ObtenerTitulo();
            pruebascontrol.tipo = (int)panel.ObtenerTipoControlPrueba();
            pruebascontrol.subtipo = (int)panel.ObtenerSubtipoControlPrueba();
            pruebascontrol.orden = orden;
            pruebascontrol.eliminado = eliminado;

            if (esInsert)
                Modelo.Factorias.Servicios.ServicioPruebasForms.CrearControlPrueba(contexto, pruebascontrol);
            else
                Modelo.Factorias.Servicios.ServicioPruebasForms.ActualizarControlPrueba(contexto, pruebascontrol);
        }

        /// <summary>
        /// Removal is only queued here; nothing reaches storage until GuardarControlesEdicion runs.
        /// </summary>
        private void EliminarControl(Control control)
        {
            if (listado.Contains(control))
            {
                eliminados.Add(control);
                listado.Remove(control);

                ControlesActualizados?.Invoke(listado);
            }
        }
        /// <summary>
        /// incOrden is a relative offset, such as -1 to move up. A move past either end is ignored
        /// and raises no event: with 3 controls, the one at index 2 moved by +1 targets 3, which
        /// fails the bound check.
        /// </summary>
        private void MoverControl(Control control, int incOrden)
        {
            int posicion = listado.IndexOf(control);
            if (posicion > -1)
            {
                int newPosicion = (posicion + incOrden);
                if (newPosicion >= 0 && newPosicion < listado.Count)
                {
                    // The two controls are swapped, not shifted; moving index 0 by +2 swaps items
                    // 0 and 2 and leaves item 1 in place.
                    IntercambiarControles(posicion, newPosicion);

                    ControlesActualizados?.Invoke(listado);
                }
            }
        }
        private void IntercambiarControles(int pos1, int pos2)
        {
            Control controlAux = listado[pos1];

            listado[pos1] = listado[pos2];
            listado[pos2] = controlAux;
        }

        /// <summary>
        /// Creates a new value record for each recognised control of the given entity. The create
        /// methods run on every call, so this method never updates existing values itself.
        /// </summary>
        public void GuardarValorControles(TipoEntidad tipoEntidad, int id, List<Control> controles)
        {
            foreach (Control control in controles)
            {
                ICtrlControlPrueba panelControlPrueba = control as ICtrlControlPrueba;
                if (panelControlPrueba != null)
                {
                    switch (panelControlPrueba.ObtenerTipoControlPrueba())
                    {
                        case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.CAMPO:
                            pruebasvaloressimples valorcampo = new pruebasvaloressimples();
                            valorcampo.idcontrol = panelControlPrueba.PruebasControl.id;
                            valorcampo.identidad = id;
                            valorcampo.tipoentidad = (int)tipoEntidad;
                            // The null-conditional stores a null value when the control has no
                            // Campo.
                            valorcampo.valor = ((ctrlCampoPrueba)panelControlPrueba).Campo?.Text;
                            ServicioPruebasForms.CrearValorSimples(contexto, valorcampo);
                            break;
                        case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.NOTA:
                            pruebasvaloresnotas valornota = new pruebasvaloresnotas();
                            valornota.idcontrol = panelControlPrueba.PruebasControl.id;
                            valornota.identidad = id;
                            valornota.tipoentidad = (int)tipoEntidad;
                            valornota.texto = ManualBindings.getNota(((ctrlNotasPrueba)panelControlPrueba).Campo);
                            ServicioPruebasForms.CrearValorNotas(contexto, valornota);
                            break;
                        case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.TABLA:
                            foreach (celdaTablaPrueba celda in ((ctrlTablaPrueba)panelControlPrueba).Celdas)
                            {
                                // Cells without a definition or with tipo 0 get no value record,
                                // matching the filter that CargarValorControles applies.
                                if (celda.pruebascelda != null && celda.pruebascelda.tipo != 0)
                                {
                                    pruebasvaloresceldas valorcelda = new pruebasvaloresceldas();
                                    valorcelda.idcelda = celda.pruebascelda.id;
                                    valorcelda.identidad = id;
                                    valorcelda.tipoentidad = (int)tipoEntidad;
                                    valorcelda.valor = celda.Control.Text;
                                    ServicioPruebasForms.CrearValorCeldas(contexto, valorcelda);
                                }
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// One query loads all values of the entity. Each control then finds its row by tipoPrueba
        /// and idControl; when no row matches, the control keeps whatever it already shows.
        /// </summary>
        public void CargarValorControles(TipoEntidad tipoEntidad, int id, List<Control> controles)
        {
            System.Data.DataTable dtValores = ServicioPruebasForms.ObtenerValoresCeldas(contexto, tipoEntidad, id);
            foreach (Control control in controles)
            {
                ICtrlControlPrueba panelControlPrueba = control as ICtrlControlPrueba;
                if (panelControlPrueba != null)
                {
                    var tipo = panelControlPrueba.ObtenerTipoControlPrueba();
                    System.Data.DataRow dr;
                    switch (tipo)
                    {
                        case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.CAMPO:
                            dr = dtValores.AsEnumerable().FirstOrDefault(v => v.Field<int>("tipoPrueba") == (int)tipo && v.Field<int>("idControl") == panelControlPrueba.PruebasControl.id);
                            if (dr != null)
                                ((ctrlCampoPrueba)panelControlPrueba).SetValor(dr.Field<string>("valor"));
                            break;
                        case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.NOTA:
                            dr = dtValores.AsEnumerable().FirstOrDefault(v => v.Field<int>("tipoPrueba") == (int)tipo && v.Field<int>("idControl") == panelControlPrueba.PruebasControl.id);
                            if (dr != null)
                                ManualBindings.asignarNota(((ctrlNotasPrueba)panelControlPrueba).Campo, dr.Field<string>("valor"));
                            break;
                        case Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoControlPrueba.TABLA:
                            foreach (celdaTablaPrueba celda in ((ctrlTablaPrueba)panelControlPrueba).Celdas)
                            {
                                if (celda.pruebascelda != null && celda.pruebascelda.tipo != 0)
                                {
                                    // For tables, idControl is compared with the cell id rather
                                    // than the control id, so table values are keyed per cell.
                                    dr = dtValores.AsEnumerable().FirstOrDefault(v => v.Field<int>("tipoPrueba") == (int)tipo && v.Field<int>("idControl") == celda.pruebascelda.id);
                                    if (dr != null)
                                        celda.Control.Text = dr.Field<string>("valor");
                                }
                            }
                            break;
                    }
                }
            }
        }
    }
}
