using System;
using System.Data;

namespace Comun.ElmeRel.Elementos
{
    /// <summary> Elemento de configuración que se guarda comprimido y se puede restaurar </summary>
    public interface IElementoConfiguracion
    {
        void CargarDesdeComprimido(ElementoComprimido elemento);
        void CargarDesdeDataRow(DataRow fila);
        ElementoComprimido ToElementoComprimido();
        Boolean RestaurarElemento(String instancia, Int32 numEmpresa, Int32? codUsu = null);
    }
}
