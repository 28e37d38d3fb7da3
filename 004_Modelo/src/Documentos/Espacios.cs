// Namespaces that the files name in using directives and whose types they do not use.
namespace Modelo.Entidades.Parametros { }
namespace Modelo.ExpedienteJuzgado { }
namespace Modelo.Factorias.DAOs { }
