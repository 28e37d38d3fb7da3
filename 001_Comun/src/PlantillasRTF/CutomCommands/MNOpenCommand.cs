/*
 * LoadDocumentCommand with an empty ExecuteCore, so running it loads nothing. Its
 * PlantillaSeleccionada event is forwarded by the factory as an Open command.
 */
using DevExpress.XtraRichEdit.Commands;



namespace Comun.PlantillasRTF.CutomCommands
{
    public class MNOpenCommand : LoadDocumentCommand
    {
        //Nuevo Evento
        public event PlantillaSeleccionadaEventHandler PlantillaSeleccionada;
        public delegate void PlantillaSeleccionadaEventHandler(object target, PlantillaSeleccionadaEventArgs args);
        //Constructor
        public MNOpenCommand(DevExpress.XtraRichEdit.IRichEditControl control)
            : base(control)
        {
        }
        protected override void ExecuteCore()
        {
        }
    }
}
