using System;
using System.IO;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Documentacion;
using Modelo.Contexto;
using Modelo.Entidades.Generic.UsuX;
using ModeloCloudClienteServidor.CitaOnline;

namespace Comun.Historial.CitaOnline {
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Control de usuario que muestra la imagen y la descripción predefinidas de la reserva online
    /// </summary>
    public partial class pnlReservaOnlinePredef : UserControl {
        ContextoUsu contexto { get; set; }
        reservaPredefinida datos { get; set; }

        DocumentacionBase gestorDocu { get { return AppContext.AppContext.GestorDocumentacion; } }
        /// <summary>
        /// True when there is no record yet or its id is 0. This decides between create and update
        /// when saving.
        /// </summary>
        bool esNueva { get { return (datos?.id??0) == 0; } }
        /// <summary>
        /// Needs datos to be set, so CargarDatos must run first. An empty rutaImagen gives an empty
        /// string, so there is no previous file to compare against or delete.
        /// </summary>
        public string pathAbsolutoAnterior { get { return string.IsNullOrWhiteSpace(datos.rutaImagen) ? string.Empty : Path.Combine(gestorDocu.Directorio.Usu, datos.rutaImagen);} }

        public pnlReservaOnlinePredef() {
            InitializeComponent();
        }

        #region Métodos privados y protegidos
        /// <summary>
        /// Selecciona un fichero para mostrarlo
        /// </summary>
        void seleccionarImagen() {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Imágenes (*.gif, *.png, *.bmp, *.jpg, *.jpeg)|*.gif;*.png;*.bmp;*.jpg;*.jpeg";

            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                txtImagen.Text = openFileDialog.FileName;
            }
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Must be called before GuardarDatos, which throws if contexto or datos are missing.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, tipoReservaPredefinida tipo, int idOrigen) {
            this.contexto = contexto;
            // An idOrigen of -1 or lower skips the lookup, and a new record is built with that
            // idOrigen.
            if (idOrigen > -1) {
                datos = ServicioCitaOnline.buscarReservaPredefinida(contexto, tipo, idOrigen);
            }

            if (datos == null) {
                datos = new reservaPredefinida();
                datos.Tipo = tipo;
                datos.idOrigen = idOrigen;
            }


            // GuardarDatos compares the text box with this path. If it is left unchanged, the
            // image is not copied again.
            txtImagen.Text = pathAbsolutoAnterior;
            pnlNotas.CargarDatos(datos.descripcion);
        }

        public void GuardarDatos(int idOrigen) {
            if (contexto == null || datos == null)
                throw new Exception("No se pueden guardar los datos de la reserva online");

            // An idOrigen of -1 means the record is not tied to an origin yet, so any idOrigen is
            // accepted. Otherwise it must match the loaded one.
            if (datos.idOrigen != -1 && datos.idOrigen != idOrigen)
                throw new Exception("No coinciden los códigos de la reserva online");

            datos.idOrigen = idOrigen;

            datos.descripcion = pnlNotas.getTextoNotas();

            string pathImagen = txtImagen.Text;

            // si el path de la imagen no es el mismo que el anterior, guardo el nuevo fichero en el historial y actualizo la propiedad rutaImagen
            if (!string.IsNullOrWhiteSpace(pathImagen) && pathImagen != pathAbsolutoAnterior) {
                
                // guardo la ruta del anterior para eliminarlo cuando el nuevo se haya copiado
                string pathAnterior = pathAbsolutoAnterior;

                // colocamos el directorio de adjuntos para guardar el fichero
                string pathGuardar = Path.Combine(gestorDocu.Directorio.Adjuntos, "ReservaPredefinida");
                pathGuardar = Path.Combine(pathGuardar, Path.GetFileName(pathImagen));
                gestorDocu.SetRutaFicheroLocal(pathGuardar);

                // leo los item del fichero para convertirlo a Byte
                byte[] data = File.ReadAllBytes(pathImagen);

                // guardo el fichero en el directorio del histórico
                string pathrelativo = gestorDocu.Crear(pathGuardar, data);

                // A null result means the copy did not happen. rutaImagen keeps its previous
                // value, and the record is still saved below.
                if (pathrelativo == null)
                    MessageBoxHelper.ShowError("Se ha producido un error al copiar el fichero");
                else {
                    // le quito la parte del directorio de histórico para guardarlo en BD
                    datos.rutaImagen = pathrelativo.Replace(gestorDocu.Directorio.Usu, string.Empty);

                    // elimino el anterior si no es el mismo fichero que el nuevo
                    if (!esNueva && pathAnterior != pathAbsolutoAnterior && gestorDocu.Existe(pathAnterior))
                        gestorDocu.Eliminar(pathAnterior);
                }
            }

            if (esNueva)
                ServicioCitaOnline.crearReservaPredefinida(contexto, datos);
            else
                ServicioCitaOnline.actualizarReservaPredefinida(contexto, datos);
        }
        #endregion

        #region Eventos
        private void btnImagen_Click(object sender, EventArgs e) {
            seleccionarImagen();
        }
        #endregion
    }
}
