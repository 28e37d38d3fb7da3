/*
 * Event data that carries one plantillacampo, set in the constructor and replaceable through
 * Campo.
 */
using System;
using Modelo.Entidades;

namespace Comun.PlantillasRTF
{
    public class SelectedFieldEventArgs : EventArgs
    {
        private plantillacampo campo;

        public plantillacampo Campo
        {
            get { return campo; }
            set { campo = value; }
        }

        public SelectedFieldEventArgs(plantillacampo campo)
        {
            this.campo = campo;
        }
    }
}
