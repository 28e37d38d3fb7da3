// Namespaces that the files name in using directives and whose types they do not use.
namespace Modelo.Operaciones { }
namespace Modelo.Seguridad { }
namespace Modelo.Utiles { }
namespace Modelo.Entidades.Constantes { }
namespace Modelo.Servicios.ServicioClient { }
namespace Modelo.Servicios.ServicioMLCD { }
namespace Modelo.Servicios.ServicioProcedimiento { }
namespace Modelo.Servicios.ServicioTecnico { }
namespace Modelo.Servicios.ServicioTerceros { }
namespace Modelo.Servicios.ServicioTipoActuacion { }
namespace Modelo.Servicios.ServicioUsuario { }
