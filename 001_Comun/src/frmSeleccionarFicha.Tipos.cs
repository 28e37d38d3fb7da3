using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Modelo;



using Word = Microsoft.Office.Interop.Word;

using DevExpress.XtraEditors.Repository;

namespace Comun {
    public partial class frmSeleccionarFicha : Controles.IxraLix.MNMainForm, Auxiliar.IRefrescable {
        //---------------------------------------------------------------------------
        [Flags]
        public enum MostrarPanelAsociar {
            /// <summary>
            /// Flag values are powers of two, so options can be combined with |.
            /// </summary>
            NoMostrar = 0,
            CrearActuacionSinOpciones = 1,
            AsociarActuacion = 2,
            AsociarFicha = 4,
            /// <summary>
            /// Equals 7 and covers the first three flags only, not CrearActuacionConOpciones.
            /// </summary>
            CrearActuacionSinOpciones_AsociarActuacion_AsociarFicha = 1 + 2 + 4,
            CrearActuacionConOpciones = 8
        }

        //--------------------------------------------------------------------------- 
        // Delegado para recibir respuestas del seleccionar ficha, 
        // cada vez que un usuario selecciona un asunto

        public delegate void SeleccionFichaEventHandler(
            object sender,
            SeleccionFichaEventArgs e
        );

     

        public enum desdeModulo {
            PlaJuSQL,
            Calendario,
            Correo,
            Agenda
        }

        public enum panelAsociarOpcion {
            crearNueva,
            asociarExistente,
            asociarDocumentacion,
            asociarFicha
        }

        public enum tipoSeleccion {
            Todos,           // todos, que tenemos actuaciones o no (los que no las tienen se marcaran en AZUL)
            SoloClientes,    // solo clientes
            SoloExpedientes, // solo expdientes
            DatosExternos    // cuando en modo selección avanzada y mostrar check de "Externos", no es que solo muestre los externos...
        }
    }

    public class TabWithNoHeader : TabControl {
        /// <summary>
        /// False by default, so headers are hidden at run time until this is set to true.
        /// </summary>
        public bool verCabeceras = false;

        protected override void WndProc(ref Message m) {
            if (verCabeceras) {
                base.WndProc(ref m);
            } else {
                // 0x1328 is TCM_ADJUSTRECT. Answering it without calling the base leaves the
                // display area unshrunk, so the pages cover the whole control and the tab headers
                // disappear. The designer still gets the normal headers.
                if (m.Msg == 0x1328 && !DesignMode) m.Result = (IntPtr)1;
                else base.WndProc(ref m);
            }
        }
    }

    //-------------------------------------------------------------------------
    // Clase que usaremos para enviar datos de búsqueda hacia el módulo de Selección de FICHA
    public class filtroSelExp {
        public string textoABuscar;
        public string itemCombo;
        public bool busquedaExacta;
        public string estadoExp;
        public int añoBusqueda;

        public filtroSelExp() {
            textoABuscar = null;
            itemCombo = null;
            busquedaExacta = false;
            estadoExp = null;
            añoBusqueda = -1;
        }
    }
}
