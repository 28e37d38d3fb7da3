/*
 * Based on CreateEmptyDocumentCommand, but with an empty ExecuteCore, so running it leaves the
 * current document as it is. It declares PlantillaSeleccionada, which
 * CustomRichEditCommandFactoryService subscribes to and forwards as a New command event.
 */
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraRichEdit.SpellChecker;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Model.History;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Utils;



namespace Comun.PlantillasRTF.CutomCommands
{
    public class MNNewCommand : CreateEmptyDocumentCommand
    {
        //Nuevo Evento
        public event PlantillaSeleccionadaEventHandler PlantillaSeleccionada;
        public delegate void PlantillaSeleccionadaEventHandler(object target, PlantillaSeleccionadaEventArgs args);
        //Constructor
        public MNNewCommand(DevExpress.XtraRichEdit.IRichEditControl control)
            : base(control)
        {
        }
        /// <summary>
        /// The empty body replaces the base behaviour, so executing the command does not clear the
        /// document.
        /// </summary>
        protected override void ExecuteCore()
        {
        }
    }
}
