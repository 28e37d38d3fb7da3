namespace Comun.Clientes.Pestañas.DatosFiscales.Administraciones
{
    /// <summary>
    /// Pestaña "Administraciones" de los datos fiscales: datos de la ficha ante Hacienda, la
    /// Seguridad Social y el INEM (campos hacienda, segsoc e inem del cliente).
    /// </summary>
    public class pnlAdministraciones : pnlCamposFiscales
    {
        public pnlAdministraciones()
        {
            Name = "pnlAdministraciones";
            AñadirCampo("Hacienda", "hacienda", true);
            AñadirCampo("Seguridad Social", "segsoc", true);
            AñadirCampo("INEM", "inem", true);
        }
    }
}
