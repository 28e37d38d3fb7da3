namespace Modelo.Servicios.ServicioFacturacion
{
    /*1: PROVISION RECIBIDA 
     2: PROVISION SOLICITADA */

    public enum SubtipoProvision
    {
        /// <summary>
        /// No member is 0, so default(SubtipoProvision) matches neither Recibida nor Solicitada.
        /// </summary>
        Recibida = 1, Solicitada = 2
    }
}
