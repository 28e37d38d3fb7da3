-- advAboUsu: the tables (tabla) that Word-template merge fields (camposdcto.id_tabla) can read from; read only.
CREATE TABLE [dbo].[tabladcto] (
    [id] int NOT NULL,
    [tabla] nvarchar(255) NULL,
    CONSTRAINT [PK_tabladcto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
