/*
 * Enums naming SQL comparison operators and the AND/OR connectors used to join conditions.
 */
using MySql.Data.MySqlClient;
using System.Xml.Serialization;

namespace Modelo.DAOs.Factorias
{
    public enum TipoComparacion
    {
        EQ, NE, GT, LT, GE, LE, LIKE
    }

    public enum OperadorLogico
    {
        AND,
        OR
    }

}
