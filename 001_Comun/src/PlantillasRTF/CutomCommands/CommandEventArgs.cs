/*
 * Carries which custom editor command fired and, for New and Open, the template selection that
 * came with it. The one-argument constructor leaves Plantilla null.
 */
namespace Comun.PlantillasRTF.CutomCommands
{
    public class CommandEventArgs
    {
        private CustomCommands command;

        public CustomCommands Command
        {
            get { return command; }
            set { command = value; }
        }

        private PlantillaSeleccionadaEventArgs plantilla;

        public PlantillaSeleccionadaEventArgs Plantilla
        {
            get { return plantilla; }
            set { plantilla = value; }
        }

        public CommandEventArgs(CustomCommands command)
        {
            this.command = command;
        }
        public CommandEventArgs(CustomCommands command,PlantillaSeleccionadaEventArgs plantilla)
        {
            this.command = command;
            this.plantilla = plantilla;
        }
    }
}
