// Namespaces that the files name in using directives and whose types they do not use.
namespace Modelo.DTOs { }
namespace Modelo.DTOs.Actuaciones { }
namespace Modelo.DTOs.CobrosDTO { }
namespace Modelo.DTOs.Enumeraciones { }
namespace Modelo.DTOs.HistoricoHonorariosDTO { }
namespace Modelo.DTOs.OBJetosTablas { }
namespace Modelo.DTOs.Obligaciones { }
namespace Modelo.DTOs.Oportunidades { }
namespace Modelo.DTOs.Outlook { }
namespace Modelo.DTOs.TablasAttach { }
namespace Modelo.DTOs.Tareas { }
namespace Modelo.Entidades.Extensions { }
namespace Modelo.Entidades.Interfaces { }
namespace Modelo.Utilidades { }
