using System.Windows.Forms;

using Controles.IxraLix;

using Comun;
using DevExpress.XtraRichEdit.API.Native;
using MicrosoftOffice = Microsoft.Office.Interop;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Modelo;
using Comun.Properties;
using Newtonsoft.Json;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Clase integrada en la anterior para la gestion de plantillas Excel
    /// </summary>
    public partial class frmExcelplantillas : LorreVik

    {
        /// <summary>
        /// Formatos posibles de exportación
        /// </summary>
        public enum FormatoExportacion
        {
            /// <summary>
            /// Excel
            /// </summary>
            Excel,
            /// <summary>
            /// XML
            /// </summary>
            XML,
            /// <summary>
            /// Word
            /// </summary>
            Word,
            /// <summary>
            /// Report
            /// </summary>
            Report
        }

        /// <summary>
        /// Módulos de formularios que pueden incorporar formato Excel con plantillas personalizadas
        /// </summary>
        public enum ModulosPerso
        {
            /// <summary>
            /// Controles de contactos
            /// </summary>
            ControlContactos,
            /// <summary>
            /// Controles de contrarios
            /// </summary>
            ControlContrarios,
            /// <summary>
            /// Controles de abogados
            /// </summary>
            ControlAbogados,
            /// <summary>
            /// Controles de procuradores
            /// </summary>
            ControlProcuradores,
            /// <summary>
            /// Controles de juzgados
            /// </summary>
            ControlJuzgados,
            /// <summary>
            /// Controles de poderes
            /// </summary>
            ControlPoderes,
            /// <summary>
            /// Controles de colaboradores
            /// </summary>
            Colaboradores,
            /// <summary>
            /// Controles de peritos
            /// </summary>
            Peritos,
            /// <summary>
            /// Controles de organismos
            /// </summary>
            Organismos,
            /// <summary>
            /// Controles de notarías
            /// </summary>
            Notarías,
            /// <summary>
            /// Controles de colitigantes
            /// </summary>
            Colitigantes,
            /// <summary>
            /// Controles de asegurados
            /// </summary>
            Asegurados,
            /// <summary>
            /// Controles de bancos
            /// </summary>
            Bancos,
            /// <summary>
            /// Campo libre de contrarios
            /// </summary>
            FicheroLibre,
            /// <summary>
            /// Campo libre adjunto de contrarios
            /// </summary>
            FicheroLibre1,
            /// <summary>
            /// Campo libre relacionado de contrarios
            /// </summary>
            FicheroLibre2,
            /// <summary>
            /// Campo libre de contratos
            /// </summary>
            FicheroLibre3,
            /// <summary>
            /// Controles de talleres
            /// </summary>
            Talleres,
            /// <summary>
            /// Controles de vehiculos
            /// </summary>
            Vehiculos,
            /// <summary>
            /// Controles de inmuebles
            /// </summary>
            Inmuebles,
            /// <summary>
            /// Controles de inmobiliarias
            /// </summary>
            Inmobiliarias,
            /// <summary>
            /// Rejilla de resultados
            /// </summary>
            Rejilla,
            /// <summary>
            /// Controles adjuntos del entorno de control
            /// </summary>
            ControlAdjuntos
        }
    }
}
