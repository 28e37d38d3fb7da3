// Namespaces that the files name in using directives and whose types they do not use.
namespace Modelo.Repositorios.Personalizado { }
namespace Modelo.Servicios.Mensajeria { }
namespace Modelo.Bases { }
namespace Modelo.Entidades.Personalizados { }
namespace Modelo.Exportacion { }
