/*
 * Event data naming a selected template by three integer ids: template, folder and origin. The
 * constructor sets all three, and each remains writable afterwards through its property.
 */
using System;

namespace Comun.PlantillasRTF
{
    public class PlantillaSeleccionadaEventArgs : EventArgs
    {
    
        private int idPlantilla;

        public int IdPlantilla
        {
            get { return idPlantilla; }
            set { idPlantilla = value; }
        }

        private int idCarpeta;

        public int IdCarpeta
        {
            get { return idCarpeta; }
            set { idCarpeta = value; }
        }

        private int idOrigen;
        
        public int IdOrigen
        {
            get { return idOrigen; }
            set { idOrigen = value; }
        }
	

        public PlantillaSeleccionadaEventArgs(int idPlantilla, int idCarpeta, int idOrigen)
        {
            this.idPlantilla = idPlantilla;
            this.idCarpeta = idCarpeta;
            this.idOrigen = idOrigen;
        }

    }
}
