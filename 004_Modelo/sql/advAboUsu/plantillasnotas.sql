-- advAboUsu: the note templates (plantilla text) for each kind of client file (tipo), ordered by indice; id is the identity.
CREATE TABLE [dbo].[plantillasnotas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tipo] int NULL,
    [indice] int NULL,
    [plantilla] nvarchar(max) NULL,
    CONSTRAINT [PK_plantillasnotas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
