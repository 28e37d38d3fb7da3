using Entidades = Modelo.Entidades;

using System;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Configuracion.Visualizacion;
using Controles;

namespace Comun.Oportunidades.Paneles
{
    /// <summary>
    /// C?digo para controlar el control del panel de datos generales con los que trabaja actualmente el ERP, 
    /// el control se meter? en el PanelGeneralTarea
    /// </summary>
    public partial class pnlDatosGeneralesOportunidad : UserControl
    {
        #region Metodos privados

        private void VisibilidadCamposRecobros()
        {
            // Visibility is only changed for direct opportunities with the collections module
            // enabled. Otherwise the fields keep their current visibility.
            if (tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Directa
                && _configuracion.bVerModuloRecobros)
            {
                // Collection opportunities show only the listed fields. Every other type shows
                // everything except the four collection-only fields.
                if (tipo == "Recobros")
                {
                    foreach (Control item in pnlDatos.Controls)
                    {
                        // Matching is by control Name against the enum member name. A child named
                        // any other way always falls into the else branch.
                        if (item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBAnno.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBSemestre.ToString()
                            || item.Name == NOMBRE_PANEL_DESCRIPCION
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBUnidadesAdquiridasPorEsteCliente.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBHanExpiradoLasCondicionesDeMantenimiento.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBPagoMantenimiento.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBCliente.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBContacto.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBImporte.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBAspectoPendiente.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBClasificacionHistorico.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBAutomatica.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBClonada.ToString())
                            item.Visible = true;
                        else
                            item.Visible = false;
                    }
                }
                else
                {
                    foreach (Control item in pnlDatos.Controls)
                    {
                        if (item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBAspectoPendiente.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBClasificacionHistorico.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBAutomatica.ToString()
                            || item.Name == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBClonada.ToString())
                            item.Visible = false;
                        else
                            item.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Metodo encargado de redimensionar el panel principal y el padre si lo hubiera
        /// </summary>
        private void redimensionarParent()
        {
            // Measures every child, hidden ones included. A field at Y=120 with Height 25 gives
            // 145. Max throws if pnlDatos has no children.
            int maxHeight = pnlDatos.Controls.OfType<Control>().Max(control => control.Location.Y + control.Height);

            // Keeps the current minimum width and only raises the minimum height, so the control
            // cannot shrink below its lowest field.
            this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, maxHeight);
            pnlDatos.Height = maxHeight;
            //Si hay un padre externo que gestiona estos cambios se lo comunicamos
            ParentResizing?.Invoke(this);
        }
        /// <summary>
        /// Metodo encargado de ubicar todos los controles en el panel principal cuando este se redimensione
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlDatos_Resize(object sender, EventArgs e)
        {
            // Unsubscribe while handling, because setting pnlDatos.Height below raises Resize
            // again and would re-enter this handler. It is re-attached once the resize work is
            // done.
            pnlDatos.Resize -= pnlDatos_Resize;

            // Field references are only gathered after the host form has loaded.
            if (formPadreLoaded)
                guardarDatosMemoria();
            redimensionarParent();
            timer1.Start();
            pnlDatos.Resize += pnlDatos_Resize;
            this.Refresh();
        }
        /// <summary>
        /// Guarda en memoria la informaci?n para unos posibles cambios en vivo de documentaci?n o entidades
        /// </summary>
        private void guardarDatosMemoria()
        {
            // The map is rebuilt from scratch on every call, so labels never carry over from a
            // previous layout.
            valorCampo.Clear();
            foreach (var campo in datosGenerales.Keys)
            {
                //Obtenemos la referencia directa de todos los campos seleccionados con el control heredado
                MNCampo control = ObtenerCampo(campo);

                //El campo de finalizacion esta controlado aparte pero unimos la info a los campos de la oportunidad
                if (campo == VisualizacionFichaOportunidad.CamposFichaOportunidad.CBFechaCierre)
                {
                    //Almacenar? el valor del d?a
                    valorCampo.Add(datosGenerales[campo][0].etiqueta, controles[VisualizacionFichaOportunidad.CamposFichaOportunidad.CBFechaFinalizacion]);
                    //Almacenar? el a?o
                    valorCampo.Add(datosGenerales[campo][1].etiqueta, controles[VisualizacionFichaOportunidad.CamposFichaOportunidad.CBFechaFinalizacionAno]);
                    //Almacenar? el mes
                    valorCampo.Add(datosGenerales[campo][2].etiqueta, controles[VisualizacionFichaOportunidad.CamposFichaOportunidad.CBFechaFinalizacionMes]);
                    //Almacenar? la situaci?n
                    valorCampo.Add(datosGenerales[campo][3].etiqueta, controles[VisualizacionFichaOportunidad.CamposFichaOportunidad.CBEstado]);
                    //Almacenar? la descripci?n del cierre
                    valorCampo.Add(datosGenerales[campo][4].etiqueta, controles[VisualizacionFichaOportunidad.CamposFichaOportunidad.CBEstadoConcreto]);
                    // The closing date is stored through its five linked controls instead of the
                    // general path. This needs at least five entries, indices 0 to 4, under this
                    // key.
                    continue;
                }

                //Este caso se produce cuando hemos aniadido un campo libre y por tanto no est? asociado a un control
                if (control == null)
                {
                    // Free fields have no control, so they are left out of the map.
                    continue;
                }

                valorCampo.Add(control.Etiqueta, control);
            }
        }
        #endregion
    }
}
