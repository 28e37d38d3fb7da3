-- advAboUsu: the automatic task distribution rules: task types, stages, per-stage limits, maximum open tasks and the users (comma lists); id is the identity.
CREATE TABLE [dbo].[repartoAutomaticoTareas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tipos] nvarchar(max) NULL,
    [etapas] nvarchar(max) NULL,
    [etapasMaxTareas] nvarchar(max) NULL,
    [numMaxTareas] smallint NULL,
    [usuarios] nvarchar(max) NULL,
    CONSTRAINT [PK_repartoAutomaticoTareas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
