/*
 * SaveDocumentCommand with an empty ExecuteCore, so running it writes nothing to disk. It declares
 * its own PlantillaSeleccionada event and handler type.
 */
using DevExpress.XtraRichEdit.Commands;



namespace Comun.PlantillasRTF.CutomCommands
{
    public class MNSaveCommand : SaveDocumentCommand
    {
        //Nuevo Evento
        public event PlantillaSeleccionadaEventHandler PlantillaSeleccionada;
        public delegate void PlantillaSeleccionadaEventHandler(object target, PlantillaSeleccionadaEventArgs args);
        //Constructor
        public MNSaveCommand(DevExpress.XtraRichEdit.IRichEditControl control)
            : base(control)
        {
        }
        protected override void ExecuteCore()
        {
        }
    }
}
