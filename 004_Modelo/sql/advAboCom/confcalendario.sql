-- advAboCom: each operator's (codope) calendar settings: view, office hours, time slots, filters shown and grouping.
CREATE TABLE [dbo].[confcalendario] (
    [codope] int NOT NULL,
    [vista] smallint NULL,
    [horainiofic] datetime NULL,
    [horafinofic] datetime NULL,
    [horasfuerahorario] bit NULL,
    [intervalominutos] smallint NULL,
    [zonaHoraria] nvarchar(255) NULL,
    [usuarios] nvarchar(max) NULL,
    [expedientes] nvarchar(max) NULL,
    [tiposactu] nvarchar(max) NULL,
    [aulas] nvarchar(max) NULL,
    [actuacion] nvarchar(max) NULL,
    [agruparpor] smallint NULL,
    [verFiltroClientes] bit NULL,
    [verTareas] bit NULL,
    [verAlumConfirmado] bit NULL,
    [colorclasedisp] int NULL,
    [colorclasellena] int NULL,
    CONSTRAINT [PK_confcalendario] PRIMARY KEY CLUSTERED ([codope] ASC)
)
GO
