-- advAboUsu: the texts typed into the notes blocks of a test form for an entity (tipoentidad, identidad); id is the identity.
CREATE TABLE [dbo].[pruebasvaloresnotas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idcontrol] int NULL,
    [identidad] int NULL,
    [tipoentidad] int NULL,
    [texto] nvarchar(max) NULL,
    CONSTRAINT [PK_pruebasvaloresnotas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
