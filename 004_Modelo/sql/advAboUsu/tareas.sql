-- advAboUsu: the agenda's to-do items (tareas), by day and line, each for a user (codsubusu).
CREATE TABLE [dbo].[tareas] (
    [backcolor] decimal(18, 4) NULL,
    [codsubusu] int NULL,
    [completada] int NULL,
    [fecha] datetime NOT NULL,
    [fechaaviso] datetime NULL,
    [hora] datetime NULL,
    [id] int NULL,
    [linea] int NOT NULL,
    [notas] nvarchar(255) NULL,
    [tarea] nvarchar(255) NULL,
    [tipoaviso] nvarchar(255) NULL,
    [uuidRecordatorio] nvarchar(255) NULL,
    [alarma] smallint NULL,
    [fechaal] datetime NULL,
    [horaal] datetime NULL,
    [idDispositivo] nvarchar(255) NULL,
    [ident_app] int NULL,
    [modified_on] datetime NULL,
    CONSTRAINT [PK_tareas] PRIMARY KEY CLUSTERED ([fecha] ASC, [linea] ASC)
)
GO
