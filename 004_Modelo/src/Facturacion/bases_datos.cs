namespace Modelo.Facturacion
{
    /// <summary>
    /// Bases de datos de fichas, con la numeración de tipobd (ServicioClientes.tipoCliente).
    /// </summary>
    public enum bases_datos
    {
        Clientes = 0,
        Trabajadores = 1,
        ClientesPotenciales = 2,
        Terceros = 3,
        Paciente = 4,
        Alumnos = 5,
        comerciales = 6,
        mantenimiento = 7,
        mutualistas = 8,
        proveedores = 9,
        voluntarios = 10,
        financiadores = 11,
        TercerosEdad = 12
    }
}
