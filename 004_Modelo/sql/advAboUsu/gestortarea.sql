-- advAboUsu: the tasks of the task manager, nested through idPadre; each may point at a client's (codcli) or case's (codexp, yearexp) action (fechaActu, lineaActu); id is the identity.
CREATE TABLE [dbo].[gestortarea] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPadre] int NULL,
    [origen] nvarchar(255) NULL,
    [codcli] int NULL,
    [codexp] int NULL,
    [yearexp] int NULL,
    [fechaActu] datetime NULL,
    [lineaActu] int NULL,
    [orden] decimal(18, 4) NULL,
    [porciento] decimal(18, 4) NULL,
    [fechaEstimada] datetime NULL,
    CONSTRAINT [PK_gestortarea] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
