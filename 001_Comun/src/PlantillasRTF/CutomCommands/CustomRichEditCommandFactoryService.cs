/*
 * Replaces the FileOpen and FileNew commands of a RichEditControl with MNOpenCommand and
 * MNNewCommand, and hands every other command id to the wrapped factory. Each replacement command
 * is created fresh and subscribed on the spot. When it raises PlantillaSeleccionada, the factory
 * raises it again as ElementoSeleccionado, tagged with CustomCommands.Open or CustomCommands.New,
 * so a single handler receives both. Both the control and the wrapped factory are required, and
 * Guard rejects null for either.
 */
using System;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.Utils;
using DevExpress.XtraPrinting.Native;
using Comun.AppContext;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.XtraRichEdit.Utils;
using DevExpress.XtraRichEdit.Commands.Internal;

namespace Comun.PlantillasRTF.CutomCommands
{
    public class CustomRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        //
        //This command factory service creates custom OpenCommand 
        //
        #region CustomRichEditCommandFactoryService Members
        public event ElementoSeleccionadoHandler ElementoSeleccionado;

        /// <summary>
        /// Handler receives this factory as sender, not the command that fired.
        /// </summary>
        public delegate void ElementoSeleccionadoHandler(object s, CommandEventArgs e);
        /// <summary>
        /// Fallback factory that builds every command other than FileOpen and FileNew.
        /// </summary>
        readonly IRichEditCommandFactoryService service;
        readonly RichEditControl control;

        public CustomRichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service)
        {
            Guard.ArgumentNotNull(control, "control");
            Guard.ArgumentNotNull(service, "service");
            this.control = control;
            this.service = service;
        }
        #endregion
        #region IRichEditCommandFactoryService  members
        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            if (id == RichEditCommandId.FileOpen)
            {
                // A new command and a new subscription are made on every request, so each returned
                // instance reports back through this factory.
                MNOpenCommand openCmd = new MNOpenCommand(control);
                openCmd.PlantillaSeleccionada +=
                   new MNOpenCommand.PlantillaSeleccionadaEventHandler(
                      openCmd_Seleccionado);
                return openCmd;
            }
            else
            {
                if (id == RichEditCommandId.FileNew)
                {
                    MNNewCommand newCmd = new MNNewCommand(control);
                    newCmd.PlantillaSeleccionada +=
                       new MNNewCommand.PlantillaSeleccionadaEventHandler(
                          newCmd_Seleccionado);
                    return newCmd;
                }
                else
                {
                    // Any other id gets the command produced by the wrapped factory, unchanged.
                    return service.CreateCommand(id);
                }
            }
        }
        #endregion
        private void newCmd_Seleccionado(object sender, PlantillaSeleccionadaEventArgs e)
        {
            // The null check skips raising when nobody is subscribed, which would otherwise throw
            // NullReferenceException.
            if (ElementoSeleccionado != null)
                ElementoSeleccionado(this, new CommandEventArgs(CustomCommands.New,e));
        }
        private void openCmd_Seleccionado(object sender, PlantillaSeleccionadaEventArgs e)
        {
            if (ElementoSeleccionado != null)
                ElementoSeleccionado(this, new CommandEventArgs(CustomCommands.Open,e));
        }
        /// <summary>
        /// Raises the event with CustomCommands.Save and no template, so Plantilla is null for this
        /// case.
        /// </summary>
        private void saveCmd_Seleccionado(object sender, EventArgs e)
        {
            if (ElementoSeleccionado != null)
                ElementoSeleccionado(this, new CommandEventArgs(CustomCommands.Save));
        }
    }
}
