-- advAboCom: each operator's mail rules, applied in their order (orden).
CREATE TABLE [dbo].[reglasmail] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idoperador] int NULL,
    [idcondicion] int NULL,
    [condicion] nvarchar(255) NULL,
    [idaccion] int NULL,
    [idFolder] nvarchar(255) NULL,
    [emails] nvarchar(255) NULL,
    [nombreRegla] nvarchar(255) NULL,
    [habilitada] bit NULL,
    [orden] int NULL,
    [opcionAccion] smallint NULL,
    [opcion2Accion] smallint NULL,
    [opcionTrabajadorAccion] smallint NULL,
    [aplicarA] smallint NULL,
    CONSTRAINT [PK_reglasmail] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
