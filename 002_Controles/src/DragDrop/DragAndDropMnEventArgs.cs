/*
 * Event arguments for a drag-and-drop. The constructor keeps the raw payload and, according to the
 * given kind, casts it into exactly one of the three typed properties, leaving the other two null.
 * Handlers read Tipo to know which property holds the data.
 */
using System;

namespace Controles.DragDrop
{
    public class DragAndDropMnEventArgs : EventArgs
    {
        public enum TipoDragAndDrop { Documentos, Correos, CorreosOutlook }
        public TipoDragAndDrop Tipo { get; set; }

        private object Data { get; set; }

        public DragDropFicheros DatosDocumentos { get; private set; }
        public DragDropCorreos DatosCorreos { get; private set; }
        public DragDropOutlook DatosCorreosOutlook { get; private set; }


        public DragAndDropMnEventArgs(TipoDragAndDrop tipo, object data)
        {
            Tipo = tipo;
            Data = data;

            // A payload whose runtime type does not match tipo throws InvalidCastException here.
            switch (tipo)
            {
                case TipoDragAndDrop.Documentos:
                    DatosDocumentos = (DragDropFicheros)Data;
                    break;
                case TipoDragAndDrop.Correos:
                    DatosCorreos = (DragDropCorreos)data;
                    break;
                case TipoDragAndDrop.CorreosOutlook:
                    DatosCorreosOutlook = (DragDropOutlook)data;
                    break;
            }
        }

    }
}
